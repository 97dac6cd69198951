/*
 * Runs an options panel where the player cycles difficulty, toggles music and sound, picks a
 * language from buttons built at startup, switches between mouse/keyboard and gamepad control,
 * starts a cloud save or load, and returns to the title. Awake wires every button and builds the
 * language buttons. Show refreshes each display from the saved option info and pushes the current
 * UI selection. OnCloseClick commits the pending difficulty, saves, restores cursor and selection,
 * runs the caller's callback and destroys the panel. Difficulty stays pending in lastSelectMode
 * until close, while music, sound, language and controller take effect at once. A shared
 * processing flag keeps confirm dialogs from overlapping.
 */
#define DEF_DISABLE_DEBUGLOG

using System;
using System.Collections.Generic;
using System.Linq;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Localization;
using SolvoVik.Utilities.MultiPlatform;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIOptionController : MonoBehaviour
{
    public GameObject closeBtn;
    public GameObject gameModeBtn;
    public Text gameModeText;
    /// <summary>
    /// Pending difficulty choice. ResetGameMode sets it from the saved value when the panel opens,
    /// and OnGameModeBtnClick cycles it. It is written to the saved options only if it still
    /// differs from them when the panel closes.
    /// </summary>
    private EnumDifficultyMode lastSelectMode;

    public GameObject musicBtn;
    public GameObject soundBtn;
    public GameObject musicOnObj;
    public GameObject musicOffObj;
    public GameObject soundOnObj;
    public GameObject soundOffObj;
    
    public GameObject cloudGroupObj;
    public GameObject cloudSaveBtn;
    public GameObject cloudLoadBtn;
    /// <summary>
    /// Active while a cloud save or load is running. While it is active, OnCloseClick returns at
    /// once, so neither the close button nor back/settings can close the panel mid-transfer.
    /// </summary>
    public GameObject connectBlockObj;

    public GameObject controllerObj;
    public GameObject controllerBtn;
    public Text controllerText;

    public GameObject backToTitleObj;
    public GameObject backToTitleBtn;

    public GameObject completionLevelObj;
    public Text completionLevelText;
    
    [SerializeField] private Transform _languageLeftRootTransform;
    [SerializeField] private Transform _languageRightRootTransform;
    [SerializeField] private GameObject _languageButtonPrefab;
    /// <summary>
    /// Holds buttons in the order the language manager lists them. Its current count also decides
    /// which column the next new button goes into.
    /// </summary>
    private readonly List<GameObject> _languageButtons = new List<GameObject>();
    
    public Color onLangFrameColor;
    public Color onLangBgColor;
    public Color onLangTabColor;
    public Color onLangTitleColor;

    public Color offLangFrameColor;
    public Color offLangBgColor;
    public Color offLangTabColor;
    public Color offLangTitleColor;

    /// <summary>
    /// Invoked once by OnCloseClick, after the cursor and selection are restored and before the
    /// panel is destroyed.
    /// </summary>
    private Action closeCallback;
    /// <summary>
    /// Cursor visibility captured by JoystickStart and handed back by JoystickEnd on close. A
    /// controller switch overwrites it so the close matches the new control mode.
    /// </summary>
    private bool cursorAct;
    /// <summary>
    /// True while a confirm dialog started from this panel is open. The cloud and controller
    /// handlers refuse to start while it is set, and selection restoring pauses.
    /// </summary>
    private bool processing;
    /// <summary>
    /// Control mode at the moment Show ran. It is compared on close to decide whether a controller
    /// change is reported.
    /// </summary>
    private EnumPlatformControl enterPlatformCtrl;

    void Awake()
    {
        // Each handler receives the GameObject that fired, which is how OnLanguageClick finds the
        // language of the pressed button.
        EventTriggerListener.AssignClickAndSubmit(closeBtn, OnCloseClick);
        EventTriggerListener.AssignClickAndSubmit(gameModeBtn, OnGameModeBtnClick);
        EventTriggerListener.AssignClickAndSubmit(musicBtn, OnMusicClick);
        EventTriggerListener.AssignClickAndSubmit(soundBtn, OnSoundClick);
        EventTriggerListener.AssignClickAndSubmit(cloudSaveBtn, OnCloudSaveClick);
        EventTriggerListener.AssignClickAndSubmit(cloudLoadBtn, OnCloudLoadClick);
        EventTriggerListener.AssignClickAndSubmit(controllerBtn, OnCtrlClick);
        EventTriggerListener.AssignClickAndSubmit(backToTitleBtn, OnBackToTitleClick);
        
        // Builds the language buttons once per panel instance. Because End destroys the whole
        // object, every newly opened panel builds them again.
        _CreateAndRegisterLanguageButtons(Singleton<LanguageManager>.Instance.GetSupportedLanguages());

        // These groups start hidden whatever their state in the prefab; connectBlockObj is shown
        // only while a cloud transfer runs.
        cloudGroupObj.SetActive(false);
        connectBlockObj.SetActive(false);
        controllerObj.SetActive(false);
    }

    private void _CreateAndRegisterLanguageButtons(EnumLanguage[] displayLanguages)
    {
        foreach (EnumLanguage language in displayLanguages)
        {
            GameObject button = _CreateLanguageButton(language);
            EventTriggerListener.AssignClickAndSubmit(button, OnLanguageClick);
            _languageButtons.Add(button);
        }
    }
    
    private GameObject _CreateLanguageButton(EnumLanguage language)
    {
        // Alternates columns by count. With an empty list the first button (count 0) goes left,
        // the second (count 1) right, and the third left again. This only works because the caller
        // adds each button to _languageButtons right after creating it.
        bool isLeftButton = _languageButtons.Count % 2 == 0;
        GameObject go = Instantiate(_languageButtonPrefab, isLeftButton ? _languageLeftRootTransform : _languageRightRootTransform);
        go.name = Singleton<LanguageManager>.Instance.GetLanguageGameObjectName(language);
        
        // The prefab must carry UIOptionLanguageBase; the language stored here is what
        // OnLanguageClick and ResetLanguageBtn read back.
        UIOptionLanguageBase goLanguageBase = go.GetComponent<UIOptionLanguageBase>();
        goLanguageBase.language = language;
        goLanguageBase.title.text = Singleton<LanguageManager>.Instance.GetLanguageTextTitle(language);
        
        return go;
    }
    
    void OnEnable()
    {
        // Back and settings both route to OnBack, and UI navigation input can restore focus.
        // OnDisable removes the same three subscriptions.
        Singleton<PlatformControllerManager>.Instance.RegisterOnBackDown(OnBack);
        Singleton<PlatformControllerManager>.Instance.onSettingDown += OnBack;
        Singleton<PlatformControllerManager>.Instance.onAnyUiNavigationKeyDown += _RestoreUiSelectionIfNone;
    }

    void OnDisable()
    {
        // Check if PlatformControllerManager is still available
        // Because at the exit of the unity editor the singleton manager is destroyed, 
        // but OnDisable will still be called to cause the error.
        if (Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            Singleton<PlatformControllerManager>.Instance.onAnyUiNavigationKeyDown -= _RestoreUiSelectionIfNone;
            Singleton<PlatformControllerManager>.Instance.onSettingDown -= OnBack;
            Singleton<PlatformControllerManager>.Instance.DeregisterOnBackDown(OnBack);
        }
    }

    // For workaround slider got focus issue.
    // Restore selection to the first button if no any selected object.
    private void _RestoreUiSelectionIfNone()
    {
        // While a dialog is open the selection belongs to it, so the panel must not pull focus
        // back to its own first button.
        if (processing)
        {
            return;
        }

        if (Singleton<PlatformControllerManager>.Instance.eventSystem.currentSelectedGameObject == null)
        {
            Singleton<PlatformControllerManager>.Instance.SetSelectObject(gameModeBtn);
        }
    }
    
    /// <summary>
    /// isDown is ignored. Any back or settings press closes the panel exactly as the close button
    /// does, including the connect-block check.
    /// </summary>
    void OnBack(bool isDown)
    {
        OnCloseClick(closeBtn);
    }

    void FixedUpdate()
    {
        // Polls the Android back button every physics step, next to the event-based back handling
        // registered in OnEnable.
        if (Singleton<PlatformControllerManager>.Instance.AndroidBackBtnDown())
        {
            OnCloseClick(closeBtn);
        }
    }

    public void Show(Action callback)
    {
        processing = false;
        gameObject.SetActive(true);
        FixUnityAnimatorBug.SkipAnimatorFirstFrame(gameObject.GetComponent<Animator>());
        closeCallback = callback;

        // Must run before the SetSelectObject at the end of Show. That way the pushed selection is
        // the one from before the panel opened, and PopSelectObject on close returns to it.
        JoystickStart();

        ResetMusicBtn();
        ResetSoundBtn();
        ResetLanguageBtn();
        // Seeds lastSelectMode from the saved difficulty. A value that does not belong to this
        // platform's list is reset by the default case, e.g. a saved PC_3 on Android shows and
        // stores EASY.
        ResetGameMode(Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode);
        ResetController(Singleton<PlatformControllerManager>.Instance.nowControl);
        
        _ResetCompletionLevel(Singleton<SaveInfoManager>.Instance.playerInfo.isFoundEarth);

        // Captured only after the displays are built, as the baseline for the controller-change
        // report sent on close.
        enterPlatformCtrl = Singleton<PlatformControllerManager>.Instance.nowControl;

        // Gives the game mode button focus every time the panel opens; _RestoreUiSelectionIfNone
        // falls back to the same button.
        Singleton<PlatformControllerManager>.Instance.SetSelectObject(gameModeBtn);
        
        Singleton<AnalyticManager>.Instance.SendOptionEnter();
    }

    //結束
    void End()
    {
        // Destroying the object also triggers OnDisable, which drops the input subscriptions added
        // in OnEnable.
        Destroy(gameObject);
    }

    void JoystickStart()
    {
        // The captured value is what JoystickEnd passes back to SetCursorActive unless a
        // controller switch replaces it.
        cursorAct = TSRootBehaviour<MainController>.Instance.cursorCtrl.GetAndDisableCursorActive();
        Singleton<PlatformControllerManager>.Instance.PushSelectObject();
    }

    void JoystickEnd()
    {
        TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive(cursorAct);
        Singleton<PlatformControllerManager>.Instance.PopSelectObject();
    }

    //音樂按鈕
    void ResetMusicBtn()
    {
        // Each on/off pair mirrors one saved flag, so exactly one object of the pair is active.
        musicOnObj.SetActive(Singleton<SaveInfoManager>.Instance.optionInfo.enableMusic);
        musicOffObj.SetActive(!Singleton<SaveInfoManager>.Instance.optionInfo.enableMusic);
    }

    //音效按鈕
    void ResetSoundBtn()
    {
        soundOnObj.SetActive(Singleton<SaveInfoManager>.Instance.optionInfo.enableSound);
        soundOffObj.SetActive(!Singleton<SaveInfoManager>.Instance.optionInfo.enableSound);
    }

    //語系按鈕
    void ResetLanguageBtn()
    {
        // Applies the "on" colours to the button whose language equals the saved option and the
        // "off" colours to all others. If none matches, every button is dimmed.
        for (int i = 0; i < _languageButtons.Count; i++)
        {
            UIOptionLanguageBase goLanguage = _languageButtons[i].GetComponent<UIOptionLanguageBase>();

            if (goLanguage.language == Singleton<SaveInfoManager>.Instance.optionInfo.language)
            {
                goLanguage.frame.color = onLangFrameColor;
                goLanguage.bg.color = onLangBgColor;
                goLanguage.tab.color = onLangTabColor;
                goLanguage.title.color = onLangTitleColor;
            }
            else
            {
                goLanguage.frame.color = offLangFrameColor;
                goLanguage.bg.color = offLangBgColor;
                goLanguage.tab.color = offLangTabColor;
                goLanguage.title.color = offLangTitleColor;
            }
        }
        
        // The completion label starts with a localized prefix, so it is rebuilt here whenever the
        // language changes.
        _ResetCompletionLevel(Singleton<SaveInfoManager>.Instance.playerInfo.isFoundEarth);
    }
    
    //難易度
    void ResetGameMode(EnumDifficultyMode mode)
    {
        // Android and IPHONEX cycle three mobile levels, and every other platform uses two PC
        // levels. Any mode outside the branch's list falls to the default case.
        if(PlatformManager.nowPlatform == EnumPlatform.ANDROID || PlatformManager.nowPlatform == EnumPlatform.IPHONEX)
        {
            switch (mode)
            {
                case EnumDifficultyMode.EASY:
                default:
                    gameModeText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIOption_GameMode_Easy");
                    lastSelectMode = EnumDifficultyMode.EASY;
                    break;
                case EnumDifficultyMode.HARD:
                    gameModeText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIOption_GameMode_Hard");
                    lastSelectMode = EnumDifficultyMode.HARD;
                    break;
                case EnumDifficultyMode.VERY_EASY:
                    gameModeText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIOption_GameMode_VeryEasy");
                    lastSelectMode = EnumDifficultyMode.VERY_EASY;
                    break;
            }
        }
        else
        {
            switch (mode)
            {
                case EnumDifficultyMode.PC_2:
                default:
                    gameModeText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIOption_GameMode_Pc2");
                    lastSelectMode = EnumDifficultyMode.PC_2;
                    break;
                case EnumDifficultyMode.PC_3:
                    gameModeText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIOption_GameMode_Pc3");
                    lastSelectMode = EnumDifficultyMode.PC_3;
                    break;
            }
        }
    }

    //控制裝置
    void ResetController(EnumPlatformControl ctrl)
    {
        // Every control value other than JOYSTICK shows the keyboard label.
        switch (ctrl)
        {
            case EnumPlatformControl.JOYSTICK:
                controllerText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIOption_Controls_Joystick");
                break;
            case EnumPlatformControl.MOUSE_KEYBOARD:
            default:
                controllerText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIOption_Controls_Keyboard");
                break;
        }
    }
    
    //地球整體探索度
    void _ResetCompletionLevel(bool isShowing)
    {
        // Hidden entirely until the saved player info says earth was found; nothing is computed in
        // that case.
        completionLevelObj.SetActive(isShowing);
        if (!isShowing)
        {
            return;
        }
        
        // The denominator is forced to at least 1 to avoid dividing by zero. For example, 0
        // missions becomes 1, and 3 collected would give 300%, clamped to 100%. With 2 of 3, the
        // ratio 0.6667 times 100 prints as "67%", because {0:0} rounds to whole numbers.
        int collectionDenominator = Singleton<GoogleDataLinker>.Instance.missionDataView.completionMissionCount;
        if (collectionDenominator <= 0)
        {
            collectionDenominator = 1;
        }
        
        int collectionNumerator = Singleton<SaveInfoManager>.Instance.GetCompletionCollectionCount();
        float completionLevel = Mathf.Clamp01(collectionNumerator / (float)collectionDenominator);
        completionLevelText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIResults_Completion") + string.Format(": {0:0}%", completionLevel * 100);
    }

    //音樂
    void OnMusicClick(GameObject obj)
    {
        // The flag flips first, so the audio controller, the cue and the analytics event all see
        // the new state. The value is only in memory until SaveOptionInfo runs on close.
        Singleton<SaveInfoManager>.Instance.optionInfo.enableMusic = !Singleton<SaveInfoManager>.Instance.optionInfo.enableMusic;
        TSRootBehaviour<AudioController>.Instance.EnableMusic(Singleton<SaveInfoManager>.Instance.optionInfo.enableMusic);

        if (Singleton<SaveInfoManager>.Instance.optionInfo.enableMusic)
        {
            TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_MusicOn);
            Singleton<AnalyticManager>.Instance.SendMusicBtn(true);
        }
        else
        {
            TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_MusicOff);
            Singleton<AnalyticManager>.Instance.SendMusicBtn(false);
        }

        ResetMusicBtn();
    }

    //語音
    void OnSoundClick(GameObject obj)
    {
        // Same toggle-then-apply order as music. ResetSoundBtn at the end swaps the on/off objects
        // to match.
        Singleton<SaveInfoManager>.Instance.optionInfo.enableSound = !Singleton<SaveInfoManager>.Instance.optionInfo.enableSound;
        TSRootBehaviour<AudioController>.Instance.EnableSound(Singleton<SaveInfoManager>.Instance.optionInfo.enableSound);

        if (Singleton<SaveInfoManager>.Instance.optionInfo.enableSound)
        {
            TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_SFXOn);
            Singleton<AnalyticManager>.Instance.SendSoundBtn(true);
        }
        else
        {
            TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_SFXOff);
            Singleton<AnalyticManager>.Instance.SendSoundBtn(false);
        }

        ResetSoundBtn();
    }

    void OnCloseClick(GameObject obj)
    {
        // Back and settings presses also land here, so this single check blocks every way of
        // closing during a cloud transfer.
        if (connectBlockObj.activeInHierarchy)
        {
            return;
        }
        
        TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_BtnClose);

        //如果選項改變 儲存
        if (lastSelectMode != Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode)
        {
            // The event gets the old saved mode and the new pending mode before the saved value is
            // overwritten. Hints are reset only when the difficulty really changed.
            Singleton<AnalyticManager>.Instance.SendOptionFirstChangeGameMode(
                Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode,
                lastSelectMode,
                Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);

            Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode = lastSelectMode;
            Singleton<HintV2Manager>.Instance.ResetHintV2ByOptionChange();
        }

        // Compares against the mode at Show, so switching away and back before closing sends no
        // report.
        if (enterPlatformCtrl != Singleton<PlatformControllerManager>.Instance.nowControl)
        {
            Singleton<AnalyticManager>.Instance.SendOptionChangeControllerMode(Singleton<PlatformControllerManager>.Instance.nowControl);
        }

        // Saves on every close, so music, sound and language changes persist even when difficulty
        // is unchanged.
        Singleton<SaveInfoManager>.Instance.SaveOptionInfo();

        // Restores the cursor and selection before the callback, so the caller sees the pre-panel
        // state. End comes last, so the callback runs while the panel still exists.
        JoystickEnd();

        if (closeCallback != null)
            closeCallback();

        End();
    }

    void OnLanguageClick(GameObject obj)
    {
        // Only language buttons are wired to this handler; a missing component is logged and the
        // click ignored.
        UIOptionLanguageBase goLanguageBase = obj.GetComponent<UIOptionLanguageBase>();
        if (null == goLanguageBase)
        {
            Debug.LogError("UIOption OnLanguageClick null");
            return;
        }

        // The language goes to both the saved options and the localization manager. Then every
        // localized label on the panel is rebuilt.
        Singleton<SaveInfoManager>.Instance.optionInfo.language = goLanguageBase.language;
        TSSingleton<LocalizationManager>.Instance.nowLanguage = goLanguageBase.language;
        ResetLanguageBtn();
        // Passes the saved difficulty, not lastSelectMode. Switching language therefore throws
        // away an unsaved difficulty choice, e.g. pending HARD over saved EASY reverts to EASY.
        ResetGameMode(Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode);
        ResetController(Singleton<PlatformControllerManager>.Instance.nowControl);
    }

    void OnCloudSaveClick(GameObject obj)
    {
        // Blocks a second confirm while one is open. The flag clears as soon as the player
        // answers, not when the transfer ends; connectBlockObj covers the transfer itself.
        if (processing)
        {
            return;
        }

        processing = true;
        Singleton<AnalyticManager>.Instance.SendCloudSaveBtn(Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);

        // Moves the notification to the front so its confirm draws above the panel. The old index
        // is restored in the answer callback right after the save starts, not when it finishes.
        int oldIdx = TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.GetSiblingIndex();
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling();

        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirm(
            "UICloud_SaveMsg",
            ConstValue.SYSTEM_AVATAR_IMG,
            ConstValue.SYSTEM_AVATAR_NAME_LOCKEY,
            (isYes) =>
            {
                if (isYes)
                {
                    // Shown for the length of the upload and hidden in the completion callback,
                    // before the result dialog appears.
                    connectBlockObj.SetActive(true);
                    Singleton<SavedGamesController>.Instance.SaveToCloud((isSuccess) =>
                    {
                        Debug.Log("SavedGames CloudSave End: " + isSuccess);

                        connectBlockObj.SetActive(false);

                        // The result is shown as a single note-type story report whose text key
                        // depends on success.
                        List<StoryReportData> storyReportDataList = new List<StoryReportData>();
                        StoryReportData storyReportData = new StoryReportData();
                        storyReportData.type = EnumStoryReportType.NOTE;
                        storyReportData.avatar = ConstValue.SYSTEM_AVATAR_IMG;
                        storyReportData.dialoguer = "Ship";
                        if (isSuccess)
                        {
                            storyReportData.locKey = "UICloud_SaveDone";
                        }
                        else
                        {
                            storyReportData.locKey = "UICloud_SaveFail";
                        }
                        storyReportDataList.Add(storyReportData);

                        TSRootBehaviour<UIRootController>.Instance.ShowStoryReportDialog(
                            storyReportDataList,
                            true,
                            null,
                            EnumDialogTransferIcon.disable);
                    });
                }

                TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex(oldIdx);

                processing = false;
            });
    }

    void OnCloudLoadClick(GameObject obj)
    {
        if (processing)
        {
            return;
        }

        processing = true;
        Singleton<AnalyticManager>.Instance.SendCloudLoadBtn(Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);

        // Same temporary front-ordering of the notification as in cloud save, undone once the
        // player answers.
        int oldIdx = TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.GetSiblingIndex();
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling();

        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirm(
            "UICloud_LoadMsg",
            ConstValue.SYSTEM_AVATAR_IMG,
            ConstValue.SYSTEM_AVATAR_NAME_LOCKEY,
            (isYes) =>
            {
                if (isYes)
                {
                    connectBlockObj.SetActive(true);
                    // Same flow as cloud save, except that a successful load also returns to the
                    // main menu.
                    Singleton<SavedGamesController>.Instance.LoadFromCloud((isSuccess) =>
                    {
                        Debug.Log("SavedGames CloudLoad End: " + isSuccess);

                        connectBlockObj.SetActive(false);

                        List<StoryReportData> storyReportDataList = new List<StoryReportData>();
                        StoryReportData storyReportData = new StoryReportData();
                        storyReportData.type = EnumStoryReportType.NOTE;
                        storyReportData.avatar = ConstValue.SYSTEM_AVATAR_IMG;
                        storyReportData.dialoguer = "Ship";
                        if (isSuccess)
                        {
                            storyReportData.locKey = "UICloud_LoadDone";
                        }
                        else
                        {
                            storyReportData.locKey = "UICloud_LoadFail";
                        }
                        storyReportDataList.Add(storyReportData);

                        TSRootBehaviour<UIRootController>.Instance.ShowStoryReportDialog(
                            storyReportDataList, 
                            true,
                            () =>
                            {
                                // Leaves for the main menu only after a successful load, and only
                                // once the player closes the result dialog.
                                if (isSuccess)
                                {
                                    TSRootBehaviour<MainController>.Instance.BackToMainMenu();
                                }
                            },
                            EnumDialogTransferIcon.disable);
                    });
                }

                TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex(oldIdx);

                processing = false;
            });
    }

    void OnGameModeBtnClick(GameObject obj)
    {
        // Mobile cycles VERY_EASY to EASY to HARD and back to VERY_EASY, and PC swaps PC_2 and
        // PC_3. An unlisted value counts as the first case, so PC_2 on Android becomes EASY. Only
        // lastSelectMode changes here; saving happens on close.
        TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_MusicOn);

        if (PlatformManager.nowPlatform == EnumPlatform.ANDROID || PlatformManager.nowPlatform == EnumPlatform.IPHONEX)
        {
            switch (lastSelectMode)
            {
                case EnumDifficultyMode.VERY_EASY:
                default:
                    lastSelectMode = EnumDifficultyMode.EASY;
                    break;
                case EnumDifficultyMode.EASY:
                    lastSelectMode = EnumDifficultyMode.HARD;
                    break;
                case EnumDifficultyMode.HARD:
                    lastSelectMode = EnumDifficultyMode.VERY_EASY;
                    break;
            }
        }
        else
        {
            switch (lastSelectMode)
            {
                case EnumDifficultyMode.PC_2:
                default:
                    lastSelectMode = EnumDifficultyMode.PC_3;
                    break;
                case EnumDifficultyMode.PC_3:
                    lastSelectMode = EnumDifficultyMode.PC_2;
                    break;
            }
        }
        ResetGameMode(lastSelectMode);
    }

    void OnCtrlClick(GameObject obj)
    {
        if (processing)
        {
            return;
        }
        
        processing = true;
        TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_MusicOn);

        // Steps to the next value of the control enum, wrapping at the end. With two values, the
        // first goes to the second and the second wraps to index 0. If the current mode is not
        // found, idx stays 0 and the result is the second value.
        EnumPlatformControl[] ctrls = Enum.GetValues(typeof(EnumPlatformControl)).Cast<EnumPlatformControl>().ToArray();
        int idx = 0;

        for (int i = 0; i < ctrls.Length; i++)
        {
            if (ctrls[i] == Singleton<PlatformControllerManager>.Instance.nowControl)
            {
                idx = i;
                break;
            }
        }

        idx++;
        if (idx >= ctrls.Length)
            idx = 0;

        Singleton<PlatformControllerManager>.Instance.eventSystem = EventSystem.current;
        // The new mode takes effect right away. For a joystick it may still be undone below if the
        // player declines the confirm.
        Singleton<PlatformControllerManager>.Instance.nowControl = ctrls[idx];

        //check joystick code
        if (Singleton<PlatformControllerManager>.Instance.nowControl == EnumPlatformControl.JOYSTICK)
        {
            // Avoid gamepad auto switch back
            Singleton<PlatformControllerManager>.Instance.DeregisterOnBackDown(OnBack);
            
            // The confirm opens a frame later, and processing stays true until it is answered.
            StartCoroutine(TSUtil.WaitForNextFrame(() =>
            {
                int oldIdx = TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.GetSiblingIndex();
                TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling();

                TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirm(
                    "UINotification_Confirm_Gamepad",
                    ConstValue.SYSTEM_AVATAR_IMG,
                    ConstValue.SYSTEM_AVATAR_NAME_LOCKEY,
                    (isYes) =>
                    {
                        // Re-registers the back handler removed above for either answer, so back
                        // closes the panel again.
                        Singleton<PlatformControllerManager>.Instance.RegisterOnBackDown(OnBack);
                        if (!isYes)
                        {
                            // Cancel back to mouse
                            Singleton<AnalyticManager>.Instance.SendOptionSelectPadCancel();
                            // Declining always falls back to MOUSE_KEYBOARD, not to the mode
                            // active before the click, and cursorAct is left untouched.
                            Singleton<PlatformControllerManager>.Instance.nowControl = EnumPlatformControl.MOUSE_KEYBOARD;
                        }
                        else
                        {
                            // Accepting focuses the controller button and hides the cursor now.
                            // cursorAct becomes true, so JoystickEnd turns the cursor back on when
                            // the panel closes.
                            Singleton<PlatformControllerManager>.Instance.SetSelectObject(controllerBtn);
                            cursorAct = true;
                            TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive(false);
                        }

                        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex(oldIdx);

                        ResetController(Singleton<PlatformControllerManager>.Instance.nowControl);

                        processing = false;
                    },
                    false,
                    false,
                    5);
            }));
        }
        else
        {
            // A non-joystick mode needs no confirm. cursorAct becomes false, so JoystickEnd passes
            // false to SetCursorActive on close.
            ResetController(Singleton<PlatformControllerManager>.Instance.nowControl);
            cursorAct = false;
            processing = false;
        }
    }

    void OnBackToTitleClick(GameObject obj)
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.BtnReposition_Click);

        // Holds off the cloud and controller handlers and selection restoring until the player
        // answers; the answer clears the flag first.
        processing = true;

        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirm(
            ConstValue.LOCKEY_EXITMAIN,
            ConstValue.SYSTEM_AVATAR_IMG,
            ConstValue.SYSTEM_AVATAR_NAME_LOCKEY,
            (isYes) =>
            {
                processing = false;
                if (isYes)
                {
                    // Leaves for the main menu directly. This path does not run OnCloseClick, so
                    // the option save and the close callback do not happen here.
                    TSRootBehaviour<MainController>.Instance.BackToMainMenu();
                }
            });
    }
}
