using UnityEngine;

namespace SolvoVik.Utilities
{
    /// <summary>
    /// A MonoBehaviour singleton: the instance in the scene, or a new GameObject carrying one, made on demand
    /// unless the application is quitting.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _instance;

        public static bool applicationIsQuitting
        {
            get { return ApplicationState.isQuitting; }
        }

        public static bool applicationIsInstance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                }
                return _instance != null;
            }
        }

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                    if (_instance == null && !applicationIsQuitting)
                    {
                        var go = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(go);
                        _instance = go.AddComponent<T>();
                    }
                }
                return _instance;
            }
        }

        protected Singleton()
        {
            // a new instance means the application runs (again)
            ApplicationState.isQuitting = false;
        }

        private void OnApplicationQuit()
        {
            ApplicationState.isQuitting = true;
        }
    }
}
