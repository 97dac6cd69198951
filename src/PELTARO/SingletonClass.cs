namespace PELTARO
{
    /// <summary>
    /// Lazily created singleton of a plain class, safe to reach from several threads.
    /// </summary>
    public class SingletonClass<T> where T : class, new()
    {
        private static T m_instance;
        private static readonly object m_lock = new object();

        public static T instance
        {
            get
            {
                lock (m_lock)
                {
                    if (m_instance == null)
                    {
                        m_instance = new T();
                    }
                    return m_instance;
                }
            }
        }
    }
}
