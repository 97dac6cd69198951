/*
 * Defines a repeatable field attribute for recording release history, plus a static metadata
 * holder that uses it. Each attribute keeps a version string, an integer date and a short
 * description. Depending on the constructor, it also builds a list of related types or a
 * multi-line full description. The IVersionAssistant methods expose those fields.
 */
using System;
using System.Linq;
using System.Text;

namespace PELTARO
{

    internal class PELTAROModuleFrameworksAssistant
    {
        public static readonly string ModuleName = "FrameworksAssistant";
        public static readonly string GitPath = "PELTARO_FrameworksAssistant";
        public static readonly string GitPathSDK = string.Empty;
        public static readonly int ProjectId = 80;
        public static readonly int ProjectIdSDK = -1;

        [VersionAssistant("0.5.0", 20171116, "add version assistant")]
        [VersionAssistant("0.5.1", 20171127, "- fix compile error", "- remove NewtonJson dependency")]
        [VersionAssistant("0.5.2", 20171128, "- add 'latest version' button.", "- add multi-color to version popup and version label.")]
        [VersionAssistant("0.5.3", 20171129, "- Adjust PELTARO_Frameworks menu order.", "- Add purple label to indicate local newer version.", "- Change dialog message when doing 'update' and 'delete' operations.")]
        [VersionAssistant("0.5.4", 20180102, "- Fix a crash bug on Unity2017.1 and above version.")]
        [VersionAssistant("0.6.0", 20180108, "- 0.6.0 Releae, Login and IAP online game support.")]
        public static readonly string Version = "0.6.0";
    }

    /// <summary>
    /// AllowMultiple lets one field list a whole release history. Inherited is false, so derived
    /// members do not pick up the entries.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = true)]
    public class VersionAssistantAttribute : Attribute, IVersion, IVersionAssistant
    {
        public string Version;
        public int Date;
        public string Description;
        public string DescriptionFull;
        public Type[] RelatedType;

        public VersionAssistantAttribute(string version, int date, string description, Type relatedtype = null, params Type[] relatedtypes)
        {
            this.Version = version;
            this.Date = date;
            this.Description = description;
            // For example, relatedtype A with relatedtypes B and C gives [A, B, C]. A null
            // relatedtype leaves just the params array.
            this.RelatedType = relatedtype == null ? relatedtypes : new Type[] { relatedtype }.Concat(relatedtypes).ToArray();

            // With this constructor, the full description is the same as the short one.
            DescriptionFull = Description;
        }

        /// <summary>
        /// RelatedType stays null with this constructor.
        /// </summary>
        public VersionAssistantAttribute(string version, int date, string description, params string[] addition)
        {
            this.Version = version;
            this.Date = date;
            this.Description = description;

            // Every kept line ends with Environment.NewLine, and null or empty items are skipped.
            // For example, "fix" plus "- a" and "" produces "fix\n- a\n".
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(description);
            foreach (var item in addition)
            {
                if (string.IsNullOrEmpty(item)) continue;
                sb.AppendLine(item);
            }
            DescriptionFull = sb.ToString();
        }

        #region IVersionAssistant Implementation

        public string GetVersionString()
        {
            return Version;
        }

        public string GetDescription()
        {
            return Description;
        }

        public string GetDescriptionFull()
        {
            return DescriptionFull;
        }

        #endregion
    }
}
