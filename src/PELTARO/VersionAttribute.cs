using System;

namespace PELTARO
{
    /// <summary>
    /// One release of a PELTARO module: version, date (yyyyMMdd), description and further notes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = true)]
    public class VersionAttribute : Attribute
    {
        public string Version;
        public int Date;
        public string Description;
        public string[] Details;

        public VersionAttribute(string version, int date, string description, params string[] details)
        {
            Version = version;
            Date = date;
            Description = description;
            Details = details;
        }
    }
}
