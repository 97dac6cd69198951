/*
 * Runs the in-space HUD. Awake wires the back, scan, mission, reposition and filter controls to
 * click handlers. OnEnable subscribes to hardware shortcut events that call those same handlers,
 * but only when camera movement or a tutorial flag allows it, the control is visible and the
 * canvas alpha is not zero. Show hides every element and re-enables a subset chosen by tutorial
 * level. StartGameTutorial and EndGameTutorial set the tutorial flags, the blocker and the stored
 * tutorialCallback that the handlers read. A fixed-step countdown shows the mission hint when no
 * target is set.
 */
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;
using SolvoVik.Utilities.MultiPlatform;
using DG.Tweening;
using System;

public class UIHUDController : TSBaseBehaviour {

    public GameObject backBtn;
    public UIScanBtnController scanMobileCtrl;
    public UIScanBtnController scanPCCtrl;
    /// <summary>
    /// Returns the PC controller only when the platform is PC; every other platform, IPHONEX
    /// included, gets the mobile one.
    /// </summary>
    public UIScanBtnController scanCtrl {
        get {
            if (PlatformManager.nowPlatform == EnumPlatform.PC) {
                return scanPCCtrl;
            }
			return scanMobileCtrl;
        }
    }

    public GameObject missionInfoObj;
    public GameObject missionInfoCollider;

    public UINavMoveController navMoveCtrl;
    public Button repositionBtn;
    /// <summary>
    /// Raised only after the player confirms a reposition, while the screen is faded to black.
    /// Whether it has listeners also feeds the confirm dialog arguments.
    /// </summary>
    public event Action RepositionBtnClick;

    public UINavDialController navDialCtrl;
    public UIDetectorCtrl detectorCtrl;
    public UIFilterController filterCtrl;
    public GameObject blocker;
    public CanvasGroup crosshairGroup;

    public UISpaceHUDTargetController targetCtrl;
    public GameObject guideBtn;


    [Header ("Tutorial")]
    public Text counterText;
    //掃描教學
    public GameObject teachScanBtnTutorial;

    //掃描教學(PC)
    public GameObject teachScanBtnTutorialPC;

    //移動提示
    public GameObject navMovementTutorial;

    //移動提示(PC)
    public GameObject navMovementTutorialPC;

    public GameObject navMoveJoystick;

    //重新定位教學
    public GameObject repositionTutorial;

    //任務面板教學
    public GameObject missionTutorial;
    public GameObject missionTutorialPad;

    //航座標教學
    public GameObject navCoordinateTutorial;
    //航區塊教學
    public GameObject navSectionTutorial;
    //目標座標教學
    public GameObject targetCoordinateTutorial;
    //目標區塊教學
    public GameObject targetSectionTutorial;


    public CanvasGroup canvasGroup;
    Tweener canvasTw;
    /// <summary>
    /// Stored by StartGameTutorial for the mission and filter tutorials, run when the mission check
    /// finishes or the filter toggles, and cleared by EndGameTutorial.
    /// </summary>
    System.Action tutorialCallback;

    /// <summary>
    /// Checked by each click handler. The hardware shortcut handlers only log it and rely on the
    /// click handler they call to enforce it.
    /// </summary>
    bool _isInteractable = true;
    public bool IsInteractable {
        get {
            return _isInteractable;
        }
        set {
            _isInteractable = value;
        }
    }

    [HideInInspector]
    public HUDGlitch hudGlitch;
    UISpaceHUDEntry entryEffect;

    void Awake() {
        SolvoVik.Utilities.EventTriggerListener.Get(backBtn).onClick = OnBackBtnClick;

        // Both scan controllers start hidden; Show later activates only the one scanCtrl returns.
        scanMobileCtrl.gameObject.SetActive(false);
        scanPCCtrl.gameObject.SetActive(false);

        // Init runs on one controller only, the one matching the platform at Awake time.
        scanCtrl.Init(OnScanBtnClick);

        SolvoVik.Utilities.EventTriggerListener.Get(missionInfoCollider).onClick = OnMissionBtnClick;

        repositionBtn.onClick.AddListener(OnRepositionClick);

        hudGlitch = GetComponent<HUDGlitch>();
        entryEffect = GetComponent<UISpaceHUDEntry>();

        filterCtrl.Init(OnFilterToggle);
    }

    void OnEnable() {
        // Subscriptions added here are removed in OnDisable, so shortcuts reach this HUD only
        // while it is enabled.
        Singleton<PlatformControllerManager>.Instance.onGoToRoomDown += OnRoomDown;
        Singleton<PlatformControllerManager>.Instance.onScanDown += OnScanDown;
        Singleton<PlatformControllerManager>.Instance.onMissionDown += OnMissionDown;
        Singleton<PlatformControllerManager>.Instance.onRepositionDown += OnRepositionDown;
        Singleton<PlatformControllerManager>.Instance.onFilterDown += OnFilterDown;
    }

    void OnDisable() {
        // Unsubscribes only when applicationIsInstance is true, in reverse order of subscription.
        if (Singleton<PlatformControllerManager>.applicationIsInstance) {
            Singleton<PlatformControllerManager>.Instance.onFilterDown -= OnFilterDown;
            Singleton<PlatformControllerManager>.Instance.onRepositionDown -= OnRepositionDown;
            Singleton<PlatformControllerManager>.Instance.onMissionDown -= OnMissionDown;
            Singleton<PlatformControllerManager>.Instance.onScanDown -= OnScanDown;
            Singleton<PlatformControllerManager>.Instance.onGoToRoomDown -= OnRoomDown;
        }
    }

    void OnRoomDown(bool isDown) {
        _Log("OnRoomDown: " + _isInteractable);
        // The isDown argument is not read. Unlike the other shortcuts, going back has no tutorial
        // bypass: it needs camera movement allowed, the back button active in the hierarchy and a
        // nonzero canvas alpha.
        if (TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera &&
            backBtn.activeInHierarchy &&
            canvasGroup.alpha != 0)
            OnBackBtnClick(backBtn);
    }

    void OnScanDown(bool isDown) {
        _Log("OnScanDow: " + _isInteractable);
        // During a level that sets isTutorial (REPOSITION or SCAN), the scan shortcut works even
        // while the camera is locked, but scanCtrl.canScan must still hold.
        if ((isTutorial || TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera) &&
            scanCtrl.canScan &&
            canvasGroup.alpha != 0)
            OnScanBtnClick();
    }

    void OnMissionDown(bool isDown) {
        _Log("OnMissionDown: " + _isInteractable);
        // The mission tutorial flag is an extra bypass here, so the shortcut can open the mission
        // list while the blocker is up.
        if ((isTutorial || isMissionTutorial || TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera) &&
            missionInfoObj.activeInHierarchy &&
            canvasGroup.alpha != 0)
            OnMissionBtnClick(missionInfoCollider);
    }

    void OnRepositionDown(bool isDown) {
        _Log("OnRepositionDown: " + _isInteractable);
        if ((isTutorial || TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera) &&
            repositionBtn.gameObject.activeInHierarchy &&
            canvasGroup.alpha != 0)
            OnRepositionClick();
            
    }

    void OnFilterDown(bool isDown) {
        _Log("OnFilterDown: " + _isInteractable);
        // Outside tutorials the filter shortcut needs both camera movement and ENABLE_FILTER
        // progress. For example, with canMoveCamera true but ENABLE_FILTER not reached, pressing
        // it does nothing. Either tutorial flag skips both checks.
        if ((isTutorial || isFilterTutorial ||
            (TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera &&
            /**< Mantis #88169 在旗艦房按f1會開啟雷達*/
            Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.ENABLE_FILTER))) &&
            filterCtrl.gameObject.activeInHierarchy &&
            canvasGroup.alpha != 0) {
            filterCtrl.OnToggleClick();
        }
    }

    void _Log(string message) {
        // Each shortcut handler logs through here with a class prefix before deciding whether to
        // act.
        Debug.LogFormat("[UIHUDController] {0}", message);
    }

    #region Update

    void FixedUpdate() {
        FixedUpdateRemindNoTarget();
    }

    #endregion

    #region Tutorial

    /// <summary>
    /// isTutorial is set only by Show; the mission and filter flags are set only by
    /// StartGameTutorial and EndGameTutorial. Each one relaxes the camera-movement check in some
    /// shortcut handlers.
    /// </summary>
    bool isTutorial = false;
    bool isMissionTutorial = false;
    bool isFilterTutorial = false;
    public void Show(bool isShow, EnumTutorialLv tutorialLv = EnumTutorialLv.MAX) {
        // Cleared on every call, including hiding, so only the REPOSITION and SCAN levels leave it
        // true.
        isTutorial = false;
        if (isShow) {
            cacheGameObj.SetActive(true);

            // Hides everything first, so each tutorial level below starts from a blank HUD and
            // enables only what it needs.
            missionInfoObj.gameObject.SetActive(false);
            scanCtrl.gameObject.SetActive(false);
            scanMobileCtrl.gameObject.SetActive(false);
            scanPCCtrl.gameObject.SetActive(false);
            repositionBtn.gameObject.SetActive(false);
            backBtn.SetActive(false);
            navDialCtrl.gameObject.SetActive(false);
            TSRootBehaviour<GameController>.Instance.spaceCtrl.EnableDetector(false);
            filterCtrl.gameObject.SetActive(false);
            filterCtrl.ShowTutorial(false);

            blocker.SetActive(false);

            counterText.gameObject.SetActive(false);

            teachScanBtnTutorial.SetActive(false);
            teachScanBtnTutorialPC.SetActive(false);
            navMovementTutorial.SetActive(false);
            navMovementTutorialPC.SetActive(false);
            navMoveJoystick.SetActive(false);
            repositionTutorial.SetActive(false);
            ShowMissionTutorial(false);
            navCoordinateTutorial.SetActive(false);
            targetCtrl.gameObject.SetActive(false);
            guideBtn.SetActive(false);

            navMoveCtrl.ResetNavmove();

            // Example: SCAN on PC ends with teachScanBtnTutorialPC, the PC scan controller and the
            // reposition button visible, and isTutorial true. The default branch, taken for MAX,
            // builds the full HUD.
            switch (tutorialLv) {
                // MOVE leaves isTutorial false. It shows the countdown text at half alpha plus one
                // movement hint, picked by platform and, on PC, by control type.
                case EnumTutorialLv.MOVE:
                    counterText.gameObject.SetActive(true);
                    TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.SetCounterAlpha(0.5f);

                    switch (PlatformManager.nowPlatform) {
                        case EnumPlatform.IPHONEX:
                        case EnumPlatform.MOBILE:
                            navMovementTutorial.SetActive(true);
                            break;
                        case EnumPlatform.PC:
                            if(Singleton<PlatformControllerManager>.Instance.nowControl == EnumPlatformControl.JOYSTICK) {
                                navMoveJoystick.SetActive(true);
                            }
                            else {
                                navMovementTutorialPC.SetActive(true);
                            }
                            break;
                    }

                    break;
                case EnumTutorialLv.REPOSITION:
                    isTutorial = true;
                    repositionBtn.gameObject.SetActive(true);
                    repositionTutorial.SetActive(true);
                    break;
                case EnumTutorialLv.SCAN:
                    isTutorial = true;
                    switch (PlatformManager.nowPlatform) {
                        case EnumPlatform.IPHONEX:
                        case EnumPlatform.MOBILE:
                            teachScanBtnTutorial.SetActive(true);
                            break;
                        case EnumPlatform.PC:
                            teachScanBtnTutorialPC.SetActive(true);
                            break;
                    }

                    scanCtrl.gameObject.SetActive(true);
                    repositionBtn.gameObject.SetActive(true);
                    break;
                // These two levels show the same controls as SCAN, but without the hint and
                // without the isTutorial bypass.
                case EnumTutorialLv.SCAN_AGAIN:
                case EnumTutorialLv.SCAN_SUCCESS:
                    scanCtrl.gameObject.SetActive(true);
                    repositionBtn.gameObject.SetActive(true);
                    break;

                default:
                    missionInfoObj.gameObject.SetActive(true);
                    scanCtrl.gameObject.SetActive(true);
                    repositionBtn.gameObject.SetActive(true);
                    navDialCtrl.gameObject.SetActive(true);
                    backBtn.SetActive(true);
                    targetCtrl.gameObject.SetActive(true);

                    bool isEnableFilter = Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.ENABLE_FILTER);
                    // The filter toggle appears only once ENABLE_FILTER progress is reached; the
                    // same flag is passed to the entry effect.
                    if (isEnableFilter) {
                        filterCtrl.ShowToggle(TSRootBehaviour<GameController>.Instance.enableFilter);
                    }


                    // Runs once the entry effect finishes: it shows the pending mission hint,
                    // resets the detector, shows the hint UI, and resets the space-move hint
                    // unless the mission tutorial is running.
                    entryEffect.HUDEntry(isEnableFilter, () => {
                        if (missionTutorialShow)
                        {
                            ShowMissionTutorial(true);
                        }
                        TSRootBehaviour<GameController>.Instance.spaceCtrl.ResetDetectorEnable();
                        Singleton<HintV2Manager>.Instance.ShowHintV2UI();
                        if (!isMissionTutorial)
                            ResetTutorialSpaceMove();
                    });

                    break;
            }
        } else {
            cacheGameObj.SetActive(false);
        }

        // The glitch effect runs only when showing with ENABLE_BLACKOUT progress; every other
        // call, hiding included, stops it.
        if (isShow && Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.ENABLE_BLACKOUT)) {
            if (cacheGameObj.activeSelf) {
                hudGlitch.ExecuteGlitch(true);
            }
        }
        else {
            hudGlitch.ExecuteGlitch(false);
        }
    }

    /// <summary>
    /// Picks the joystick or keyboard hint by control type on any platform, but shows it only on PC
    /// with TUTORIAL_SPACEMOVE progress. Otherwise the picked hint is hidden and the other one is
    /// left as it was.
    /// </summary>
    void ResetTutorialSpaceMove() {
        GameObject obj = null;
        if (Singleton<PlatformControllerManager>.Instance.nowControl == EnumPlatformControl.JOYSTICK) {
           obj = navMoveJoystick;
        }
        else {
            obj = navMovementTutorialPC;
        }

        if (PlatformManager.nowPlatform == EnumPlatform.PC && Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.TUTORIAL_SPACEMOVE)) {
            obj.SetActive(true);
        }else {
            obj.SetActive(false);
        }
        
    }

    /// <summary>
    /// Setting alpha to zero also silences every hardware shortcut, since each handler requires a
    /// nonzero alpha.
    /// </summary>
    public void FadeHUD(float from, float to, float duration) {
        canvasGroup.alpha = to;
    }

    /// <summary>
    /// Starts one in-game tutorial step; progress values other than the three handled here do
    /// nothing.
    /// </summary>
    public void StartGameTutorial(EnumGameProgress progress, System.Action callback) {
        switch (progress) {
            case EnumGameProgress.TUTORIAL_MISSION:
                navMovementTutorial.SetActive(false);
                navMovementTutorialPC.SetActive(false);
                navMoveJoystick.SetActive(false);
                isMissionTutorial = true;
                // Stops the no-target reminder so it cannot reopen the mission hint during this
                // tutorial.
                enableRemindNoTarget = false;
                blocker.SetActive(true);
                // The sibling index is saved before the mission panel moves to last sibling, where
                // it renders after its siblings. The first lambda below puts it back.
                int oldIdx = missionInfoObj.transform.GetSiblingIndex();
                missionInfoObj.transform.SetAsLastSibling();

                missionTutorialShow = true;
                this.tutorialCallback = callback;
                // The first lambda undoes this setup and the last ends the tutorial through
                // MissionTutorialEnd. When each one runs is decided by MissionTutorialInit.
                TSRootBehaviour<UIRootController>.Instance.missionDialogCtrl.MissionTutorialInit(()=>{
                    blocker.SetActive(false);
                    missionInfoObj.transform.SetSiblingIndex(oldIdx);
                    ShowMissionTutorial(false);
                    missionTutorialShow = false;
                }, ()=>{}, ()=>{}, ()=>{}, ()=>{}, /*callback TutorialCustomContent Close*/()=>{
                    TSRootBehaviour<UIRootController>.Instance.missionDialogCtrl.MissionTutorialEnd();
                });

                break;
            case EnumGameProgress.TUTORIAL_DETECTOR:
                // The detector step keeps no state: its callback runs at once and is not stored.
                if (null != callback) {
                    callback.Invoke();
                }
                break;
            case EnumGameProgress.TUTORIAL_FILTER:
                isFilterTutorial = true;
                blocker.SetActive(true);
                // Moved to last sibling so it renders after its siblings; its stored callback
                // fires on the next filter toggle.
                filterCtrl.transform.SetAsLastSibling();
                filterCtrl.gameObject.SetActive(true);
                filterCtrl.ShowToggle(TSRootBehaviour<GameController>.Instance.enableFilter);
                filterCtrl.ShowTutorial(true);
                this.tutorialCallback = callback;
                break;
        }
    }

    /// <summary>
    /// Clears what StartGameTutorial set for the same progress value; other values do nothing.
    /// </summary>
    public void EndGameTutorial(EnumGameProgress progress) {
        switch (progress) {
            case EnumGameProgress.TUTORIAL_MISSION:
                isMissionTutorial = false;
                tutorialCallback = null;
                ResetTutorialSpaceMove();
                break;
            case EnumGameProgress.TUTORIAL_DETECTOR:
                tutorialCallback = null;
                break;
            case EnumGameProgress.TUTORIAL_FILTER:
                isFilterTutorial = false;
                blocker.SetActive(false);
                // Sent to first sibling rather than back to a saved index, unlike the mission
                // panel.
                filterCtrl.transform.SetAsFirstSibling();
                filterCtrl.ShowTutorial(false);
                tutorialCallback = null;
                break;
        }
    }

    public void FadeCrosshair(bool isFadeIn) {
        // DOTween fade of the crosshair to fully opaque or fully transparent over 0.15 seconds.
        crosshairGroup.DOFade(isFadeIn ? 1 : 0, 0.15f);
    }

    public void SetCounterAlpha(float alpha) {
        Color nowC = counterText.color;
        nowC.a = alpha;
        counterText.color = nowC;
    }

    public void SetCounterText(float sec) {
        // Two decimals: for example, 3.456 becomes "3.46" and 2 becomes "2.00".
        counterText.text = string.Format("{0:0.00}", sec);
    }

    public void ResetInGameTutorialUI() {
        // The nav and target coordinate hints share HINT_NAI_DIAL; the two section hints share
        // HINT_TARGET_SECTION.
        navCoordinateTutorial.SetActive(Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.HINT_NAI_DIAL));
        targetCoordinateTutorial.SetActive(Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.HINT_NAI_DIAL));
        navSectionTutorial.SetActive(Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.HINT_TARGET_SECTION));
        targetSectionTutorial.SetActive(Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.HINT_TARGET_SECTION));
    }

    public void EnableHUDHotEffect() {
        // Logs an error and does nothing when no HUDRed component sits on this object.
        HUDRed hudRed = GetComponent<HUDRed>();
        if (null == hudRed) {
            Debug.LogError("EnableHUDHotEffect hudRed null");
            return;
        }
        hudRed.SetHot();
    }
    #endregion

    #region RemindNoTarget

    /// <summary>
    /// Seconds left before the mission hint appears; counted down only while enableRemindNoTarget
    /// is true.
    /// </summary>
    float remindNoTargetTimer;
    bool enableRemindNoTarget = false;
    bool missionTutorialShow = false;

    /// <summary>
    /// Once the timer reaches zero, the hint is shown again on every fixed step until something
    /// clears enableRemindNoTarget. For example, a 10 second remindNoTargetCD at a 0.02
    /// fixedDeltaTime takes 500 steps.
    /// </summary>
    void FixedUpdateRemindNoTarget() {
        if (enableRemindNoTarget) {
            remindNoTargetTimer -= Time.fixedDeltaTime;
            if (remindNoTargetTimer <= 0) {
                ShowMissionTutorial(true);
            }
        }
    }

    void StartRemindNoTarget() {
        enableRemindNoTarget = true;
        // Each call restarts the full countdown from remindNoTargetCD.
        remindNoTargetTimer = TSRootBehaviour<GameDataController>.Instance.remindNoTargetCD;
    }

    /// <summary>
    /// With no hint in process, the target is cleared and the reminder restarted. Otherwise the
    /// reminder stops, the hint is hidden and the target shows the current star.
    /// </summary>
    public void ResetHUDTarget() {
        HintV2Manager hintMgr = Singleton<HintV2Manager>.Instance;
        if (!hintMgr.hintV2Info.isProcess) {
            targetCtrl.CleanTargetInfo();
            StartRemindNoTarget();             
        }
        else {
            enableRemindNoTarget = false;
            ShowMissionTutorial(false);
            targetCtrl.SetTargetInfo(hintMgr.hintV2Info.nowStarId);
        }
    }

    /// <summary>
    /// Showing enables exactly one variant, the pad version for joystick control; hiding turns both
    /// off.
    /// </summary>
    public void ShowMissionTutorial(bool isShow) {
        if (isShow) {
            if(Singleton<PlatformControllerManager>.Instance.nowControl == EnumPlatformControl.JOYSTICK) {
                missionTutorial.SetActive(false);
                missionTutorialPad.SetActive(true);
            }
            else {
                missionTutorial.SetActive(true);
                missionTutorialPad.SetActive(false);
            }
        } else {
            missionTutorial.SetActive(false);
            missionTutorialPad.SetActive(false);
        }
    }

    #endregion

    #region Btn Event

    void OnBackBtnClick(GameObject obj) {
        if (!_isInteractable) {
            return;
        }

        _GoBackToRoom();
    }

    void _GoBackToRoom() {
        // Sends a touch-ended event with zero motion so movement stops before leaving the space
        // view.
        _ForceNavMoveControllerTouchEnd();

        TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.BtnBack_Click);
        Singleton<AnalyticManager>.Instance.SendBackRoom();
        TSRootBehaviour<UIRootController>.Instance.ShowOffSpaceDialogueRealTime();
        TSRootBehaviour<GameController>.Instance.BackRoom();
    }

    void _ForceNavMoveControllerTouchEnd() {
        // Goes through UIRootController's HUD reference rather than this instance's navMoveCtrl.
        TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.navMoveCtrl.OnUserKeyboardMove(TouchPhase.Ended, Vector3.zero);
    }

    void OnScanBtnClick() {
        if (!_isInteractable) {
            return;
        }
        _ForceNavMoveControllerTouchEnd();

        TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.BtnScan_Click);
        TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.scanCtrl.EffectScanDown();
        TSRootBehaviour<GameController>.Instance.ScanStar();
    }

    void OnMissionBtnClick(GameObject obj) {
        if (!_isInteractable) {
            return;
        }

        _ForceNavMoveControllerTouchEnd();

        TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.BtnMissionList_Click);
        Singleton<AnalyticManager>.Instance.SendSpaceMission(Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);
        TSRootBehaviour<UIRootController>.Instance.ShowOffSpaceDialogueRealTime();

        // Camera movement stays locked until CheckMission's callback, which first runs any stored
        // tutorialCallback and then unlocks it.
        TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera = false;
        ShowMissionTutorial(false);
        TSRootBehaviour<GameController>.Instance.CheckMission(false, () => {
            if (null != tutorialCallback) {
                tutorialCallback.Invoke();
            }
            TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera = true;
        }, string.Empty);
    }

    void OnRepositionClick() {
        if (!_isInteractable) {
            return;
        }

        _ForceNavMoveControllerTouchEnd();

        TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.BtnReposition_Click);

        TSRootBehaviour<UIRootController>.Instance.ShowOffSpaceDialogueRealTime();
        Singleton<AnalyticManager>.Instance.SendReposition(Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);
        // The previous camera flag is saved and restored on either answer, so cancelling neither
        // leaves the camera locked nor unlocks it when it was already locked.
        bool saveMoveCam = TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera;
        TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera = false;
        repositionTutorial.SetActive(false);
        // Sampled before the dialog opens and passed twice to ShowConfirm with a trailing 0;
        // listeners added later do not change these arguments.
        bool canTrig = null != RepositionBtnClick;
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirm("UINotification_ConfirmContent", ConstValue.SYSTEM_AVATAR_IMG, ConstValue.SYSTEM_AVATAR_NAME_LOCKEY, isYes => {
            TSRootBehaviour<GameController>.Instance.spaceCtrl.canMoveCamera = saveMoveCam;
            if (isYes) {
                Singleton<AnalyticManager>.Instance.SendRepositionYes();
                // Repositioning happens while the screen is black: the game controller first, then
                // this class's event, then the fade back in.
                TSRootBehaviour<UIRootController>.Instance.FadeToBlack(true, 0.5f, () => {
                    TSRootBehaviour<GameController>.Instance.RepositionBtnClick();

                    if (null != RepositionBtnClick) {
                        RepositionBtnClick();
                    }

                    TSRootBehaviour<UIRootController>.Instance.FadeToBlack(false, 0.5f, null, true);
                }, true);

            }
        }, canTrig, canTrig, 0);
    }

    void OnFilterToggle(bool isOn) {
        if (!_isInteractable) {
            return;
        }
        // The blackout sound replaces BtnReadarToggle_Click once ENABLE_BLACKOUT progress is
        // reached.
        TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.ENABLE_BLACKOUT) ? AudioSpaceHUD.AudioCallType.AR_BlackOutOn_Mask : AudioSpaceHUD.AudioCallType.BtnReadarToggle_Click);

        // enableFilter and the tile and coordinate updates wait for EffectFilter's completion
        // callback.
        TSRootBehaviour<CameraGroupController>.Instance.EffectFilter(isOn, () => {
            TSRootBehaviour<GameController>.Instance.enableFilter = isOn;
            TSRootBehaviour<GameController>.Instance.spaceCtrl.UpdateAllTiles();
            TSRootBehaviour<GameController>.Instance.spaceCtrl.ForceUpdateCoordinateHUD();
        });

        // Runs right away, before that effect completes, so a filter tutorial advances on the
        // toggle itself.
        if(null != tutorialCallback) {
            tutorialCallback.Invoke();
        }
    }

    #endregion
}
