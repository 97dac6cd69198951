using UnityEngine;

namespace PELTARO
{
    /// <summary>
    /// Singleton MonoBehaviour: the instance in the scene, or a new GameObject named after T carrying one (kept across scenes).
    /// </summary>
    public class SingletonMonoBehaviourClass<T> : MonoBehaviour where T : UnityEngine.Object
    {
        private static T m_instance;

        public static T instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = (T)FindObjectOfType(typeof(T));
                    if (m_instance == null)
                    {
                        GameObject obj = new GameObject(typeof(T).Name);
                        m_instance = obj.AddComponent(typeof(T)) as T;
                        DontDestroyOnLoad(obj);
                    }
                }
                return m_instance;
            }
        }

        protected virtual void Awake()
        {
            if (m_instance == null)
            {
                m_instance = this as T;
            }
        }

        protected virtual void OnApplicationQuit()
        {
        }
    }
}
