using System;
using System.Collections.Generic;
using PELTARO;
using UnityEngine;

namespace SolvoVik.Utilities.Notification
{
    /// <summary>
    /// Local notifications by id, scheduled through PELTARO's LocalNotificationManager.
    /// The device can only cancel all alarms, so cleaning one id cancels all and schedules the others again.
    /// </summary>
    public class NotificationUtil : MonoBehaviour
    {
        private class Pending
        {
            public string title;
            public string message;
            public DateTime fireTime;
        }

        private readonly Dictionary<int, Pending> _pendings = new Dictionary<int, Pending>();

        public void RegisterNotification()
        {
            SingletonClass<LocalNotificationManager>.instance.Register();
        }

        /// <summary>
        /// Schedules notification `id` to show `title` / `message` after delaySec seconds (replacing one of the same id).
        /// </summary>
        public void NotificationMessage(int id, string alertBody, string title, string message, double delaySec)
        {
            if (!SingletonClass<LocalNotificationManager>.instance.HasLocalNotificationPermission())
            {
                return;
            }
            bool isReplacing = _pendings.ContainsKey(id);
            _pendings[id] = new Pending
            {
                title = title,
                message = string.IsNullOrEmpty(message) ? alertBody : message,
                fireTime = DateTime.UtcNow.AddSeconds(delaySec)
            };
            if (isReplacing)
            {
                Reschedule();
            }
            else
            {
                Schedule(_pendings[id]);
            }
        }

        public void CleanNotification(int id)
        {
            if (_pendings.Remove(id))
            {
                Reschedule();
            }
        }

        private void Reschedule()
        {
            SingletonClass<LocalNotificationManager>.instance.CleanAllNotifications();
            var now = DateTime.UtcNow;
            var ids = new List<int>(_pendings.Keys);
            foreach (int id in ids)
            {
                if (_pendings[id].fireTime <= now)
                {
                    _pendings.Remove(id);
                }
                else
                {
                    Schedule(_pendings[id]);
                }
            }
        }

        private static void Schedule(Pending pending)
        {
            // whole seconds left, rounded up: the alarm never fires before the time asked
            float delay = (float)Math.Ceiling(Math.Max(0d, (pending.fireTime - DateTime.UtcNow).TotalSeconds));
            SingletonClass<LocalNotificationManager>.instance.ScheduleNotification(delay, pending.title, pending.message);
        }
    }
}
