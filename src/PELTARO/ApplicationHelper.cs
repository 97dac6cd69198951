using UnityEngine;

namespace PELTARO
{
    public static class ApplicationHelper
    {
        /// <summary>
        /// The application's bundle identifier (Android package name / iOS bundle id).
        /// </summary>
        public static string BundleIdentifier
        {
            get { return Application.identifier; }
        }
    }
}
