/*
 * Runs a three-stage hint that points the player toward the star of the current main mission.
 * Progress is kept in a HintV2Info record, saved and loaded under one key. AddNewHintV2 starts a
 * hint, and ResetTargetStarBaseData then resolves the target star, its tile and its coordinate.
 * After that, OnUpdate and OnFixedUpdate, called from outside every frame, count the timers down
 * and move STATE_1 to STATE_2 to STATE_3. The manager draws nothing itself: it only raises its
 * Action events (arrow, lock markers, filter, guide button) for subscribers, and CompleteHintV2
 * ends the hint.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Attributes;
using SolvoVik.Utilities.Save;

public class HintV2Manager : Singleton<HintV2Manager>
{
    /// <summary>
    /// The same key is used for LoadFile and SaveFile, so changing it makes earlier saved progress
    /// unreachable.
    /// </summary>
    const string hintV2Key = "HINTV2";

    [SerializeField]
    HintV2Info _HintV2Info;
    /// <summary>
    /// Loads lazily on first access and falls back to a new record when nothing is saved, so
    /// callers always get a non-null record.
    /// </summary>
    public HintV2Info hintV2Info
    {
        get
        {
            if(_HintV2Info == null)
            {
                _HintV2Info = Singleton<SaveHelper>.Instance.LoadFile<HintV2Info>(hintV2Key);
                if(_HintV2Info == null)
                {
                    _HintV2Info = new HintV2Info();
                }
            }
            return _HintV2Info;
        }
    }
    /// <summary>
    /// Resolved from hintV2Info.nowStarId by ResetTargetStarBaseData; its starBase is null while
    /// the star object is not instantiated.
    /// </summary>
    public StarBaseData targetStarBaseData;
    /// <summary>
    /// Supplies the star's current world position while starBase is null; IsStarInScreen needs it
    /// as well.
    /// </summary>
    SpaceTileBase targetTile;
    /// <summary>
    /// Read by CheckDistanceBySection to pick the dialogue variant.
    /// </summary>
    CoordinateInfo targetCoordinateInfo;
    /// <summary>
    /// Only ResetTargetStarBaseData fills this, clearing it first and adding just the target, so it
    /// holds zero or one entry.
    /// </summary>
    List<StarBaseData> showLockStarBaseDatas = new List<StarBaseData>();

    /// <summary>
    /// Every event below is raised behind a null check, so an event with no subscriber is skipped.
    /// </summary>
    public Action<bool> onShowDirect;
    public Action<Vector3> onDirectStar;
    public Action<EnumHintV2State> onSetTriggerDirect;
    public Action<List<StarBaseData>> onSetLockStarsPos;
    public Action<bool, List<StarBaseData>> onShowLock;
    public Action<bool, bool> onShowHintFilter;
    public Action<bool, EnumHintV2State> onShowGuideBtn;
    public Action<float> onGuideBtnCooldown;
    public Action<StarBaseData> onResetTarget;

    /// <summary>
    /// Counts down in FixedUpdate. ActiveHintV2 sets it to guideBtnCooldown, and ResetGenral zeroes
    /// it, which makes the button read as ready at once.
    /// </summary>
    [ReadOnly]
    float guideCDTimer;

    /// <summary>
    /// Gates ShowDirect; ResetDirect keeps it false in STATE_1.
    /// </summary>
    [SerializeField]
    bool enableDirect = false;
    /// <summary>
    /// Gates ShowLock; ResetLock keeps it false in STATE_1.
    /// </summary>
    [SerializeField]
    bool enableLock = false;
    /// <summary>
    /// While false, CheckMamual blocks the automatic hints on the manual difficulties; ActiveHintV2
    /// sets it true only in STATE_3.
    /// </summary>
    [SerializeField]
    bool enableFinalState = false;
    /// <summary>
    /// Set by ResetGenral and consumed by CheckFirstAudio, so the guide sound plays at most once
    /// per reset.
    /// </summary>
    bool firstAudioActive;

    /// <summary>
    /// Can leave the field null when nothing is saved; the hintV2Info getter then creates the
    /// record.
    /// </summary>
    void Awake()
    {
        _HintV2Info = Singleton<SaveHelper>.Instance.LoadFile<HintV2Info>(hintV2Key);
    }

    /// <summary>
    /// Reports cooldown progress from 0 to 1. Example: with guideBtnCooldown 10 and 4 seconds left,
    /// 1 - 4/10 = 0.6. The timer keeps falling below zero, and from then on 1 is reported on every
    /// step.
    /// </summary>
    void FixedUpdate()
    {
        guideCDTimer -= Time.fixedDeltaTime;
        if (guideCDTimer > 0)
        {
            float _per = 1 - (guideCDTimer / TSRootBehaviour<GameDataController>.Instance.guideBtnCooldown);
            if (onGuideBtnCooldown != null)
                onGuideBtnCooldown(_per);
        }
        else
        {
            if (onGuideBtnCooldown != null)
                onGuideBtnCooldown(1);
        }
    }

    public void InitHintV2Info()
    {
        _HintV2Info = new HintV2Info();
        SaveHintV2Info();
    }

    /// <summary>
    /// Goes through the getter, so a missing record is loaded or created before it is saved.
    /// </summary>
    public void SaveHintV2Info()
    {
        Singleton<SaveHelper>.Instance.SaveFile(hintV2Info, hintV2Key);
    }

    /// <summary>
    /// On pause, saves and schedules a local notification; on resume, cancels it and catches up on
    /// time spent away.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            SaveHintV2Info();
            //送出通知
            if (hintV2Info.isProcess && Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode != EnumDifficultyMode.VERY_EASY)
            {
                // startTicks holds DateTime ticks, so the difference converts straight into
                // elapsed wall-clock time.
                var ts = new TimeSpan(System.DateTime.Now.Ticks - hintV2Info.startTicks);
                // Example: with foundStarIntervalSec 600 and 150 seconds elapsed, the notification
                // is set 450 seconds ahead. A negative value means the time has already passed,
                // and no notification is set.
                double leftTime = TSRootBehaviour<GameDataController>.Instance.foundStarIntervalSec - ts.TotalSeconds;
                if (leftTime >= 0)
                {
                    Debug.Log("leftTime:" + leftTime);
                    TSRootBehaviour<MainController>.Instance.notificationCtrl.SetGuideNotification(leftTime);
                }
                return;
            }

        }
        else
        {
            //取消通知
            TSRootBehaviour<MainController>.Instance.notificationCtrl.CleanGuideNotification();
            //檢查不發通知時間
            var ts = new TimeSpan(System.DateTime.Now.Ticks - hintV2Info.startTicks);
            // If the full interval passed while the game was in the background, the stage jumps
            // straight to STATE_3, the same as if the timer had run out.
            if (hintV2Info.isProcess && hintV2Info.nowState != EnumHintV2State.STATE_3 && ts.TotalSeconds >= TSRootBehaviour<GameDataController>.Instance.foundStarIntervalSec)
            {
                Singleton<AnalyticManager>.Instance.SendHintV2NotificationState3(hintV2Info.nowStarId);
                JumpToFinalState();
                return;
            }
        }
    }

    /// <summary>
    /// hintv2更新
    /// </summary>
    public void OnUpdate()
    {
        // Lock markers need an instantiated star object, so nothing happens while starBase is
        // null.
        if (hintV2Info.isProcess && targetStarBaseData != null && targetStarBaseData.starBase != null)
        {
            if (onSetLockStarsPos != null)
                onSetLockStarsPos(showLockStarBaseDatas);
            // On the manual difficulties the lock timer is frozen until the player unlocks the
            // final state.
            if (CheckMamual())
                return;
            hintV2Info.lockTimer -= Time.deltaTime;
            // In STATE_1 no new interval is drawn, so ShowLock(true) is called every frame. It
            // only reaches subscribers when enableLock is set, and ResetLock keeps that false in
            // STATE_1.
            if (hintV2Info.lockTimer <= 0)
            {
                switch (hintV2Info.nowState)
                {
                    case EnumHintV2State.STATE_2:
                        // Random.Range with floats returns a value between min and max inclusive,
                        // so the lock markers reappear at irregular intervals.
                        hintV2Info.lockTimer = UnityEngine.Random.Range(TSRootBehaviour<GameDataController>.Instance.lockState2MinTime, TSRootBehaviour<GameDataController>.Instance.lockState2MaxTime);
                        break;
                    case EnumHintV2State.STATE_3:
                        hintV2Info.lockTimer = UnityEngine.Random.Range(TSRootBehaviour<GameDataController>.Instance.lockState3MinTime, TSRootBehaviour<GameDataController>.Instance.lockState3MaxTime);
                        break;
                }
                ShowLock(true);
            }
        }
    }

    /// <summary>
    /// 資訊更新
    /// </summary>
    public void OnFixedUpdate()
    {
        // Stage timing and arrow logic run only while a hint is in progress.
        if (hintV2Info.isProcess)
        {
            //Next state
            if (hintV2Info.hasNextState)
            {
                hintV2Info.nextStateTimer -= Time.fixedDeltaTime;
                if (hintV2Info.nextStateTimer <= 0)
                {
                    // NextHintV2State returns early while a space dialogue is showing. The timer
                    // stays at or below zero, so the call is retried on the next step.
                    NextHintV2State();
                }
            }

            //state process
            if (targetStarBaseData != null)
            {
                // On screen, the arrow is hidden and only the outline or filter is used; off
                // screen, the arrow points at the star.
                if (IsStarInScreen())
                {
                    //只顯示星球外框
                    ShowDirect(false);

                    //判斷是否啟動state3
                    if (CheckMamual())
                        return;

                    //判斷是否為黑洞
                    if(targetStarBaseData.starBase == null && hintV2Info.nowState != EnumHintV2State.STATE_1)
                    {
                        // Arguments are (show, second flag); only ActiveHintV2 passes true for the
                        // second flag.
                        if (onShowHintFilter != null)
                            onShowHintFilter(true, false);
                    }
                    else
                    {
                        if (onShowHintFilter != null)
                            onShowHintFilter(false, false);
                    }
                }
                else
                {
                    //設定方向
                    if(targetStarBaseData.starBase != null)
                    {
                        if (onDirectStar != null)
                            onDirectStar(targetStarBaseData.starBase.transform.position);
                    }
                    else if(targetTile != null)
                    {
                        // A star with no instantiated object is located through its tile.
                        if (onDirectStar != null)
                            onDirectStar(targetTile.GetStarBaseDataNowWorldPos(targetStarBaseData));
                    }

                    //判斷是否啟動state3
                    if (CheckMamual())
                        return;
                    ShowDirect(true);
                    
                    //是否開啟Hint篩選器
                    if (onShowHintFilter != null)
                        onShowHintFilter(false, false);
                    //trigger/shodDirect/showLock
                    switch (hintV2Info.nowState)
                    {
                        case EnumHintV2State.STATE_2:
                            // In STATE_2 the arrow animation fires again after a random
                            // directMinTime..directMaxTime interval. A zeroed timer fires on the
                            // next step.
                            hintV2Info.directTimer -= Time.fixedDeltaTime;
                            if(hintV2Info.directTimer <= 0)
                            {
                                hintV2Info.directTimer = UnityEngine.Random.Range(TSRootBehaviour<GameDataController>.Instance.directMinTime, TSRootBehaviour<GameDataController>.Instance.directMaxTime);
                                if (onSetTriggerDirect != null)
                                    onSetTriggerDirect(hintV2Info.nowState);
                            }
                            break;
                        case EnumHintV2State.STATE_3:
                            // In STATE_3 the trigger is raised on every fixed step.
                            if (onSetTriggerDirect != null)
                                onSetTriggerDirect(hintV2Info.nowState);
                            break;
                    }
                }              
            }
        }
    }
    /// <summary>
    /// 檢察是否玩家手動啟動state3
    /// </summary>
    /// <returns></returns>
    bool CheckMamual()
    {
        // True means "hold the automatic hints back": on EASY, HARD, PC_2 and PC_3 the hints wait
        // until the player presses the guide button in STATE_3. Other modes, or an unlocked final
        // state, return false.
        if (!enableFinalState)
        {
            if (Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode == EnumDifficultyMode.EASY
                || Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode == EnumDifficultyMode.HARD
                || Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode == EnumDifficultyMode.PC_2
                || Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode == EnumDifficultyMode.PC_3)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Player啟動Hintv2
    /// </summary>
    public void ActiveHintV2()
    {
        // The work runs in the dialogue callback. If a space dialogue is already open,
        // ShowHintV2Dialog calls it at once without showing a new one.
        ShowHintV2Dialog(true, () =>
        {
            switch (hintV2Info.nowState)
            {
                // Any state other than STATE_3 clears enableFinalState; STATE_3 sets it, which
                // lifts the block in CheckMamual.
                default:
                    {
                        if (hintV2Info.isProcess)
                        {
                            Singleton<AnalyticManager>.Instance.SendHintV2HudState2(hintV2Info.nowStarId);
                        }
                        ResetGenral(false);
                        break;
                    }
                case EnumHintV2State.STATE_3:
                    {
                        if (hintV2Info.isProcess)
                        {
                            Singleton<AnalyticManager>.Instance.SendHintV2HudState3(hintV2Info.nowStarId);
                        }
                        ResetGenral(true);
                        break;
                    }
            }
            // Starts the button cooldown after ResetGenral has zeroed it.
            guideCDTimer = TSRootBehaviour<GameDataController>.Instance.guideBtnCooldown;
            // In STATE_2 the press shows one hint at once: the filter if the star is on screen but
            // not instantiated, the lock markers if it is on screen and instantiated, otherwise
            // the arrow and its trigger.
            if (hintV2Info.isProcess && targetStarBaseData != null && hintV2Info.nowState == EnumHintV2State.STATE_2)
            {
                if (IsStarInScreen())
                {
                    if(targetStarBaseData.starBase == null)
                    {
                        if (onShowHintFilter != null)
                            onShowHintFilter(true, true);
                    }
                    else
                    {
                        ShowLock(true);
                    }
                }
                else
                {
                    ShowDirect(true);
                    //normal show dialog
                    if (onSetTriggerDirect != null)
                        onSetTriggerDirect(hintV2Info.nowState);
                }
            }
        });
    }

    /// <summary>
    /// 重置目標星球資訊
    /// </summary>
    public void ResetTargetStarBaseData()
    {
        // Clears every target field first, so a failed lookup below leaves the later fields null
        // and not stale.
        targetStarBaseData = null;
        showLockStarBaseDatas.Clear();
        targetTile = null;
        targetCoordinateInfo = null;
        if (Singleton<HintV2Manager>.Instance.hintV2Info.nowStarId.Equals(string.Empty))
            return;
        // Resolves the target in order (star, tile, coordinate), and each step needs the one
        // before it. onResetTarget is raised only when all three are found.
        targetStarBaseData = TSRootBehaviour<GameController>.Instance.spaceCtrl.GetStarBaseData(hintV2Info.nowStarId);
        if (targetStarBaseData == null)
        {
            Debug.LogError("HintV2Manager ResetStarBaseData targetStarBaseData null: " + hintV2Info.nowStarId);
            return;
        }
        showLockStarBaseDatas.Add(targetStarBaseData);
        targetTile = TSRootBehaviour<GameController>.Instance.spaceCtrl.GetSpaceTileBase(targetStarBaseData);
        if (targetTile == null)
        {
            Debug.LogError("HintV2Manager ResetStarBaseData targetTile null");
            return;
        }
        targetCoordinateInfo = TSRootBehaviour<GameController>.Instance.spaceCtrl.GetCoordinateInfoForMissionHint(targetStarBaseData.worldPos);
        if (targetCoordinateInfo == null)
        {
            Debug.LogError("HintV2Manager ResetStarBaseData targetCoordinateInfo null");
            return;
        }
        if (onResetTarget != null)
            onResetTarget(targetStarBaseData);
    }

    /// <summary>
    /// 重置基本資料
    /// </summary>
    /// <param name="enableFinal"></param>
    void ResetGenral(bool enableFinal = false)
    {
        // Zeroed timers make the first lock and the first STATE_2 arrow trigger fire on the next
        // update and not after a wait.
        hintV2Info.directTimer = 0.0f;
        hintV2Info.lockTimer = 0.0f;
        guideCDTimer = 0.0f;
        enableFinalState = enableFinal;
        firstAudioActive = true;

        // These three read nowState, so the state must already be set before ResetGenral is
        // called.
        ResetDirect();
        ResetLock();
        ResetGuideBtn();
    }

    public void ResetDirect(bool isEnable = true)
    {
        // STATE_1 always disables the arrow, whatever the argument.
        if (hintV2Info.nowState == EnumHintV2State.STATE_1)
            enableDirect = false;
        else
            enableDirect = isEnable;
    }

    public void ResetLock(bool isEnable = true)
    {
        // STATE_1 always disables the lock markers, whatever the argument.
        if (hintV2Info.nowState == EnumHintV2State.STATE_1)
            enableLock = false;
        else
            enableLock = isEnable;
    }

    public void ResetGuideBtn()
    {
        // The button is hidden when no hint runs, when the final state is unlocked, or on
        // VERY_EASY. Otherwise it is shown in STATE_2 and STATE_3 and hidden in STATE_1.
        if (!hintV2Info.isProcess)
        {
            if (onShowGuideBtn != null)
                onShowGuideBtn(false, hintV2Info.nowState);
            return;
        }
        ///優化按探測器按完Debug按鈕相關邏輯
        if (enableFinalState || Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode == EnumDifficultyMode.VERY_EASY)
        {
            if (onShowGuideBtn != null)
                onShowGuideBtn(false, hintV2Info.nowState);
        }
        else
        {
            switch (hintV2Info.nowState)
            {
                case EnumHintV2State.STATE_1:
                    if (onShowGuideBtn != null)
                        onShowGuideBtn(false, hintV2Info.nowState);
                    break;
                case EnumHintV2State.STATE_2:
                    if (onShowGuideBtn != null)
                        onShowGuideBtn(true, hintV2Info.nowState);
                    break;
                case EnumHintV2State.STATE_3:
                    if (onShowGuideBtn != null)
                        onShowGuideBtn(true, hintV2Info.nowState);
                    break;
            }
        }
    }

    /// <summary>
    /// 回到太空時物化舊査明星球
    /// </summary>
    public void ShowHintV2UI()
    {
        // Called when returning to space. In STATE_2 and STATE_3 it only re-enables the flags and
        // leaves the actual showing to OnUpdate and OnFixedUpdate.
        ResetGuideBtn();

        if (!hintV2Info.isProcess)
        {
            ShowDirect(false);
            ShowLock(false);
            return;
        }

        switch (hintV2Info.nowState)
        {
            case EnumHintV2State.STATE_1:
                ShowDirect(false);
                ShowLock(false);
                break;
            case EnumHintV2State.STATE_2:
                enableDirect = true;
                enableLock = true;
                break;
            case EnumHintV2State.STATE_3:
                enableDirect = true;
                enableLock = true;
                break;
        }
    }

    /// <summary>
    /// 取得嚮導狀態固定間隔時間
    /// </summary>
    /// <param name="state"></param>
    /// <returns></returns>
    public float GetHintV2SettingTime(EnumHintV2State state)
    {
        // Returns the item of the first hintV2Setting entry whose type equals the state, or 20
        // when there is no match.
        for (int i = 0; i < TSRootBehaviour<GameDataController>.Instance.hintV2Setting.Length; i++)
        {
            if (TSRootBehaviour<GameDataController>.Instance.hintV2Setting[i].type.Equals(state))
                return TSRootBehaviour<GameDataController>.Instance.hintV2Setting[i].item;
        }
        return 20;
    }

    /// <summary>
    /// 增加新的hintv2紀錄
    /// </summary>
    public bool AddNewHintV2(string newStarId, string newMissionGroup)
    {
        // Returns false for the star already held, so FindNewStarId moves on to the next mission.
        if (hintV2Info.nowStarId.Equals(newStarId))
        {
            Debug.Log("HintV2Manager AddNewHintV2 is same StarId: " + newStarId);
            return false;    
        }

        hintV2Info.hasNextState = true;
        hintV2Info.isProcess = true;
        hintV2Info.nowStarId = newStarId;
        hintV2Info.nowState = EnumHintV2State.STATE_1;
        // Once HINT_SECTION progress is reached, the first wait uses the STATE_FOR_LAUNCH setting
        // and not the STATE_1 one.
        if (Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.HINT_SECTION))
        {
            hintV2Info.nextStateTimer = GetHintV2SettingTime(EnumHintV2State.STATE_FOR_LAUNCH);
        }
        else
        {
            hintV2Info.nextStateTimer = GetHintV2SettingTime(EnumHintV2State.STATE_1);
        }
        // The time the hint started, read by OnApplicationPause to measure time spent away.
        hintV2Info.startTicks = System.DateTime.Now.Ticks;
        SaveHintV2Info();

        // The target must be resolved and nowState set to STATE_1 before ResetGenral recomputes
        // the flags and the button.
        ResetTargetStarBaseData();
        ResetGenral();

        if (onShowHintFilter != null)
            onShowHintFilter(false, false);
        return true;
    }

    /// <summary>
    /// 尋找新的HintV2Starid
    /// </summary>
    /// <param name="missionInfos"></param>
    public void FindNewStarId(List<MissionInfo> missionInfos)
    {
        // Scans in list order and stops at the first unfinished, non-Sub mission that AddNewHintV2
        // accepts. Missions with no data are logged and skipped.
        for (int i = 0; i < missionInfos.Count; i++)
        {
            if (!missionInfos[i].isDone)
            {
                var _MissionData = Singleton<GoogleDataLinker>.Instance.missionDataView.GetMissionData(missionInfos[i].missionId);
                if (_MissionData == null)
                {
                    Debug.LogError("HintV2Manager FindNewStarId missionData null: " + missionInfos[i].starId);
                    continue;
                }
                //不做副任務HINT
                if (_MissionData.group == EnumStarGroup.Sub)
                    continue;

                if (AddNewHintV2(missionInfos[i].starId, _MissionData.missionGroup))
                {
                    Debug.Log("HintV2Manager FindNewStarId NewStarId: " + missionInfos[i].starId);
                    SaveHintV2Info();
                    return;
                }
            }
        }
        Debug.Log("HintV2Manager FindNewStarId no NewStarId");
    }

    /// <summary>
    /// hintv2完成的星球
    /// </summary>
    /// <param name="doneStarId"></param>
    public bool CompleteHintV2(string doneStarId)
    {
        //not Hintv2 mission
        if (!hintV2Info.nowStarId.Equals(doneStarId))
            return false;
        // STATE_1 completions send no analytics event.
        switch (hintV2Info.nowState)
        {
            case EnumHintV2State.STATE_2:
                Singleton<AnalyticManager>.Instance.SendHintV2CompleteInState2(hintV2Info.nowStarId);
                break;
            case EnumHintV2State.STATE_3:
                Singleton<AnalyticManager>.Instance.SendHintV2CompleteInState3(hintV2Info.nowStarId);
                break;
        }
        // nowStarId is kept, so a later AddNewHintV2 for the same star still returns false until
        // ResetHintV2ByOptionChange clears it.
        hintV2Info.isProcess = false;
        Debug.Log("HintV2Manager CompleteHintV2 Done: " + doneStarId);
        SaveHintV2Info();
        return true;
    }

    /// <summary>
    /// hint下個狀態
    /// </summary>
    public void NextHintV2State()
    {
        // Deferred while a space dialogue is open; the timer loop in OnFixedUpdate retries the
        // call.
        if (TSRootBehaviour<UIRootController>.Instance.CheckSpaceDialogueShow())
            return;

        if(Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.HINT_SECTION))
        {
            TSRootBehaviour<GameController>.Instance.spaceCtrl.ResetHintSection(true);
        }

        switch (hintV2Info.nowState)
        {
            case EnumHintV2State.STATE_1:
                hintV2Info.nowState = EnumHintV2State.STATE_2;
                // On VERY_EASY the hint stops at STATE_2 and never advances on its own.
                if (Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode == EnumDifficultyMode.VERY_EASY)
                    hintV2Info.hasNextState = false;
                else
                    hintV2Info.hasNextState = true;
                hintV2Info.nextStateTimer = GetHintV2SettingTime(hintV2Info.nowState);
                //send event log
                Singleton<AnalyticManager>.Instance.SendHintV2State2(hintV2Info.nowStarId);
                //show story if need
                if (CheckMamual())
                {
                    ResetGenral();
                }
                else
                {
                    ShowHintV2Dialog(true, () =>
                    {
                        ResetGenral();
                    });
                }
                break;
            case EnumHintV2State.STATE_2:
                //send event log
                Singleton<AnalyticManager>.Instance.SendHintV2State3(hintV2Info.nowStarId);
                // Only STATE_1 and STATE_2 advance here; STATE_3 has hasNextState false and
                // changes nothing.
                JumpToFinalState();
                break;
        }
    }

    /// <summary>
    /// 跳到最終階段
    /// </summary>
    [ContextMenu("JumpToFinalState")]
    public void JumpToFinalState()
    {
        // Also callable from the inspector context menu. Sets the state before ResetGenral so that
        // the flags and the button follow STATE_3.
        Debug.Log("JumpToFinalState");
        hintV2Info.nowState = EnumHintV2State.STATE_3;
        hintV2Info.hasNextState = false;
        enableFinalState = false;
        ResetGenral();
    }

    /// <summary>
    /// 無區域目標星球是否近到不用提示
    /// </summary>
    /// <returns></returns>
    bool IsNoSectionTargetClose()
    {
        // Compares the squared distance of the star object from the world origin with
        // sqrHintV2CloseDis, which avoids a square root. Example: a threshold of 25 means a radius
        // of 5.
        if(targetStarBaseData != null && targetStarBaseData.starBase != null && Vector3.SqrMagnitude(targetStarBaseData.starBase.transform.position) <= TSRootBehaviour<GameDataController>.Instance.sqrHintV2CloseDis)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 目標在螢幕內
    /// </summary>
    /// <returns></returns>
    bool IsStarInScreen()
    {
        // Axis-aligned box test on x and y only; z is ignored. A missing tile or star counts as
        // off screen.
        if(targetStarBaseData != null && targetTile != null)
        {
            Vector3 starPos = targetTile.GetStarBaseDataNowWorldPos(targetStarBaseData);
            if (Mathf.Abs(starPos.x) <= TSRootBehaviour<GameDataController>.Instance.screenUniteX 
                && Mathf.Abs(starPos.y) <= TSRootBehaviour<GameDataController>.Instance.screenUniteY)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 顯示hintV2劇情用
    /// </summary>
    /// <param name="isShow"></param>
    /// <param name="callback"></param>
    void ShowHintV2Dialog(bool isShow, Action callback)
    {
        var id = string.Empty;
        bool isHeroineActive = false;
        // Chooses the suffix appended to the dialogue id below.
        if (Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.HEROINE_SHOW))
            isHeroineActive = true;

        if (isShow)
        {
            if (!TSRootBehaviour<UIRootController>.Instance.CheckSpaceDialogueShow())
            {
                // The id is built from the distance category and the state. Example: SECTION_CLOSE
                // in STATE_2 gives "GuideP2InSection" plus the suffix. In STATE_1, or with ERROR,
                // only the suffix remains.
                switch (CheckDistanceBySection())
                {
                    case EnumCheckDistanceBySection.NOSECTION_CLOSE:
                        switch (hintV2Info.nowState)
                        {
                            case EnumHintV2State.STATE_2:
                                id = "GuideP2InUnknownSection";
                                break;
                            case EnumHintV2State.STATE_3:
                                id = "GuideP3InUnknownSection";
                                break;
                        }
                        break;
                    case EnumCheckDistanceBySection.SECTION_CLOSE:
                        switch (hintV2Info.nowState)
                        {
                            case EnumHintV2State.STATE_2:
                                id = "GuideP2InSection";
                                break;

                            case EnumHintV2State.STATE_3:
                                id = "GuideP3InSection";
                                break;
                        }
                        break;
                    case EnumCheckDistanceBySection.SECTION_FAR:
                    case EnumCheckDistanceBySection.NOSECTION_FAR:
                        switch (hintV2Info.nowState)
                        {
                            case EnumHintV2State.STATE_2:
                                id = "GuideP2Far";
                                break;
                            case EnumHintV2State.STATE_3:
                                id = "GuideP3Far";
                                break;
                        }
                        break;
                }

                if (isHeroineActive)
                {
                    id += "_Lisa";
                }
                else
                {
                    id += "_Emeth";
                }
                // Shows every story row matching the id for 3.5 in real time, then invokes the
                // callback.
                TSRootBehaviour<UIRootController>.Instance.ShowSpaceDiaglogueRealTime(Singleton<GoogleDataLinker>.Instance.storyReportDataView.GetDatas(id), 3.5f, callback);                
            }
            else
            {
                if (callback != null)
                    callback();
            }
        }
        else
        {
            // The hide path never invokes the callback.
            TSRootBehaviour<UIRootController>.Instance.ShowOffSpaceDialogueRealTime();
        }
    }

    /// <summary>
    /// 取得對話紀錄用的距離類型
    /// </summary>
    /// <returns></returns>
    EnumCheckDistanceBySection CheckDistanceBySection()
    {
        // An empty areaLocKey marks a target outside any section; there, closeness depends on the
        // target's distance from the origin.
        if (targetCoordinateInfo != null)
        {
            //if have no section
            if (targetCoordinateInfo.areaLocKey.Equals(string.Empty))
            {
                if (IsNoSectionTargetClose())
                    return EnumCheckDistanceBySection.NOSECTION_CLOSE;
                else
                    return EnumCheckDistanceBySection.NOSECTION_FAR;
            }
            //if have section
            else
            {
                // Inside a section, "close" means the current space coordinate is in the same area
                // as the target.
                CoordinateInfo _nowCoordinate = TSRootBehaviour<GameController>.Instance.spaceCtrl.coordiateCtrl.GetCoordinateInfoForSpace();
                if (_nowCoordinate != null && targetCoordinateInfo.areaLocKey.Equals(_nowCoordinate.areaLocKey))
                    return EnumCheckDistanceBySection.SECTION_CLOSE;
                else
                    return EnumCheckDistanceBySection.SECTION_FAR;
            }
        }
        // ERROR is returned when the coordinate lookup failed in ResetTargetStarBaseData.
        return EnumCheckDistanceBySection.ERROR;
    }

    void ShowDirect(bool isShow)
    {
        // A hide request or a disabled flag always raises onShowDirect(false); showing also plays
        // the one-time guide sound.
        if (enableDirect && isShow) 
        {
            CheckFirstAudio();
            if (onShowDirect != null)
                onShowDirect(true);
        }
        else
        {
            if (onShowDirect != null)
                onShowDirect(false);
        }
    }

    void ShowLock(bool isShow)
    {
        // Like ShowDirect, but it always passes the current lock list along with the flag.
        if (enableLock && isShow)
        {
            CheckFirstAudio();
            if (onShowLock != null)
                onShowLock(true, showLockStarBaseDatas);
        }
        else
        {
            if (onShowLock != null)
                onShowLock(false, showLockStarBaseDatas);
        }
    }

    void CheckFirstAudio()
    {
        // Cleared before playing, so later calls do nothing until ResetGenral sets it again.
        if (firstAudioActive)
        {
            firstAudioActive = false;
            TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.GuideArror);
        }
    }

    /// <summary>
    /// Clearing nowStarId lets AddNewHintV2 accept any star next, including the previous one. The
    /// guide button is hidden because isProcess is now false.
    /// </summary>
    public void ResetHintV2ByOptionChange()
    {
        hintV2Info.nowStarId = string.Empty;
        hintV2Info.isProcess = false;
        SaveHintV2Info();
        ResetGuideBtn();
    }
}
