/*
 * Singleton MonoBehaviour that passes each AppLovin event string it receives to the one callback
 * registered through Init.
 */
using System;
using UnityEngine;

namespace PELTARO{
    public class ApplovinAdListener : SingletonMonoBehaviourClass<ApplovinAdListener>
    {
        
        private Action<string> m_callback;
        public void Init(Action<string> callback)
        {
            m_callback = callback;
        }
        public void onAppLovinEventReceived(string events)
        {
            // Events that arrive before Init, or after Init(null), are dropped.
            if(m_callback != null)
            {
                m_callback(events);
            }
        }
    }
}
