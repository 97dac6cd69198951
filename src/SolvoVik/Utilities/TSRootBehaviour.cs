using UnityEngine;

namespace SolvoVik.Utilities
{
    /// <summary>
    /// A root behaviour of the scene, reached through Instance (never made on demand).
    /// </summary>
    public class TSRootBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                }
                return _instance;
            }
        }

        protected TSRootBehaviour()
        {
            ApplicationState.isQuitting = false;
        }
    }
}
