using System;

namespace PELTARO
{
    /// <summary>
    /// Event logger of the Coconut analytics channel; its events go out through a submit handler.
    /// </summary>
    public class EventLogger
    {
        public interface EventSubmmitHandler
        {
            void Submit(string message, Action done);
        }
    }
}
