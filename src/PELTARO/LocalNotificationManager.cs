using UnityEngine;

namespace PELTARO
{
    /// <summary>
    /// 排程於背景執行的訊息通知管理
    /// </summary>
    public class LocalNotificationManager : SingletonClass<LocalNotificationManager>
    {
#if (UNITY_ANDROID ) && !UNITY_EDITOR
        static AndroidJavaClass m_classCISnotify;
        static AndroidJavaObject m_unityActivity;

        static AndroidJavaObject m_context;
#endif
        public void Register()
        {
#if (UNITY_ANDROID ) && !UNITY_EDITOR
            m_classCISnotify = new AndroidJavaClass("com.peltaro.android.PELTARONotifyAlarm");
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            m_unityActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            m_context = m_unityActivity.Call<AndroidJavaObject>("getBaseContext");
            UnityEngine.Debug.Log("[notification] :" + m_classCISnotify + " " + m_unityActivity + " " + m_context);
#endif
        }

        public bool HasLocalNotificationPermission()
        {
            return true;
        }
        /// <summary>
        /// Schedules a notification to be sent after the given delay.
        /// </summary>
        /// <param name="fTime">Delay triggering local notification until after this amount of time (in seconds from now).</param>
        /// <param name="title">Notification title text.</param>
        /// <param name="subTitle">Notification subtitle description text.</param>
        /// <returns>Notification id.</returns>
        public int ScheduleNotification(float fTime, string title, string subTitle)
        {
            int nNotificationID = 0;

#if (UNITY_ANDROID ) && !UNITY_EDITOR
            if (m_classCISnotify != null)
            {
                UnityEngine.Debug.Log("[notification] send notification :" + fTime + " " + title + " " + subTitle);
                m_classCISnotify.CallStatic("setAlarm", m_context, (int)fTime, title, subTitle);
            }
            else
            {
                UnityEngine.Debug.Log("[notification] send notification fail: cisnotify is null");
            }
#endif
            return nNotificationID;
        }

        /// <summary>
        /// 清除所有排程的訊息
        /// </summary>
        public void CleanAllNotifications()
        {
#if (UNITY_ANDROID ) && !UNITY_EDITOR
            if (m_classCISnotify != null)
            {
                UnityEngine.Debug.Log("[notification] clear call notification");
                m_classCISnotify.CallStatic("cancelAlarm", m_context);
            }
#endif
        }
    }
}
