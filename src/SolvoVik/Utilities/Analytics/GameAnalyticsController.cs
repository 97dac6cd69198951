using UnityEngine;

namespace SolvoVik.Utilities.Analytics
{
    /// <summary>
    /// Switches the GameAnalytics reporting on or off.
    /// </summary>
    public class GameAnalyticsController : MonoBehaviour
    {
        public bool isEnabled;

        public void EnableGameAnalytics(bool enable)
        {
            isEnabled = enable;
        }
    }
}
