/*
 * Schedules local notifications when the app is paused and cancels them on resume, all through the
 * NotificationUtil singleton. Start registers once, then OnApplicationPause either schedules up to
 * two messages drawn from the game's current progress or clears those two slots. The integer
 * constants are slot ids, so scheduling and cleaning a message must use the same id. The guide
 * slot is driven separately by the two public methods.
 */
using SolvoVik.Utilities;
using SolvoVik.Utilities.Notification;
using UnityEngine;

public class NotificationController : MonoBehaviour
{
    private const int progressNotifi_1 = 0;
    private const int progressNotifi_2 = 1;
    private const int guideNotifi = 2;

    #region Notification

    void Start()
    {
        Singleton<NotificationUtil>.Instance.RegisterNotification();
    }

    void OnApplicationPause(bool isPause)
    {
        // Skips both branches until the game controller exists, since SetNotification reads the
        // current progress from it.
        if (null == TSRootBehaviour<GameController>.Instance)
        {
            return;
        }

        if (isPause)
        {
            Debug.Log("NotificationController NotificationMessage");
            SetNotification();
        }
        else
        {
            Debug.Log("NotificationController CleanNotification");
            // Only the two progress slots are cleared here, so a scheduled guide message survives
            // a resume.
            Singleton<NotificationUtil>.Instance.CleanNotification(progressNotifi_1);
            Singleton<NotificationUtil>.Instance.CleanNotification(progressNotifi_2);
        }
    }

    private void SetNotification()
    {
        var nowProgress = TSRootBehaviour<GameController>.Instance.GetNowProgress();
        if (nowProgress == null)
        {
            Debug.LogWarning("GetNowNotificationState1 nowProgress null");
            return;
        }

        // Once isFoundEarth is set, nothing new is scheduled, but messages scheduled earlier are
        // not cleared by this check.
        if (SaveInfoManager.Instance.playerInfo.isFoundEarth)
        {
            return;
        }

        // Each slot is scheduled only when its key is non-empty, with the localized text passed
        // twice and its own delay from GameDataController.
        if ( !string.IsNullOrEmpty(nowProgress.notification1) )
        {
            Singleton<NotificationUtil>.Instance.NotificationMessage(progressNotifi_1,
                LocalizationManager.Instance.GetLocalizationString(nowProgress.notification1), "OPUS",
                LocalizationManager.Instance.GetLocalizationString(nowProgress.notification1), 
                GameDataController.Instance.notificationTimeState1);
        }

        if (!string.IsNullOrEmpty(nowProgress.notification2))
        {
            Singleton<NotificationUtil>.Instance.NotificationMessage(progressNotifi_2,
                LocalizationManager.Instance.GetLocalizationString(nowProgress.notification2), "OPUS",
                LocalizationManager.Instance.GetLocalizationString(nowProgress.notification2),
                GameDataController.Instance.notificationTimeState2);
        }
    }

    public void SetGuideNotification(double sec)
    {
        // Uses the same isFoundEarth gate as the progress messages, and sec is passed straight
        // through as the delay.
        if (SaveInfoManager.Instance.playerInfo.isFoundEarth)
        {
            return;
        }
        string guideText = "GuideNotification";

        Singleton<NotificationUtil>.Instance.NotificationMessage(guideNotifi,
            LocalizationManager.Instance.GetLocalizationString(guideText), "OPUS", 
            LocalizationManager.Instance.GetLocalizationString(guideText), sec);
    }

    public void CleanGuideNotification()
    {
        Singleton<NotificationUtil>.Instance.CleanNotification(guideNotifi);
    }
    #endregion
}
