using UnityEngine;

namespace PELTARO
{
    /// <summary>
    /// Fires once every interval (simulated game time); fireAtStart makes the first Check fire at once.
    /// </summary>
    public class AdTimer
    {
        private readonly float m_interval;
        private float m_last;
        private bool m_pendingFirst;

        public AdTimer(float interval, bool fireAtStart)
        {
            m_interval = interval;
            m_last = Time.time;
            m_pendingFirst = fireAtStart;
        }

        public bool Check()
        {
            if (m_pendingFirst)
            {
                m_pendingFirst = false;
                m_last = Time.time;
                return true;
            }
            if (Time.time - m_last >= m_interval)
            {
                m_last = Time.time;
                return true;
            }
            return false;
        }
    }
}
