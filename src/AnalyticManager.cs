/*
 * Keeps per-player analytics state in an AnalyticInfo, saves and loads it under a fixed key, and
 * turns game and UI actions into event calls. Public Send and Show methods build category, action
 * and label strings from enum names and pass them to private LogEvent, LogProgress, LogIapEvent
 * and LogGa helpers. Once-only events are deduplicated by CheckOnceSentEvent against the
 * sentOnceEvents set, and several first-time reports use boolean flags in the same AnalyticInfo.
 * FixedUpdate advances two timers that feed minute values into the found-star and end-screen
 * events. analyticInfo must be loaded or initialised before most Send methods run.
 */
#define DEF_DISABLE_DEBUGLOG

using System;
using System.Collections.Generic;
using UnityEngine;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Save;
using SolvoVik.Utilities.Analytics;

/// <summary>
/// Singleton&lt;AnalyticManager&gt; gives one shared instance, and this class reaches SaveHelper,
/// SaveInfoManager, HintV2Manager and GoogleDataLinker through the same Singleton&lt;T&gt;.Instance
/// pattern.
/// </summary>
public class AnalyticManager : Singleton<AnalyticManager>
{
    /// <summary>
    /// The same key is passed to SaveHelper.LoadFile and SaveFile, so changing it makes previously
    /// saved analytic state unreachable and players start again with fresh flags, timers and
    /// once-event ids.
    /// </summary>
    public const string analyticKey = "ANALYTICINFO";
    /// <summary>
    /// Null until LoadAnalyticInfo or InitAnalyticInfo runs. FixedUpdate and SaveAnalyticInfo
    /// tolerate null, but most Send methods read its fields or sentOnceEvents directly and throw a
    /// NullReferenceException if they are called earlier.
    /// </summary>
    public AnalyticInfo analyticInfo;

    void Awake()
    {
        Singleton<GameAnalyticsController>.Instance.EnableGameAnalytics(false);
    }

    /// <summary>
    /// Both timers grow by Time.fixedDeltaTime on every physics step, so they count scaled game
    /// time and stop while Time.timeScale is zero, because FixedUpdate does not run then. deltaSec
    /// is zeroed by SendFoundStar, while playSec resets only when analyticInfo is replaced.
    /// </summary>
    void FixedUpdate()
    {
        // Accumulation is skipped until the info exists, so time spent before loading or
        // initialising is not counted.
        if (analyticInfo == null)
            return;

        analyticInfo.deltaSec += Time.fixedDeltaTime;
        analyticInfo.playSec += Time.fixedDeltaTime;
    }

    /// <summary>
    /// Only the pause transition acts: state is written through SaveAnalyticInfo and a quit event
    /// is sent with the last star id. Resuming, with isPause false, does nothing.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            SaveAnalyticInfo();
            SendGameQuit();
        }
    }

    #region Analytic Info
    /// <summary>
    /// Replaces any current state with a fresh AnalyticInfo: both timers at zero, every first-time
    /// flag false and an empty once-event set, so all once-only and first-time events can fire
    /// again.
    /// </summary>
    public void InitAnalyticInfo(bool resetFirstLaunch = true)
    {
        analyticInfo = new AnalyticInfo();

        // Set First Launch False For Test Once Event
        if (resetFirstLaunch)
            analyticInfo.firstLaunch = false;
    }

    /// <summary>
    /// Afterwards analyticInfo is non-null. A load that throws is logged as a warning and
    /// swallowed, which leaves the previous value in place, and a null result then falls back to
    /// InitAnalyticInfo with its default argument.
    /// </summary>
    public void LoadAnalyticInfo()
    {
        try
        {
            analyticInfo = Singleton<SaveHelper>.Instance.LoadFile<AnalyticInfo>(analyticKey);
        }
        catch
        {
            Debug.LogWarning("LoadAnalytic Fail");
        }

        if (analyticInfo == null)
            InitAnalyticInfo();
    }

    /// <summary>
    /// Writes the current state under analyticKey. An empty AnalyticInfo is created first when none
    /// exists, so a save is always attempted, and any exception is logged as an error rather than
    /// passed back to the caller, OnApplicationPause included.
    /// </summary>
    public void SaveAnalyticInfo()
    {
        if (analyticInfo == null)
            analyticInfo = new AnalyticInfo();

        try
        {
            Singleton<SaveHelper>.Instance.SaveFile(analyticInfo, analyticKey);
        }
        catch
        {
            Debug.LogError("SaveAnalyticInfo ERROR");
        }
    }
    #endregion

    #region Anaylytic Send Event
    /// <summary>
    /// Logs progression start, then records the screen once per storyId. The id "#Screen." plus
    /// storyId goes into sentOnceEvents, so a second start of the same story skips the screen log
    /// until the set is cleared. Example: storyId "A1" gives "#Screen.A1".
    /// </summary>
    public void SendProgressionStart(string storyId)
    {
        LogProgress(ProgressionStatus.Start, storyId);
        LogGaOnceScreen(string.Format("#Screen.{0}", storyId), storyId);
    }

    public void SendProgressionComplete(string storyId)
    {
        // Only the empty string is filtered out. Calling Equals on a null storyId throws, so
        // callers must pass a non-null id; the same holds for the other methods that use this
        // check.
        if (storyId.Equals(string.Empty))
            return;

        LogProgress(ProgressionStatus.Complete, storyId);
    }

    /// <summary>
    /// FirstLaunch is logged only while the flag is false, and the flag is set right after, so it
    /// reports once per AnalyticInfo. The flag carries over to a later session only if
    /// SaveAnalyticInfo runs afterwards.
    /// </summary>
    public void SendFirstLaunch()
    {
        if (analyticInfo.firstLaunch)
            return;

        LogEvent(EnumAnalytic.Game, "FirstLaunch");
        analyticInfo.firstLaunch = true;
    }

    public void SendGameQuit()
    {
        // Takes the last star id stored in SaveInfoManager's playerInfo; if no star has been
        // reached yet, so the id is null or empty, nothing is logged.
        string quitStarId = Singleton<SaveInfoManager>.Instance.playerInfo.lastStarId;
        if (string.IsNullOrEmpty(quitStarId))
            return;

        LogEvent(EnumAnalytic.Game, "Quit", quitStarId);
    }

    /// <summary>
    /// The storyId overloads take the id from the caller, while the parameterless overloads ask
    /// GetCurrentMissionId and do nothing when it returns empty. Either way the once id embeds that
    /// id, for example "Game_Mission.Start.M7", so each mission's start is recorded once until
    /// SendRestartYes clears the set.
    /// </summary>
    public void SendGameMissionStart(string storyId)
    {
        LogGaOnceEvent(string.Format("Game_Mission.Start.{0}", storyId), EnumMissionStartList.Game_Mission.ToString(), EnumMissionStartList.Start.ToString(), storyId);
    }

    public void SendGameMissionStart()
    {
        string currentMissionId = GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
            return;

        LogGaOnceEvent(string.Format("Game_Mission.Start.{0}", currentMissionId), EnumMissionStartList.Game_Mission.ToString(), EnumMissionStartList.Start.ToString(), currentMissionId);
    }

    /// <summary>
    /// Found follows the same scheme: mission "M7" yields "Game_Mission.Found.M7". That id differs
    /// from the Start and End ids, so each stage of a mission is deduplicated separately.
    /// </summary>
    public void SendGameMissionFound()
    {
        string currentMissionId = GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
            return;

        LogGaOnceEvent(string.Format("Game_Mission.Found.{0}", currentMissionId), EnumMissionStartList.Game_Mission.ToString(), EnumMissionStartList.Found.ToString(), currentMissionId);
    }

    public void SendGameMissionEnd(string storyId)
    {
        LogGaOnceEvent(string.Format("Game_Mission.End.{0}", storyId), EnumMissionStartList.Game_Mission.ToString(), EnumMissionStartList.End.ToString(), storyId);
    }

    public void SendGameMissionEnd()
    {
        string currentMissionId = GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
            return;

        LogGaOnceEvent(string.Format("Game_Mission.End.{0}", currentMissionId), EnumMissionStartList.Game_Mission.ToString(), EnumMissionStartList.End.ToString(), currentMissionId);
    }

    /// <summary>
    /// Talk events use their own "Game_Talk" prefix, so a talk and a mission with the same storyId
    /// do not block each other in sentOnceEvents.
    /// </summary>
    public void SendGameTalkStart(string storyId)
    {
        LogGaOnceEvent(string.Format("Game_Talk.Start.{0}", storyId), EnumMissionStartList.Game_Talk.ToString(), EnumMissionStartList.Start.ToString(), storyId);
    }

    public void SendGameTalkEnd(string storyId)
    {
        LogGaOnceEvent(string.Format("Game_Talk.End.{0}", storyId), EnumMissionStartList.Game_Talk.ToString(), EnumMissionStartList.End.ToString(), storyId);
    }
    #endregion

    #region Space Events
    public void SendFoundStar(string starId)
    {
        // Minutes since deltaSec last started from zero: 90 accumulated seconds give 1.5.
        // Resetting after the log starts the next interval. deltaSec is saved with the info, so an
        // interval can span sessions.
        float value = analyticInfo.deltaSec / 60;
        LogEvent(EnumAnalytic.SpaceEvents, "FoundStar", starId, value);

        analyticInfo.deltaSec = 0;
    }

    public void SendSolarRename(string starId)
    {
        LogEvent(EnumAnalytic.SpaceEvents, "SolarRename", starId);
    }

    /// <summary>
    /// The HintSection category event is logged on every call with a non-empty storyID. The
    /// mission-scoped once event follows only when GetCurrentMissionId supplies an id, keyed like
    /// "Game_Mission.HintSection.M7".
    /// </summary>
    public void SendHintSection(string storyID)
    {
        if (storyID.Equals(String.Empty))
            return;
        LogEvent(EnumAnalytic.SpaceEvents, EnumHintActionList.HintSection.ToString(), storyID);

        string currentMissionId = GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
            return;

        LogGaOnceEvent(string.Format("Game_Mission.{0}.{1}", EnumMissionStartList.HintSection.ToString(), currentMissionId),
                       EnumMissionStartList.Game_Mission.ToString(), EnumMissionStartList.HintSection.ToString(), currentMissionId);
    }

    /// <summary>
    /// Same pattern as SendHintSection, but it logs the HintDead action and records the once id
    /// under the HintFail name, for example "Game_Mission.HintFail.M7".
    /// </summary>
    public void SendHintMission(string storyID)
    {
        if (storyID.Equals(String.Empty))
            return;

        LogEvent(EnumAnalytic.SpaceEvents, EnumHintActionList.HintDead.ToString(), storyID);

        string currentMissionId = GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
            return;

        LogGaOnceEvent(string.Format("Game_Mission.{0}.{1}", EnumMissionStartList.HintFail.ToString(), currentMissionId),
                       EnumMissionStartList.Game_Mission.ToString(), EnumMissionStartList.HintFail.ToString(), currentMissionId);
    }

    /// <summary>
    /// starId only labels the per-call Guide event. The once event is keyed by the current mission
    /// id instead, so guides on several stars within one mission record Guide2 just once.
    /// </summary>
    public void SendHintV2State2(string starId)
    {
        LogEvent(EnumAnalytic.SpaceEvents, "Guide", starId, EnumHintActionList.StartGuideSection.ToString());

        string currentMissionId = GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
            return;

        LogGaOnceEvent(string.Format("Game_Mission.{0}.{1}", EnumMissionStartList.Guide2.ToString(), currentMissionId),
                       EnumMissionStartList.Game_Mission.ToString(), EnumMissionStartList.Guide2.ToString(), currentMissionId);
    }

    /// <summary>
    /// The FirstGuide2 once event fires on the first call per mission, while the Guide2 event below
    /// runs on every call that has a mission id. starId is not used.
    /// </summary>
    public void SendHintV2HudState2(string starId)
    {
        string currentMissionId = GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
            return;

        LogGaOnceEvent(string.Format("UI_SpaceHUD.{0}.{1}", EnumSpaceHUDList.FirstGuide2.ToString(), currentMissionId),
                       EnumSpaceHUDList.UI_SpaceHUD.ToString(), EnumSpaceHUDList.FirstGuide2.ToString(), currentMissionId);
        // This event is not deduplicated, so it counts every HUD guide display, unlike the once
        // event just above.
        LogGaEvent(EnumSpaceHUDList.UI_SpaceHUD.ToString(),
                   EnumSpaceHUDList.Guide2.ToString(), currentMissionId);
    }

    public void SendHintV2State3(string starId)
    {
        LogEvent(EnumAnalytic.SpaceEvents, "Guide", starId, EnumHintActionList.StartGuideStar.ToString());

        string currentMissionId = GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
            return;

        LogGaOnceEvent(string.Format("Game_Mission.{0}.{1}", EnumMissionStartList.Guide3.ToString(), currentMissionId),
                       EnumMissionStartList.Game_Mission.ToString(), EnumMissionStartList.Guide3.ToString(), currentMissionId);
    }

    public void SendHintV2HudState3(string starId)
    {
        string currentMissionId = GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
            return;

        LogGaOnceEvent(string.Format("UI_SpaceHUD.{0}.{1}", EnumSpaceHUDList.FirstGuide3.ToString(), currentMissionId),
                       EnumSpaceHUDList.UI_SpaceHUD.ToString(), EnumSpaceHUDList.FirstGuide3.ToString(), currentMissionId);
    }

    /// <summary>
    /// The once id puts the mission-list Guide3 name under a "Game_Notification." prefix. That
    /// keeps it apart from the "Game_Mission.Guide3" id that SendHintV2State3 records for the same
    /// mission.
    /// </summary>
    public void SendHintV2NotificationState3(string starId)
    {
        string currentMissionId = GetCurrentMissionId();
        if (string.IsNullOrEmpty(currentMissionId))
            return;

        LogGaOnceEvent(string.Format("Game_Notification.{0}.{1}", EnumMissionStartList.Guide3.ToString(), currentMissionId),
                       EnumGameNotificationList.Game_Notification.ToString(), EnumGameNotificationList.Guide3.ToString(), currentMissionId);
    }

    /// <summary>
    /// This and the next method record only guide completion in the category log, with no mission
    /// lookup and no deduplication.
    /// </summary>
    public void SendHintV2CompleteInState2(string starId)
    {
        LogEvent(EnumAnalytic.SpaceEvents, EnumHintActionList.Guide.ToString(), starId, EnumHintActionList.CompleteGuideSection.ToString());
    }

    public void SendHintV2CompleteInState3(string starId)
    {
        LogEvent(EnumAnalytic.SpaceEvents, EnumHintActionList.Guide.ToString(), starId, EnumHintActionList.CompleteGuideStar.ToString());
    }
    #endregion

    #region Space Clicks
    public void SendSpaceMission(string storyID)
    {
        if (storyID.Equals(String.Empty))
            return;
        LogEvent(EnumAnalytic.SpaceButton, "MissionButton", storyID);
    }

    public void SendReposition(string storyID)
    {
        if (storyID.Equals(String.Empty))
            return;
        LogEvent(EnumAnalytic.SpaceButton, "RepositionButton", storyID);
    }

    public void SendRepositionYes()
    {
        LogEvent(EnumAnalytic.SpaceButton, "RepositionYes");
    }

    public void SendBackRoom()
    {
        LogEvent(EnumAnalytic.SpaceButton, "RoomButton");
    }

    public void SendSpaceMissionClose()
    {
        LogEvent(EnumAnalytic.SpaceButton, "MissionButtonClose");
    }

    public void SendWorkaround(string starId)
    {
        LogGaEvent(EnumMenuScreenList.UI_StartReport.ToString(), starId);
    }
    #endregion

    #region Menu
    public void ShowMainMenu()
    {
        LogGaEvent(EnumMenuScreenList.UI_Menu.ToString(), EnumMenuScreenList.Enter.ToString());
    }

    public void SendMainMenu_Start()
    {
        LogEvent(EnumAnalytic.MenuButton, "Start");
        LogGaEvent(EnumMenuScreenList.UI_Menu.ToString(), EnumMenuScreenList.Start.ToString());
    }

    public void SendMainMenu_Continue()
    {
        LogEvent(EnumAnalytic.MenuButton, "Continue");
        LogGaEvent(EnumMenuScreenList.UI_Menu.ToString(), EnumMenuScreenList.Continue.ToString());
    }

    public void SendMainMenu_Talk()
    {
        LogEvent(EnumAnalytic.MenuButton, "Talk");
    }

    public void SendMainMenu_Merch()
    {
        LogGaEvent(EnumMenuScreenList.UI_Menu.ToString(), EnumMenuScreenList.Merch.ToString());
    }

    public void SendRestartYes()
    {
        LogEvent(EnumAnalytic.MenuButton, "RestartYes");
        LogGaEvent(EnumMenuScreenList.UI_Menu.ToString(), EnumMenuScreenList.Restart.ToString());

        // Clearing the set lets every once-only event fire again in the new run. The boolean
        // first-time flags and both timers are left unchanged.
        analyticInfo.sentOnceEvents.Clear();
    }

    public void SendEndScreen()
    {
        // ValueSec is Minute
        float value = analyticInfo.playSec / 60;
        string label = Singleton<SaveInfoManager>.Instance.playerInfo.totalCollectionCount.ToString();

        LogEvent(EnumAnalytic.MenuButton, "EndScreen", label, value);
        // The same collection count is the category label text above and, through the long
        // overload, the numeric value here.
        LogGaEvent("UI_Results", "Enter", Singleton<SaveInfoManager>.Instance.playerInfo.totalCollectionCount);
    }

    public void SendEndShareFacebook()
    {
        LogEvent(EnumAnalytic.MenuButton, "EndShare", "Facebook");
    }

    public void SendEndShareTwitter()
    {
        LogEvent(EnumAnalytic.MenuButton, "EndShare", "Twitter");
    }

    public void SendMainMenuEnter()
    {
        LogEvent(EnumAnalytic.MenuButton, "Enter");
    }

    public void ShowModeSelect()
    {
        LogGaEvent(EnumMenuModeSelectList.UI_Difficulty.ToString(), EnumMenuModeSelectList.Enter.ToString());
    }

    public void SendModeSelect(EnumDifficultyMode mode)
    {
        // strMode starts as "Easy", so any mode value not listed in the switch is reported as
        // Easy.
        var strMode = "Easy";

        switch (mode)
        {
            case EnumDifficultyMode.EASY:
                strMode = "Easy";
                break;
            case EnumDifficultyMode.HARD:
                strMode = "Hard";
                break;
            case EnumDifficultyMode.VERY_EASY:
                strMode = "VeryEasy";
                break;
            case EnumDifficultyMode.PC_2:
                strMode = "pc2";
                break;
            case EnumDifficultyMode.PC_3:
                strMode = "pc3";
                break;
        }

        LogEvent(EnumAnalytic.MenuButton, "ModeSelect", strMode);
        LogGaEvent(EnumMenuModeSelectList.UI_Difficulty.ToString(), EnumMenuModeSelectList.Select.ToString(), strMode);
    }

    public void ShowPostModeSelect()
    {
        LogGaEvent(EnumPostModeSelectList.UI_PostMode.ToString(), EnumPostModeSelectList.Enter.ToString());
    }

    public void SendPostModeSelect(EnumPostMode mode)
    {
        // Likewise, any post mode other than FREE is reported as "Normal".
        var strMode = "Normal";

        switch (mode)
        {
            case EnumPostMode.NORMAL:
                strMode = "Normal";
                break;
            case EnumPostMode.FREE:
                strMode = "Free";
                break;
        }

        LogGaEvent(EnumPostModeSelectList.UI_PostMode.ToString(), EnumPostModeSelectList.Select.ToString(), strMode);
    }

    public void SendSelectGamepadEnter()
    {
        LogGaEvent(EnumSelectGamepad.UI_Control.ToString(), EnumSelectGamepad.Enter.ToString());
    }

    /// <summary>
    /// Confirm and Cancel share the Pad action and differ only in the label.
    /// </summary>
    public void SendSelectGamepadPadConfirm(bool isConfirm)
    {
        if (isConfirm)
            LogGaEvent(EnumSelectGamepad.UI_Control.ToString(), EnumSelectGamepad.Pad.ToString(), EnumSelectGamepad.Confirm.ToString());
        else
            LogGaEvent(EnumSelectGamepad.UI_Control.ToString(), EnumSelectGamepad.Pad.ToString(), EnumSelectGamepad.Cancel.ToString());
    }

    /// <summary>
    /// Gamepad and keyboard differ in the action, while both carry the Select label.
    /// </summary>
    public void SendSelectGamepadPad(bool isGamepad)
    {
        if (isGamepad)
            LogGaEvent(EnumSelectGamepad.UI_Control.ToString(), EnumSelectGamepad.Pad.ToString(), EnumSelectGamepad.Select.ToString());
        else
            LogGaEvent(EnumSelectGamepad.UI_Control.ToString(), EnumSelectGamepad.Keyboard.ToString(), EnumSelectGamepad.Select.ToString());
    }

    public void SendEndSupportOST(bool isYes)
    {
        LogEvent(EnumAnalytic.MenuButton, "EndSupport", (isYes) ? "OST" : "No");
    }

    public void SendSurveyEnter()
    {
        LogGaEvent(EnumMenuScreenList.UI_MenuButton.ToString(), EnumMenuScreenList.Survey.ToString(), EnumMenuScreenList.Enter.ToString());
    }

    public void SendSurveyClick(bool isYes)
    {
        LogGaEvent(EnumMenuScreenList.UI_MenuButton.ToString(), EnumMenuScreenList.Survey.ToString(), (isYes) ? "Yes" : "No");
    }

    public void SendUIGiftEnter()
    {
        LogGaEvent(EnumMenuScreenList.UI_Gift.ToString(), EnumMenuScreenList.Enter.ToString());
    }

    public void SendUIGiftSelect(bool isYes)
    {
        LogGaEvent(EnumMenuScreenList.UI_Gift.ToString(), (isYes) ? "Yes" : "No");
    }
    #endregion

    #region Room
    public void SendRoomUp()
    {
        LogEvent(EnumAnalytic.RoomButton, EnumRoomButton.TelescopeButton.ToString());
    }

    public void SendShopBtn()
    {
        LogEvent(EnumAnalytic.RoomButton, EnumRoomButton.ShopButton.ToString());
    }

    public void SendRoomProp(string storyId)
    {
        // string.Format calls ToString on the enums, so an id such as "Room_Prop.Select.S3" uses
        // the same names as the category and action. LogEvent runs only when this id is new, so
        // only the first selection of each prop reaches the category log.
        bool isSent = LogGaOnceEvent(string.Format("{0}.{1}.{2}", EnumPropSelectList.Room_Prop, EnumPropSelectList.Select, storyId),
                                     EnumPropSelectList.Room_Prop.ToString(), EnumPropSelectList.Select.ToString(), storyId);
        if (isSent)
            return;

        LogEvent(EnumAnalytic.RoomButton, EnumRoomButton.Prop.ToString(), storyId);
    }

    public void SendOptionBtn()
    {
        LogEvent(EnumAnalytic.RoomButton, EnumRoomButton.OptionButton.ToString());
    }

    public void SendDatabaseBtn(string storyID)
    {
        if (storyID.Equals(String.Empty))
            return;

        LogEvent(EnumAnalytic.RoomButton, EnumRoomButton.DatabaseButton.ToString(), storyID);
    }

    public void SendAboutUsBtn()
    {
        LogEvent(EnumAnalytic.RoomButton, EnumRoomButton.AboutButton.ToString());
    }

    public void SendMusicBtn(bool turnOn)
    {
        // Music and sound toggles share the OptionButton action and are told apart only by this
        // label.
        string label = (turnOn) ? EnumMusicSound.MusicOn.ToString() : EnumMusicSound.MusicOff.ToString();
        LogEvent(EnumAnalytic.RoomButton, EnumRoomButton.OptionButton.ToString(), label);
    }

    public void SendSoundBtn(bool turnOn)
    {
        string label = (turnOn) ? EnumMusicSound.SoundOn.ToString() : EnumMusicSound.SoundOff.ToString();
        LogEvent(EnumAnalytic.RoomButton, EnumRoomButton.OptionButton.ToString(), label);
    }

    public void ShowPropWall(string iapId)
    {
        LogGaEvent(EnumPropIAPList.UI_PropWall.ToString(), EnumPropIAPList.Enter.ToString(), iapId);
    }

    public void SendPropWallSelect(string iapId, bool selectYes)
    {
        LogGaEvent(EnumPropIAPList.UI_PropWall.ToString(), (selectYes) ? EnumPropIAPList.Purchase.ToString() : EnumPropIAPList.No.ToString(), iapId);
    }

    /// <summary>
    /// Only the first prop IAP wall choice per AnalyticInfo is reported. Later choices are dropped,
    /// even a different answer, because no code here clears this flag, not even SendRestartYes.
    /// </summary>
    public void SendFirstPropIAPwallSelect(string storyId, bool selectYes)
    {
        if (analyticInfo.firstPropIAPwallSelect)
            return;

        LogEvent(EnumAnalytic.RoomButton, EnumRoomButton.PropIAP.ToString(), storyId, (selectYes) ? "Yes" : "No");
        analyticInfo.firstPropIAPwallSelect = true;
    }

    public void SendRoomPropIAP(string storyId)
    {
        // Uses the same once id as SendRoomProp, so whichever of the two runs first for a storyId
        // consumes it, and the other then skips its LogEvent.
        bool isSent = LogGaOnceEvent(string.Format("{0}.{1}.{2}", EnumPropSelectList.Room_Prop, EnumPropSelectList.Select, storyId),
                                     EnumPropSelectList.Room_Prop.ToString(), EnumPropSelectList.Select.ToString(), storyId);
        if (isSent)
            return;

        LogEvent(EnumAnalytic.RoomButton, EnumRoomButton.PropIAP.ToString(), storyId);
    }
    #endregion

    #region IAP
    public void ShowPaywall()
    {
        // The fixed id "UI_Paywall_Enter" is joined with an underscore, unlike the dot-joined ids
        // elsewhere, and the paywall entry is recorded at most once until the set is cleared.
        LogGaOnceEvent(string.Format("{0}_{1}", EnumPaywallList.UI_Paywall.ToString(), EnumPaywallList.Enter), EnumPaywallList.UI_Paywall.ToString(), EnumPaywallList.Enter.ToString());
    }

    /// <summary>
    /// Only the first paywall choice is logged. In the GA event, any choice other than Buy maps to
    /// the No action.
    /// </summary>
    public void SendPaywallSelect(EnumPaywallSelect select)
    {
        if (analyticInfo.paywallSelect)
            return;

        LogEvent(EnumAnalytic.IAP, "Paywall", select.ToString());
        LogGaEvent(EnumPaywallList.UI_Paywall.ToString(), (select == EnumPaywallSelect.Buy) ? EnumPaywallList.Purchase.ToString() : EnumPaywallList.No.ToString());

        analyticInfo.paywallSelect = true;
    }

    public void ShowRateUs(string storyId)
    {
        LogGaEvent(EnumRateUsLise.UI_RateUs.ToString(), EnumRateUsLise.Enter.ToString(), storyId);
    }

    public void SendRateUs(string storyId, bool selectYes)
    {
        string labelStr = (selectYes) ? EnumRateUsLise.Yes.ToString() : EnumRateUsLise.No.ToString();
        LogEvent(EnumAnalytic.IAP, "RateUs", storyId, labelStr);
        LogGaEvent(EnumRateUsLise.UI_RateUs.ToString(), labelStr, storyId);
    }

    public void ShowPreRateUs(string storyId)
    {
        LogGaEvent(EnumPreRateUsList.UI_PreRateUs.ToString(), EnumPreRateUsList.Enter.ToString(), storyId);
    }

    public void SendPreRateUs(string storyId, bool selectYes)
    {
        LogGaEvent(EnumPreRateUsList.UI_PreRateUs.ToString(), (selectYes) ? EnumPreRateUsList.Yes.ToString() : EnumPreRateUsList.No.ToString(), storyId);
    }

    public void SendPurchase(string iapId, string id, string currency)
    {
        LogEvent(EnumAnalytic.IAP, "Purchase", iapId);
        // LogIapEvent always gets an amount of 1 and the cart type "Shop" from this method.
        LogIapEvent(currency, 1, iapId, id, "Shop");
    }

    public void SendPurchaseGame(string iapId)
    {
        LogEvent(EnumAnalytic.IAP, "PurchaseGame", iapId);
    }

    /// <summary>
    /// Only the first UI version choice is reported; the uiSelected flag blocks every later call.
    /// </summary>
    public void SendUISelectFirstSelect(EnumUISelect select)
    {
        if (analyticInfo.uiSelected)
            return;

        LogEvent(EnumAnalytic.IAP, "MainMenuStart", select.ToString());
        analyticInfo.uiSelected = true;
    }

    public void SendUISelectEnter()
    {
        LogGaEvent(EnumSelectUIList.UI_Version.ToString(), EnumSelectUIList.Enter.ToString());
    }

    public void SendUISelectResult(string iapID)
    {
        // A null or empty iapID counts as choosing the free version: the category label becomes
        // the Free name and the GA event carries no label. Otherwise the id is the label in both.
        LogEvent(EnumAnalytic.IAP, "MainMenuEnd", (string.IsNullOrEmpty(iapID)) ? EnumUISelect.Free.ToString() : iapID);

        if (string.IsNullOrEmpty(iapID))
            LogGaEvent(EnumSelectUIList.UI_Version.ToString(), EnumSelectUIList.Free.ToString());
        else
            LogGaEvent(EnumSelectUIList.UI_Version.ToString(), EnumSelectUIList.Purchase.ToString(), iapID);
    }

    public void ShowShop()
    {
        LogGaEvent(EnumIAPShopList.UI_Shop.ToString(), EnumIAPShopList.Enter.ToString());
    }

    public void SendShopCloseBtn()
    {
        LogEvent(EnumAnalytic.IAP, "IAPButtonClose");
        LogGaEvent(EnumIAPShopList.UI_Shop.ToString(), EnumIAPShopList.Leave.ToString());
    }

    public void SendShopRestoreBtn()
    {
        LogGaEvent(EnumIAPShopList.UI_Shop.ToString(), EnumIAPShopList.Restore.ToString());
    }

    public void SendShopProductBuyBtnClick(string iapItemId)
    {
        LogEvent(EnumAnalytic.IAP, "SelectItem", iapItemId);
        LogGaEvent(EnumIAPShopList.UI_ShopNoTab.ToString(), EnumIAPShopList.Purchase.ToString(), iapItemId);
    }

    public void SendShopEquip(string iapId)
    {
        LogGaEvent(EnumIAPShopList.UI_Shop.ToString(), EnumIAPShopList.Equip.ToString(), iapId);
    }

    public void ShowSteamIAP()
    {
        // The id "UI_Shop.EnterNoRepeat" is fixed, so unlike ShowShop this entry is recorded at
        // most once until the set is cleared.
        LogGaOnceEvent(string.Format("{0}.{1}", EnumIAPShopList.UI_Shop, EnumIAPShopList.EnterNoRepeat), EnumIAPShopList.UI_Shop.ToString(), EnumIAPShopList.EnterNoRepeat.ToString());
    }

    public void SendShopRedeemBtn()
    {
        LogGaEvent(EnumIAPRedeemList.UI_Redeem.ToString(), EnumIAPRedeemList.Enter.ToString());
    }

    public void SendShopRedeemConfirm(bool confirm)
    {
        LogGaEvent(EnumIAPRedeemList.UI_Redeem.ToString(), (confirm) ? EnumIAPRedeemList.Confirm.ToString() : EnumIAPRedeemList.Cancel.ToString());
    }

    public void SendShopRedeemSuccess(string iapId)
    {
        LogGaEvent(EnumIAPRedeemList.UI_Redeem.ToString(), EnumIAPRedeemList.Success.ToString(), iapId);
    }

    public void SendShopRedeemFailed()
    {
        LogGaEvent(EnumIAPRedeemList.UI_Redeem.ToString(), EnumIAPRedeemList.Fail.ToString());
    }

    public void SendSelectRedeemBtn()
    {
        LogGaEvent(EnumRedeemSelectList.UI_VersionRedeem.ToString(), EnumRedeemSelectList.Enter.ToString());
    }
    public void SendSelectRedeemConfirm(bool confirm)
    {
        LogGaEvent(EnumRedeemSelectList.UI_VersionRedeem.ToString(), (confirm) ? EnumRedeemSelectList.Confirm.ToString() : EnumRedeemSelectList.Cancel.ToString());
    }

    public void SendSelectRedeemSuccess(string iapId)
    {
        LogGaEvent(EnumRedeemSelectList.UI_VersionRedeem.ToString(), EnumRedeemSelectList.Success.ToString(), iapId);
    }

    public void SendSelectRedeemFailed()
    {
        LogGaEvent(EnumRedeemSelectList.UI_VersionRedeem.ToString(), EnumRedeemSelectList.Fail.ToString());
    }
    #endregion

    #region Scanner
    public void SendScanSolar(string solarStarId)
    {
        LogEvent(EnumAnalytic.Scan, "Solar", solarStarId);
    }

    public void SendScanDead()
    {
        LogEvent(EnumAnalytic.Scan, "Dead");
    }

    public void SendDatabase(string starId)
    {
        LogEvent(EnumAnalytic.Database, starId);
    }

    public void SendAboutUs(EnumAboutUs info)
    {
        LogEvent(EnumAnalytic.AboutUs, info.ToString());
    }
    #endregion

    #region Sub Mission
    public void SendDoneOneSubMission(int completeSubMissionCount)
    {
        LogEvent(EnumAnalytic.SubMission, EnumSubMissionAction.TotalComleted.ToString(), completeSubMissionCount.ToString());
    }

    public void SendAddSubMission(string missionGroup)
    {
        LogEvent(EnumAnalytic.SubMission, EnumSubMissionAction.MissionStart.ToString(), missionGroup);
    }

    public void SendCompleteSubMission(string missionGroup)
    {
        LogEvent(EnumAnalytic.SubMission, EnumSubMissionAction.MissionEnd.ToString(), missionGroup);
    }
    #endregion

    #region Talk Scene
    public void SendTalkSocialFB()
    {
        LogEvent(EnumAnalytic.Talk, "Social", EnumTalkSocialType.FB.ToString());
    }

    public void SendTalkSocialTwitter()
    {
        LogEvent(EnumAnalytic.Talk, "Social", EnumTalkSocialType.Twitter.ToString());
    }

    public void SendTalkSocialWeibo()
    {
        LogEvent(EnumAnalytic.Talk, "Social", EnumTalkSocialType.Weibo.ToString());
    }

    public void SendTalkTrackID(string trackID)
    {
        LogEvent(EnumAnalytic.Talk, trackID);
    }

    public void SendTalkTrackIDTime(string trackID, float time)
    {
        // This Debug.Log runs whatever the EnableLog setting.
        Debug.Log(string.Format("SendTalkTrackIDTime[{0}][{1}]", trackID, time));
        LogEvent(EnumAnalytic.Talk, trackID, time);
    }
    #endregion

    #region Show GIF
    public void ShowShareGifEnter(string starId)
    {
        LogGaEvent(EnumShareGIF.UI_GIF.ToString(), EnumShareGIF.Enter.ToString(), starId);
    }

    public void ShowShareGifClick(string starId)
    {
        LogGaEvent(EnumShareGIF.UI_GIF.ToString(), EnumShareGIF.Share.ToString(), starId);
    }

    public void ShowShareGifUpload(string starId)
    {
        LogGaEvent(EnumShareGIF.UI_GIF.ToString(), EnumShareGIF.Upload.ToString(), starId);
    }
    #endregion

    #region Option
    public void SendCloudSaveBtn(string storyId)
    {
        LogEvent(EnumAnalytic.Option, "SaveGame", storyId);
    }

    public void SendCloudLoadBtn(string storyId)
    {
        LogEvent(EnumAnalytic.Option, "LoadGame", storyId);
    }

    /// <summary>
    /// Only the first real mode change per AnalyticInfo is reported. Choosing the same mode returns
    /// before the flag is set, so it does not use up the one-time report. Example: HARD to
    /// VERY_EASY logs "HardToVeryEasy".
    /// </summary>
    public void SendOptionFirstChangeGameMode(EnumDifficultyMode originMode, EnumDifficultyMode changeMode, string storyId)
    {
        if (analyticInfo.firstChangeGameMode)
            return;

        string eventName = "EasyToHard";

        switch (originMode)
        {
            case EnumDifficultyMode.EASY:
                switch (changeMode)
                {
                    case EnumDifficultyMode.EASY:
                        return;
                    case EnumDifficultyMode.HARD:
                        eventName = "EasyToHard";
                        break;
                    case EnumDifficultyMode.VERY_EASY:
                        eventName = "EasyToVeryEasy";
                        break;
                }
                break;
            case EnumDifficultyMode.HARD:
                switch (changeMode)
                {
                    case EnumDifficultyMode.EASY:
                        eventName = "HardToEasy";
                        break;
                    case EnumDifficultyMode.HARD:
                        return;
                    case EnumDifficultyMode.VERY_EASY:
                        eventName = "HardToVeryEasy";
                        break;
                }
                break;
            case EnumDifficultyMode.VERY_EASY:
                switch (changeMode)
                {
                    case EnumDifficultyMode.EASY:
                        eventName = "VeryEasyToEasy";
                        break;
                    case EnumDifficultyMode.HARD:
                        eventName = "VeryEasyToHard";
                        break;
                    case EnumDifficultyMode.VERY_EASY:
                        return;
                }
                break;
            case EnumDifficultyMode.PC_2:
                switch (changeMode)
                {
                    case EnumDifficultyMode.PC_2:
                        return;
                    case EnumDifficultyMode.PC_3:
                        eventName = "Pc2ToPc3";
                        break;
                }
                break;
            case EnumDifficultyMode.PC_3:
                switch (changeMode)
                {
                    case EnumDifficultyMode.PC_2:
                        eventName = "Pc3ToPc2";
                        break;
                    case EnumDifficultyMode.PC_3:
                        return;
                }
                break;
        }

        LogEvent(EnumAnalytic.Option, eventName, storyId);
        analyticInfo.firstChangeGameMode = true;
    }

    public void SendOptionEnter()
    {
        LogGaEvent(EnumOption.UI_Option.ToString(), EnumOption.Enter.ToString());
    }

    public void SendOptionChangeControllerMode(EnumPlatformControl ctrl)
    {
        // Control values other than JOYSTICK and MOUSE_KEYBOARD log nothing.
        switch (ctrl)
        {
            case EnumPlatformControl.JOYSTICK:
                LogGaEvent(EnumOption.UI_Option.ToString(), EnumOption.Control.ToString(), EnumOption.Pad.ToString());
                break;
            case EnumPlatformControl.MOUSE_KEYBOARD:
                LogGaEvent(EnumOption.UI_Option.ToString(), EnumOption.Control.ToString(), EnumOption.Keyboard.ToString());
                break;
        }
    }

    public void SendOptionSelectPadCancel()
    {
        LogGaEvent(EnumOption.UI_Option.ToString(), EnumOption.Control.ToString(), EnumOption.PadCancel.ToString());
    }
    #endregion

    #region Google Events
    public void SendGoogleEvent_CompleteIntro()
    {

    }

    public void SendGoogleEvent_SelectMode(EnumDifficultyMode mode)
    {

    }

    public void SendGoogleEvent_CompleteZone(EnumMissionLevel zone)
    {

    }

    public void SendGoogleEvent_EndResultScreen()
    {

    }

    public void SendGoogleEvent_EndMenuContinue()
    {

    }

    public void SendGoogleEvent_EndBonus()
    {

    }
    #endregion

    #region Help Methods
    /// <summary>
    /// Returns an empty string when no hint process is active or the hint's current star has no
    /// entry in GoogleDataLinker. Every caller in this class tests the result with IsNullOrEmpty
    /// and skips its mission-scoped event, which also covers a null missionId.
    /// </summary>
    string GetCurrentMissionId()
    {
        if (!Singleton<HintV2Manager>.Instance.hintV2Info.isProcess)
            return string.Empty;

        var starGoogleData = Singleton<GoogleDataLinker>.Instance.starGoogleDataView.GetData(Singleton<HintV2Manager>.Instance.hintV2Info.nowStarId);

        if (starGoogleData == null)
            return string.Empty;

        return starGoogleData.missionId;
    }

    /// <summary>
    /// Tests and records in one step: the first call for an id adds it and returns false, and later
    /// calls return true. Because the id is stored at once, it counts as sent before anything is
    /// printed. The set belongs to AnalyticInfo, so deduplication lasts across sessions only
    /// through SaveAnalyticInfo.
    /// </summary>
    bool CheckOnceSentEvent(string eventName)
    {
        if (analyticInfo.sentOnceEvents.Contains(eventName))
            return true;

        analyticInfo.sentOnceEvents.Add(eventName);
        return false;
    }

    #region Analytic API
    void LogEvent(EnumAnalytic category, string action, string label, string value)
    {
    }

    void LogEvent(EnumAnalytic category, string action, string label)
    {
    }

    void LogEvent(EnumAnalytic category, string action)
    {
    }

    void LogEvent(EnumAnalytic category, string action, string label, float time)
    {
    }

    void LogEvent(EnumAnalytic category, string action, float time)
    {
    }

    void LogProgress(ProgressionStatus status, string storyId)
    {
    }

    void LogIapEvent(string currency, int amount, string iapId, string id, string cartType)
    {
    }

    /// <summary>
    /// Normal event sending
    /// </summary>
    /// <param name="category">Category.</param>
    /// <param name="action">Action.</param>
    void LogGaEvent(string category, string action)
    {
        // Every LogGa helper prints only when EnableLog is set.
        if (EnableLog)
        {
            Debug.Log(string.Format("[Analytic GAV4] Category={0}, Action={1}", category, action));
        }
    }

    /// <summary>
    /// Normal event sending with Value
    /// </summary>
    /// <param name="category">Category.</param>
    /// <param name="action">Action.</param>
    /// <param name="value">Value.</param>
    void LogGaEvent(string category, string action, long value)
    {
        if (EnableLog)
        {
            Debug.Log(string.Format("[Analytic GAV4] Category={0}, Action={1}, Value={2}", category, action, value));
        }
    }

    /// <summary>
    /// Once time event. Check by event ID. If send return true else return false and record event ID.
    /// </summary>
    /// <param name="eventId">Event identifier.</param>
    /// <param name="category">Category.</param>
    /// <param name="action">Action without label. Label is story ID</param>
    bool LogGaOnceEvent(string eventId, string category, string action)
    {
        // Returns true for a repeat, so callers such as SendRoomProp can suppress their follow-up
        // logging.
        if (CheckOnceSentEvent(eventId))
        {
            if (EnableLog)
            {
                Debug.Log(string.Format("[Analytic GAV4] OnceEventId={0} (Skip)", eventId));
            }
            return true;
        }

        // CheckOnceSentEvent has already stored the id at this point, so returning false marks
        // this call as the first occurrence.
        if (EnableLog)
        {
            Debug.Log(string.Format("[Analytic GAV4] OnceEventId={0} (First)", eventId));
        }
        return false;
    }

    /// <summary>
    /// Normal event sending, Label = story ID
    /// </summary>
    /// <param name="category">Category.</param>
    /// <param name="action">Action.</param>
    /// <param name="label">Label.</param>
    void LogGaEvent(string category, string action, string label)
    {
        if (EnableLog)
        {
            Debug.Log(string.Format("[Analytic GAV4] Category={0}, Action={1}, Label={2}", category, action, label));
        }
    }

    /// <summary>
    /// Once time event with Label = story ID. Check by event ID. If send return true else return false and record event ID.
    /// </summary>
    /// <param name="eventId">Event identifier.</param>
    /// <param name="category">Category.</param>
    /// <param name="action">Action.</param>
    /// <param name="label">Label.</param>
    bool LogGaOnceEvent(string eventId, string category, string action, string label)
    {
        if (CheckOnceSentEvent(eventId))
        {
            if (EnableLog)
            {
                Debug.Log(string.Format("[Analytic GAV4] OnceEventId={0} (Skip)", eventId));
            }
            return true;
        }

        if (EnableLog)
        {
            Debug.Log(string.Format("[Analytic GAV4] OnceEventId={0} (First)", eventId));
        }
        return false;
    }

    /// <summary>
    /// Same check as LogGaOnceEvent; the screen name is printed only on the first occurrence of
    /// eventId.
    /// </summary>
    bool LogGaOnceScreen(string eventId, string screenName)
    {
        if (CheckOnceSentEvent(eventId))
        {
            if (EnableLog)
            {
                Debug.Log(string.Format("[Analytic GAV4] OnceEventId={0} (Skip)", eventId));
            }
            return true;
        }

        if (EnableLog)
        {
            Debug.Log(string.Format("[Analytic GAV4] OnceEventId={0} (First)", eventId));
            Debug.Log(string.Format("[Analytic GAV4] ScreenName={0}", screenName));
        }
        return false;
    }
    #endregion
    #endregion

    #region Facebook Events
    public void LogFbEventActivated()
    {
    }

    public void LogFbEventPurchased()
    {
    }

    public void LogFbEventStory(string storyId)
    {
    }
    #endregion

    #region Leaderboard and Friends UI
    public void SendUISocialEnter(string storyId)
    {
        LogGaEvent(EnumSocialUI.UI_Social.ToString(), EnumSocialUI.Enter.ToString(), storyId);
    }

    public void SendUISocialScannerLBEnter(string storyId)
    {
        LogGaEvent(EnumSocialScan.UI_Social_Scanner.ToString(), EnumSocialScan.Enter.ToString(), storyId);
    }

    public void SendUISocialScannerLBFriend(string storyId)
    {
        LogGaEvent(EnumSocialScan.UI_Social_Scanner.ToString(), EnumSocialScan.Friend.ToString(), storyId);
    }

    public void SendUISocialColleLBEnter(string storyId)
    {
        LogGaEvent(EnumSocialCollect.UI_Social_Collector.ToString(), EnumSocialCollect.Enter.ToString(), storyId);
    }

    public void SendUISocialColleLBFriend(string storyId)
    {
        LogGaEvent(EnumSocialCollect.UI_Social_Collector.ToString(), EnumSocialCollect.Friend.ToString(), storyId);
    }
    #endregion

    #region Field
    /// <summary>
    /// Gates the Debug.Log calls in the LogGa helpers. The load and save warnings and
    /// SendTalkTrackIDTime log without checking it.
    /// </summary>
    static readonly bool EnableLog = true;
    #endregion
}

/// <summary>
/// Data object saved and loaded by SaveHelper under analyticKey, holding both timers, the
/// first-time flags and the recorded once-event ids.
/// </summary>
public class AnalyticInfo
{
    /// <summary>
    /// Seconds since deltaSec was last zeroed by SendFoundStar; playSec below is the total reported
    /// in minutes by SendEndScreen.
    /// </summary>
    public float deltaSec;
    public float playSec;

    /// <summary>
    /// Each flag is set true by its matching Send method after it logs, and only a new AnalyticInfo
    /// sets it back to false.
    /// </summary>
    public bool firstLaunch;
    public bool paywallSelect;
    public bool uiSelected;
    public bool firstChangeGameMode;
    public bool firstPropIAPwallSelect;

    /// <summary>
    /// Ids of once-only events already recorded. The inline initialiser gives a new instance an
    /// empty set, and SendRestartYes clears it.
    /// </summary>
    public HashSet<string> sentOnceEvents = new HashSet<string>();
}
