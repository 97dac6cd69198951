using Beebyte.Obfuscator;
using PELTARO;

#if (UNITY_IOS || UNITY_ANDROID) && !UNITY_EDITOR
using UnityEngine;
#endif

namespace PELTARO
{
    public class PELTARORatingInterface
    {
        /// <summary>
        /// Launchs the rating.
        /// </summary>
        public static void LaunchRating()
        {
        }

        /// <summary>
        /// Launchs the native in game rating.
        /// </summary>
        public static void LaunchInGameRating()
        {
        }

        /// <summary>
        /// Determines whether this instance is supporting in game rating.
        /// </summary>
        /// <returns><c>true</c> if this instance is supporting in game rating; otherwise, <c>false</c>.</returns>
        public static bool IsSupportingInGameRating()
        {
            return false;
        }
    }
}
