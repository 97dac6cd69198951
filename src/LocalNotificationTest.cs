/*
 * Test scene component for local notifications. Start initializes SupplementaryManager, asks
 * LocalNotificationManager whether permission is granted, and registers only when it is. OnGUI
 * draws two buttons: one schedules a notification and logs the returned id, and the other clears
 * all notifications.
 */
using PELTARO;
using UnityEngine;

public class LocalNotificationTest : MonoBehaviour
{
    private bool avail = false;

    private void Start()
    {
        // Called first, so manager setup happens before permission is queried below.
        SingletonMonoBehaviourClass<SupplementaryManager>.instance.Init(null, null);

        avail = PELTARO.SingletonClass<PELTARO.LocalNotificationManager>.instance.HasLocalNotificationPermission();
        Debug.Log("[localnotification] availbale: " + avail);
        if (avail == true)
        {
            PELTARO.SingletonClass<PELTARO.LocalNotificationManager>.instance.Register();
            Debug.Log("[localnotification] register");
        }
    }

    private void Update()
    {
    }

    private void OnGUI()
    {
        if (GUILayout.Button("send notification", GUILayout.Width(400), GUILayout.Height(100)))
        {
            // Scheduling is not gated on avail, so this button still calls the manager when Start
            // skipped Register.
            int id = PELTARO.SingletonClass<PELTARO.LocalNotificationManager>.instance.ScheduleNotification(10, "test", "test msg");
            Debug.Log("[localnotification] notification id: " + id);
        }

        if (GUILayout.Button("clear notification", GUILayout.Width(400), GUILayout.Height(100)))
        {
            PELTARO.SingletonClass<PELTARO.LocalNotificationManager>.instance.CleanAllNotifications();
            Debug.Log("[localnotification] clear notification");
        }
    }
}
