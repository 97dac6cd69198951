/*
 * Runs the mission list dialog: on entry it hides its controls for the entry animation and then
 * shows the saved missions of one star group. The missions are shown as pooled zones, one per
 * series, with pooled items inside each zone. Show either opens one mission's detail panel
 * directly, animates newly added missions group by group, or just lists the Main group. ShowDone
 * instead plays a completion effect and fades out. Tabs, the incomplete filter, back and close
 * arrive from buttons and PlatformControllerManager events, and every handler is gated by
 * isPlayerInteractionAllowed and isShowingMissionContent. A chain of tutorial callbacks, each
 * fired once and then nulled, advances a guided sequence. Closing triggers the EXIT animation, and
 * its state exit calls End, which runs the stored close callback.
 */
#define DEF_DISABLE_DEBUGLOG

using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using SolvoVik.Utilities;
using SolvoVik.Utilities.ObjectPools;
using SolvoVik.Utilities.UGUI;
using UnityEngine;
using UnityEngine.UI;

public class UIMissionDialogController : TSBaseBehaviour
{
    /// <summary>
    /// Seconds WaitEntryEffect waits before Show reveals the list; with 0.45 the list appears 0.45
    /// s after Show is called.
    /// </summary>
    public float entryEffectDuration = 0.45f;

    public GameObject closeBtn;
    public UIMissionContentCtrl missionContentCtrl;
    public RectTransform zoneGridTrans;
    public Transform tabGridTrans;
    public Text titleText;
    public GameObject missionTabPrefab;
    public UIMissionMapCtrl mapCtrl;
    public GameObject blockObj;
    public GameObject blockMissionObj;
    public GameObject missionTabObj;
    public GameObject windowListObj;
    /// <summary>
    /// Fetched from windowListObj in Awake, or added there if missing; ResetTab resets it after
    /// every rebuild.
    /// </summary>
    UGUIScrollMouseWheel scrollMouseWheel;

    public GameObject switchBtn;
    public GameObject switchTitleObj;
    public Text switchTitleText;
    public UITextRunLeftAlign titleTextEffect;
    /// <summary>
    /// Its SWITCH bool is true while all missions are listed and false while only incomplete ones
    /// are.
    /// </summary>
    Animator switchAnimator;

    /// <summary>
    /// Awake creates one tab button per entry, in this order; the order drives next/previous tab
    /// navigation and the order in which ShowDone scans groups.
    /// </summary>
    public EnumStarGroup[] setMissionTabs;
    /// <summary>
    /// Only groups listed here keep their new missions in ConvertOldInfoToNewInfo; new missions
    /// from any other group are dropped before EffectNewMission runs.
    /// </summary>
    public EnumStarGroup[] addMissionOrder;
    public ObjectPool zonePool;
    public ObjectPool itemPool;
    public GameObject scrollBarObj;
    public ScrollRect scrollRect;
    public UGUIDynamicScrollbar dynamicScrollBar;
    public GameObject tabNoData;
    public ScrollRectEnsureVisible scrollRectEnsureVisible;

    public GameObject joystickNextTab, joystickLastTab, joystickSwitch;

    [Header("Nintendo Switch")] public GameObject joystickSwitch_Switch, joystickClose_Switch;

    Action closeCallback;
    /// <summary>
    /// True while the detail panel of one mission replaces the list; OnMissionItemClick sets it,
    /// CloseContentClick clears it, and back and tab keys branch on it.
    /// </summary>
    bool isShowingMissionContent;

    /// <summary>
    /// Parallel to setMissionTabs, built once in Awake.
    /// </summary>
    List<UIMissionTabBase> missionTabs = new List<UIMissionTabBase>();
    /// <summary>
    /// Zones currently displayed; ResetTab rebuilds it, and zones that show no item are left out,
    /// so selection restore and row counts only see visible zones.
    /// </summary>
    List<UIMissionZoneBase> missionZones = new List<UIMissionZoneBase>();
    EnumStarGroup nowSelectTab;

    Animator animator;

    [Header("Tutorial")]
    public GameObject missionItemTutorial;
    public GameObject missionDescriptionTutorial;
    public GameObject missionMapTutorial;
    public GameObject missionAcceptBtnTutorial;
    
    /// <summary>
    /// Each non-null callback marks a pending tutorial step; each one fires once and is then set to
    /// null, which advances the tutorial. The steps run in this order: new-item effect end, item
    /// touch, description, map, item close, dialog close.
    /// </summary>
    Action missionTutorialNewItemEffectEndCallback;
    Action missionTutorialNewItemTouchCallback;
    Action missionTutorialItemDescEndCallback;
    Action missionTutorialItemMapEndCallback;
    Action missionTutorialItemCloseCallback;
    Action missionTutorialCloseMissionCallback;
    /// <summary>
    /// Master gate for player input; it stays false during the entry wait, the new-mission effect,
    /// the done effect and for 0.1 s after leaving the detail panel.
    /// </summary>
    bool isPlayerInteractionAllowed;
    /// <summary>
    /// Counted down in FixedUpdate; the description and map tutorial steps ignore clicks until it
    /// reaches zero, and each step sets it back to 1 second.
    /// </summary>
    float tutorialWaitSec;

    /// <summary>
    /// Filter passed to every zone's Init; ResetSwitchBtn sets it.
    /// </summary>
    bool isShowIncomplete;

    void Awake()
    {
        // The close button reacts to both click and submit, so a controller confirm on it also
        // closes the dialog.
        EventTriggerListener.Get(closeBtn).onClick = OnCloseBtnClick;
        EventTriggerListener.Get(missionDescriptionTutorial).onClick = OnItemDescTutorialClick;
        EventTriggerListener.Get(missionMapTutorial).onClick = OnItemMapTutorialClick;
        EventTriggerListener.Get(switchBtn).onClick = OnSwitchBtnClick;
        EventTriggerListener.Get(closeBtn).onSubmit = OnCloseBtnClick;

        // The detail panel reports Yes and No back to this controller and stays hidden until an
        // item is clicked.
        missionContentCtrl.Init(OnContentBtnYesClick, OnContentBtnNoClick);
        missionContentCtrl.ShowOff();

        animator = GetComponent<Animator>();
        switchAnimator = switchBtn.GetComponent<Animator>();

        // Tab buttons are created once here; later rebuilds only change their selected state.
        for (int i = 0; i < setMissionTabs.Length; ++i)
        {
            var tab = setMissionTabs[i];
            var tabIns = TSUtil.InstantiateForUGUI(missionTabPrefab, tabGridTrans).GetComponent<UIMissionTabBase>();
            missionTabs.Add(tabIns);
            tabIns.Init(tab, OnMissionTabClick);
        }

        scrollMouseWheel = windowListObj.GetComponent<UGUIScrollMouseWheel>();
        if (null == scrollMouseWheel)
        {
            scrollMouseWheel = windowListObj.AddComponent<UGUIScrollMouseWheel>();
        }

        // A length mismatch is only logged; execution continues.
        if (addMissionOrder.Length != setMissionTabs.Length)
        {
            Debug.LogError("UIMissionDialogCtrl addMissionOrder.Length != setMissionTabs.Length");
        }
    }

    void OnEnable()
    {
        // The state machine exit hook lets the end of the EXIT animation call End.
        var bh = animator.GetBehaviour<StandardStateMachine>();
        bh.onStateExit = OnAnimatorStateExit;

        // Handlers are attached in OnEnable and removed in OnDisable, so controller input only
        // reaches the dialog while it is active.
        PlatformControllerManager.Instance.onAnyUiNavigationKeyDown += _RestoreUiSelectionIfNone;

        PlatformControllerManager.Instance.RegisterOnBackDown(OnBack);
        PlatformControllerManager.Instance.onMissionDown += OnBack;
        PlatformControllerManager.Instance.onNextTab += OnNextTabKeyDown;
        PlatformControllerManager.Instance.onLastTab += OnLastTab;
        PlatformControllerManager.Instance.onMissionSwitchDown += OnSwitch;
    }

    void OnDisable()
    {
        // Unsubscription is skipped when PlatformControllerManager.applicationIsInstance is false.
        if (PlatformControllerManager.applicationIsInstance)
        {
            PlatformControllerManager.Instance.onMissionSwitchDown -= OnSwitch;
            PlatformControllerManager.Instance.onLastTab -= OnLastTab;
            PlatformControllerManager.Instance.onNextTab -= OnNextTabKeyDown;
            PlatformControllerManager.Instance.onMissionDown -= OnBack;
            PlatformControllerManager.Instance.DeregisterOnBackDown(OnBack);
            PlatformControllerManager.Instance.onAnyUiNavigationKeyDown -= _RestoreUiSelectionIfNone;
        }
    }

    /// <summary>
    /// On any navigation key press, when nothing is selected and the list is interactive, selection
    /// goes back to the first item of the first zone; with no zones or an empty first zone nothing
    /// is selected.
    /// </summary>
    void _RestoreUiSelectionIfNone()
    {
        if (null == PlatformControllerManager.Instance.eventSystem.currentSelectedGameObject &&
            isPlayerInteractionAllowed &&
            !isShowingMissionContent)
        {
            if (missionZones.Count == 0) return;
            var firstZone = missionZones[0];
            if (firstZone.items.Count == 0) return;
            var firstItem = firstZone.items[0];
            PlatformControllerManager.Instance.SetSelectObject(firstItem.gameObject);
        }
    }

    /// <summary>
    /// While the tutorial's close-mission step is pending, back does nothing. In list mode it
    /// closes the dialog only when input is allowed and the close button is visible. In detail mode
    /// it leaves the detail panel without checking isPlayerInteractionAllowed.
    /// </summary>
    void OnBack(bool isDown)
    {
        if (null != missionTutorialCloseMissionCallback) return;

        if (!isShowingMissionContent)
        {
            if (isPlayerInteractionAllowed && closeBtn.activeInHierarchy)
            {
                CloseBtnClick();
            }
        }
        else
        {
            CloseContentClick();
        }
    }

    /// <summary>
    /// Registered on submit while the tutorial runs. Submit advances only the description and map
    /// steps, and only after the new-item effect and item touch callbacks have both been consumed;
    /// the other steps need their own buttons.
    /// </summary>
    void OnTutorialNext(bool isDown)
    {
        if (missionTutorialNewItemEffectEndCallback != null)
        {
            return;
        }

        if (missionTutorialNewItemTouchCallback != null)
        {
            return;
        }

        if (missionTutorialItemDescEndCallback != null)
        {
            OnItemDescTutorialClick(missionDescriptionTutorial);
        }
        else if (missionTutorialItemMapEndCallback != null)
        {
            OnItemMapTutorialClick(missionMapTutorial);
        }
        else if (missionTutorialItemCloseCallback != null)
        {
            return;
        }
        else if (missionTutorialCloseMissionCallback != null)
        {
            return;
        }
    }

    /// <summary>
    /// Tab switching is refused while the detail panel is open, while input is blocked, or while
    /// the tutorial close step is pending.
    /// </summary>
    void OnNextTabKeyDown(bool isDown)
    {
        if (isShowingMissionContent ||
            !isPlayerInteractionAllowed ||
            null != missionTutorialCloseMissionCallback)
        {
            return;
        }

        var selectedTabIdx = _GetCurrentSelectedTabIndex();
        var newSelectedTabIdx = TSUtil.GetNextIndexWrap(selectedTabIdx, missionTabs.Count);
        // When the index helper returns the current index, the tab is not rebuilt.
        if (newSelectedTabIdx != selectedTabIdx)
        {
            ResetTab(missionTabs[newSelectedTabIdx].tab);
        }
    }

    void OnLastTab(bool isDown)
    {
        if (isShowingMissionContent ||
            !isPlayerInteractionAllowed ||
            null != missionTutorialCloseMissionCallback)
        {
            return;
        }

        var selectedTabIdx = _GetCurrentSelectedTabIndex();
        var newSelectedTabIdx = TSUtil.GetPreviousIndexWrap(selectedTabIdx, missionTabs.Count);
        if (newSelectedTabIdx != selectedTabIdx)
        {
            ResetTab(missionTabs[newSelectedTabIdx].tab);
        }
    }

    /// <summary>
    /// Returns the position of nowSelectTab in missionTabs, or -1 when no tab button has that
    /// group.
    /// </summary>
    int _GetCurrentSelectedTabIndex()
    {
        var idx = -1;
        for (var i = 0; i < missionTabs.Count; i++)
        {
            if (nowSelectTab == missionTabs[i].tab)
            {
                idx = i;
                break;
            }
        }

        return idx;
    }

    void OnSwitch(bool isDown)
    {
        if (!isPlayerInteractionAllowed ||
            null != missionTutorialCloseMissionCallback)
        {
            return;
        }

        OnSwitchBtnClick(switchBtn);
    }

    /// <summary>
    /// Counts tutorialWaitSec down by fixed steps; after it is set to 1 with a 0.02 s fixed step,
    /// 50 steps pass before tutorial clicks work again.
    /// </summary>
    void FixedUpdate()
    {
        if (tutorialWaitSec > 0)
        {
            tutorialWaitSec -= Time.fixedDeltaTime;
        }

        // The Android back button is polled each fixed step and routed through the same OnBack
        // rules as the controller back key.
        if (PlatformControllerManager.Instance.AndroidBackBtnDown())
        {
            OnBack(true);
        }
    }

    /// <summary>
    /// Entry point. A non-empty targetStarId whose saved mission and mission data are both found
    /// opens that mission's detail panel on its own group's tab. Otherwise any new missions get the
    /// animated reveal, and with none the Main tab is listed plainly. All of this runs only after
    /// the entry wait.
    /// </summary>
    public void Show(List<MissionInfo>[] newMissions, Action callback, string targetStarId = "")
    {
        // Input stays blocked until the branch chosen below re-enables it.
        isPlayerInteractionAllowed = false;

        nowSelectTab = EnumStarGroup.Main;
        bool gotoShowContent = false;
        MissionInfo missionInfo = null;
        MissionData missionData = null;
        if (!targetStarId.Equals(string.Empty))
        {
            missionInfo = SaveInfoManager.Instance.GetMissionInfo(targetStarId);
            if (null != missionInfo)
            {
                missionData = GoogleDataLinker.Instance.missionDataView.GetMissionData(missionInfo.missionId);
            }
            if (null != missionData && null != missionInfo)
            {
                gotoShowContent = true;
                // The tab follows the target mission's group, so closing its detail panel returns
                // to that group's list.
                nowSelectTab = missionData.group;
            }
        }

        ResetTitleText(nowSelectTab);
        SetJoystickHintsShow(false);
        
        // The callback runs entryEffectDuration seconds later, after WaitEntryEffect has hidden
        // the controls for the animation.
        WaitEntryEffect(() =>
        {
            windowListObj.SetActive(true);
            zoneGridTrans.gameObject.SetActive(true);
            missionContentCtrl.ShowOff();
            closeBtn.SetActive(true);
            blockObj.SetActive(false);
            blockMissionObj.SetActive(false);
            missionItemTutorial.SetActive(false);
            missionAcceptBtnTutorial.SetActive(false);

            switchBtn.SetActive(true);
            ResetSwitchBtn(false);

            closeCallback = callback;
            switchTitleObj.SetActive(true);

            SetJoystickHintsShow(true);

            if (gotoShowContent)
            {
                // Input must be allowed first, because OnMissionItemClick returns early while it
                // is blocked.
                isPlayerInteractionAllowed = true;
                OnMissionItemClick(missionData, missionInfo);
                closeCallback = callback;
            }
            else
            {
                // Sums missions over all arrays; for example lists of 2 and 0 missions give 2,
                // which selects the effect path.
                var newMissingMissionCnt = 0;
                for (var i = 0; i < newMissions.Length; ++i)
                {
                    newMissingMissionCnt += newMissions[i].Count;
                }
                if (newMissingMissionCnt != 0)
                {
                    if (null != titleTextEffect.tweener)
                    {
                        titleTextEffect.tweener.Kill();
                    }
                    var newMissingMissionSeries = ConvertOldInfoToNewInfo(newMissions);
                    // EffectNewMission re-enables input only when its whole sequence finishes.
                    StartCoroutine(EffectNewMission(newMissingMissionSeries));
                }
                else
                {
                    // Entry mode shows zones at full alpha with no fade and scrolls the list to
                    // position 0.
                    ResetTab(EnumStarGroup.Main, true, true, true);
                    isPlayerInteractionAllowed = true;
                }
            }
        });
    }

    /// <summary>
    /// Regroups the per-array lists into group, then series, then missions. The first loop
    /// pre-creates an empty map for each group in addMissionOrder; TryGetValue skips duplicates.
    /// The second loop drops missions whose data is missing or whose group was not pre-created. For
    /// example, a new mission of group Sub in series "A" ends up in result[Sub]["A"]. Groups
    /// without new missions keep an empty map, which EffectNewMission skips.
    /// </summary>
    Dictionary<EnumStarGroup, Dictionary<string, List<MissionInfo>>> ConvertOldInfoToNewInfo(List<MissionInfo>[] oldInfo)
    {
        var newInfos = new Dictionary<EnumStarGroup, Dictionary<string, List<MissionInfo>>>();
        for (var i = 0; i < addMissionOrder.Length; i++)
        {
            var group = addMissionOrder[i];
            Dictionary<string, List<MissionInfo>> infos;
            if (!newInfos.TryGetValue(group, out infos))
            {
                infos = new Dictionary<string, List<MissionInfo>>();
                newInfos.Add(group, infos);
            }
        }

        for (var i = 0; i < oldInfo.Length; ++i)
        {
            for (var j = 0; j < oldInfo[i].Count; ++j)
            {
                var newMission = oldInfo[i][j];
                var detailData = GoogleDataLinker.Instance.missionDataView.GetMissionData(newMission.missionId);
                Dictionary<string, List<MissionInfo>> infos;
                if (null != detailData && newInfos.TryGetValue(detailData.group, out infos))
                {
                    List<MissionInfo> missions;
                    if (!infos.TryGetValue(detailData.series, out missions))
                    {
                        missions = new List<MissionInfo>();
                        infos.Add(detailData.series, missions);
                    }
                    missions.Add(newMission);
                }
            }
        }
        return newInfos;
    }

    /// <summary>
    /// Shows the list without the entry animation (NOENTRY trigger) and rebuilds the tab of each
    /// group that holds a done mission. It scrolls to a done item and plays its done effect. One
    /// second after that effect it fades to black and calls End. When no done item is listed, it
    /// fades at once. Both fades happen only if callback is non-null.
    /// </summary>
    public void ShowDone(List<MissionInfo> doneMissions, Action callback)
    {
        isPlayerInteractionAllowed = false;
        cacheGameObj.SetActive(true);
        animator.SetTrigger("NOENTRY");

        closeBtn.SetActive(false);
        mapCtrl.Show(false, 0);
        missionTabObj.SetActive(false);

        SetJoystickHintsShow(false);

        windowListObj.SetActive(true);
        zoneGridTrans.gameObject.SetActive(true);
        missionContentCtrl.ShowOff();
        // The blocking overlay stays on for the whole done sequence; End deactivates the dialog
        // afterwards.
        blockObj.SetActive(true);
        closeCallback = callback;

        switchBtn.SetActive(true);
        ResetSwitchBtn(false);

        switchTitleObj.SetActive(true);

        // block ui for effect played
        PlatformControllerManager.Instance.SetSelectObject(null);

        // Each ResetTab call returns the previous zones to the pool, so when several groups have
        // done missions, the last matching group in setMissionTabs order is the one left on
        // screen.
        for (var i = 0; i < setMissionTabs.Length; ++i)
        {
            for (var j = 0; j < doneMissions.Count; ++j)
            {
                var missionData = GoogleDataLinker.Instance.missionDataView.GetMissionData(doneMissions[j].missionId);
                if (null != missionData && setMissionTabs[i].Equals(missionData.group))
                {
                    ResetTab(setMissionTabs[i], true, false, false, doneMissions);
                    PlatformControllerManager.Instance.CleanSelectObj();
                    break;
                }
            }
        }

        // One row per zone header plus one per item; for example, zones with 3 and 2 items give 7
        // rows.
        var totalRowCnt = 0;
        var nowRowCnt = 0;
        for (var i = 0; i < missionZones.Count; ++i)
        {
            totalRowCnt++;
            totalRowCnt += missionZones[i].items.Count;
        }

        var hasDone = false;
        // nowRowCnt counts only items passed before the done one, and the position is (total -
        // now) / total, with 1 at the top. For example, the third item of the first zone with 7
        // rows gives (7 - 2) / 7 ≈ 0.71. The break leaves only the current zone's loop, so later
        // zones are still scanned.
        for (var i = 0; i < missionZones.Count; ++i)
        {
            var items = missionZones[i].items;
            for (var j = 0; j < items.Count; ++j)
            {
                var item = items[j];
                if (doneMissions.Contains(item.missionInfo))
                {
                    if (totalRowCnt != 0)
                        scrollRect.verticalNormalizedPosition = ((float)(totalRowCnt - nowRowCnt) / totalRowCnt);
                    hasDone = true;
                    item.EffectDone(() =>
                    {
                        if (null != closeCallback)
                        {
                            StartCoroutine(TSUtil.WaitForSeconds(1f, () =>
                            {
                                TSRootBehaviour<UIRootController>.Instance.FadeToBlack(true, 0.3f, () =>
                                        {
                                            End();
                                        }
                                        , true);

                            }));
                        }
                    });
                    break;
                }
                nowRowCnt++;
            }
        }

        if (!hasDone && null != closeCallback)
        {
            TSRootBehaviour<UIRootController>.Instance.FadeToBlack(true, 0.3f, () =>
                    {
                        End();
                    }
                    , true);
        }
    }

    /// <summary>
    /// Activates the dialog and hides every interactive part while the entry animation plays, then
    /// calls callback after entryEffectDuration; Show's callback turns those parts back on.
    /// </summary>
    void WaitEntryEffect(Action callback)
    {
        cacheGameObj.SetActive(true);

        closeBtn.SetActive(false);
        mapCtrl.Show(false, 0);
        missionTabObj.SetActive(false);
        windowListObj.SetActive(false);
        switchBtn.SetActive(false);
        StartCoroutine(TSUtil.WaitForSeconds(entryEffectDuration, callback));
    }

    /// <summary>
    /// Handles each group that has new missions. It rebuilds the group's tab with zones transparent
    /// and, for Main, may first play the map effect. It then builds one DOTween sequence that
    /// reveals fully new series and new items in row order while easing the scroll toward each.
    /// Groups play one after another because each sequence is awaited. At the end it restores the
    /// close button, unblocks input and starts the tutorial item step if pending.
    /// </summary>
    IEnumerator EffectNewMission(Dictionary<EnumStarGroup, Dictionary<string, List<MissionInfo>>> addMissions)
    {
        closeBtn.SetActive(false);
        blockObj.SetActive(true);
        foreach (var starGroup in addMissions)
        {
            var newCnt = 0;
            foreach (var series in starGroup.Value)
            {
                var missions = series.Value;
                newCnt += missions.Count;
            }
            if (0 == newCnt) continue;
            // isShowItems false makes AddMissionZone set each zone to alpha 0, so the sequence
            // below can reveal them.
            ResetTab(starGroup.Key, false, true, false);
            var allMissionInfos = SaveInfoManager.Instance.GetMissionInfos(starGroup.Key);
            
            // Only for Main: if some saved series consists entirely of new missions (equal
            // counts), the map plays its new effect for the current mission, holds 1.5 s and hides
            // again. The break limits this to once per group.
            if (starGroup.Key == EnumStarGroup.Main)
            {
                foreach (var playerMissionSeries in allMissionInfos)
                {
                    var serires = starGroup.Value;
                    List<MissionInfo> newMissions = null;
                    if (serires.TryGetValue(playerMissionSeries.Key, out newMissions))
                    {
                        if (playerMissionSeries.Value.Count == newMissions.Count)
                        {
                            yield return mapCtrl.EffectNew((int)SaveInfoManager.Instance.playerInfo.currentMission).WaitForCompletion();
                            yield return new WaitForSeconds(1.5f);
                            mapCtrl.Show(false, 0);
                            break;
                        }
                    }
                }
            }

            var seq = DOTween.Sequence();

            seq.AppendInterval(0.7f);
            
            var totalRowCnt = 0;
            for (var i = 0; i < missionZones.Count; ++i)
            {
                totalRowCnt++;
                totalRowCnt += missionZones[i].items.Count;
            }

            var nowRowCnt = 0;
            // Here nowRowCnt includes zone headers, unlike ShowDone. With zones of 3 and 2 items
            // (7 rows), the first item of zone one is row 2, giving 5/7, and the second item of
            // zone two is row 7, giving 0, the bottom.
            for (var i = 0; i < missionZones.Count; ++i)
            {
                nowRowCnt++;
                // Every zone becomes opaque at once; only a zone whose series is entirely new also
                // gets its own EffectIn step in the sequence.
                missionZones[i].SetAlpha(1);
                
                var seris = starGroup.Value;
                List<MissionInfo> newMissions = null;
                if (seris.TryGetValue(missionZones[i].series, out newMissions))
                {
                    var isSeriesAllNew = false;
                    var items = missionZones[i].items;
                    List<MissionInfo> existMissions;
                    if (allMissionInfos.TryGetValue(missionZones[i].series, out existMissions))
                    {
                        // Equal counts mean every saved mission of this series is new, so the
                        // whole zone is animated in.
                        if (existMissions.Count == newMissions.Count)
                        {
                            isSeriesAllNew = true;
                        }
                    }

                    if (isSeriesAllNew)
                    {
                        seq.AppendCallback(() =>
                        {
                            TSRootBehaviour<AudioController>.Instance.PlayAudioMission(AudioMission.AudioCallType.Mission_NewItem);
                        })
                        .Append(missionZones[i].EffectIn().OnUpdate(() =>
                        {
                            // Each update moves the scroll 20% of the remaining distance toward 0,
                            // the bottom, easing in rather than jumping.
                            scrollRect.verticalNormalizedPosition = Mathf.Lerp(scrollRect.verticalNormalizedPosition, 0, 0.2f);
                        }))
                        .AppendCallback(() =>
                        {
                            // Forces a layout pass after the zone appears, so the following scroll
                            // targets match the grown list.
                            Canvas.ForceUpdateCanvases();
                        })
                        .AppendInterval(0.3f);
                    }
                    
                    for (var j = 0; j < items.Count; ++j)
                    {
                        nowRowCnt++;
                        var item = items[j];
                        if (newMissions.Contains(item.missionInfo))
                        {
                            seq.AppendCallback(() =>
                            {
                                TSRootBehaviour<AudioController>.Instance.PlayAudioMission(AudioMission.AudioCallType.Mission_NewItem);
                            });
                            if (totalRowCnt != 0)
                            {
                                // Copied per iteration because nowRowCnt keeps changing, while the
                                // OnUpdate closure runs later, during playback.
                                var itemRowCnt = nowRowCnt;
                                seq.Append(item.EffectIn().OnUpdate(() =>
                                {
                                    var pos = ((float)(totalRowCnt - itemRowCnt) / totalRowCnt);
                                    scrollRect.verticalNormalizedPosition = Mathf.Lerp(scrollRect.verticalNormalizedPosition, pos, 0.2f);
                                }));
                            }

                            seq.AppendCallback(() =>
                            {
                                Canvas.ForceUpdateCanvases();
                            });
                        }
                    }
                }
            }

            // Trailing 0.7 s pause; the coroutine waits for the whole sequence before moving to
            // the next group.
            seq.AppendInterval(0.7f);
            yield return seq.WaitForCompletion();
        }

        closeBtn.SetActive(true);
        blockObj.SetActive(false);
        dynamicScrollBar.UpdateScrollBar();
        // Tutorial step: the overlay and callback fire once, and the first item is selected for
        // the player to touch.
        if (null != missionTutorialNewItemEffectEndCallback)
        {
            blockMissionObj.SetActive(true);
            missionItemTutorial.SetActive(true);
            missionTutorialNewItemEffectEndCallback();
            missionTutorialNewItemEffectEndCallback = null;

            PlatformControllerManager.Instance.SetSelectObject(missionZones[0].items[0].gameObject);
        }

        // Input opens only after every group's reveal has finished.
        isPlayerInteractionAllowed = true;
    }

    /// <summary>
    /// Any group other than Sub and Iap falls through to the Main title; the returned text is not
    /// used by Show.
    /// </summary>
    string ResetTitleText(EnumStarGroup showTab)
    {
        switch (showTab)
        {
            case EnumStarGroup.Main:
            default:
                titleText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIMissionList_Title_Main");
                break;
            case EnumStarGroup.Sub:
                titleText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIMissionList_Title_Side");
                break;
            case EnumStarGroup.Iap:
                titleText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIMissionList_Title_Shop");
                break;
        }
        return titleText.text;
    }

    /// <summary>
    /// Central rebuild of the list for one group. isShowItems fades zones in, or leaves them
    /// transparent when false. isResetScrollBar scrolls to the bottom after the frame ends. isEntry
    /// shows zones at full alpha. doneMissions is passed through to the zones. Selection finally
    /// lands on the last item of the last zone processed that has items, or on the close button
    /// when there is none.
    /// </summary>
    void ResetTab(EnumStarGroup showTab, bool isShowItems = true, bool isResetScrollBar = false, bool isEntry = false, List<MissionInfo> doneMissions = null)
    {
        missionTabObj.SetActive(true);
        tabNoData.SetActive(false);
        nowSelectTab = showTab;

        ResetTitleText(showTab);

        // Old zones must go back to the pool before new ones are taken, otherwise missionZones
        // would mix both tabs.
        _ReturnAllZones();
        int addCnt = 0;
        Dictionary<string, List<MissionInfo>> missionInfos = SaveInfoManager.Instance.GetMissionInfos(nowSelectTab);
        GameObject newLastObj = null;
        foreach (var item in missionInfos)
        {
            addCnt += AddMissionZone(item.Key, item.Value, isShowItems, isEntry, doneMissions, ref newLastObj);
        }

        for (var i = 0; i < missionTabs.Count; ++i)
        {
            if (missionTabs[i].tab == nowSelectTab)
            {
                missionTabs[i].SetSelect(true);
            }
            else
            {
                missionTabs[i].SetSelect(false);
            }
        }

        // The empty-tab notice appears when no zone showed any item, for example when the
        // incomplete filter hides every mission.
        if (addCnt == 0)
        {
            tabNoData.SetActive(true);
        }

        if (isResetScrollBar)
        {
            // Waits for end of frame so the new zones are laid out before the scroll position is
            // set; 0 is the bottom of the list.
            StartCoroutine(TSUtil.WaitForEndOfFrame(() =>
            {
                scrollRect.verticalNormalizedPosition = 0;
                // ForceUpdateCanvases 會讓捲軸跳回頂端 要讓scrollrect reset 再更新bar
                Canvas.ForceUpdateCanvases();
            }));
        }
        dynamicScrollBar.UpdateScrollBar(!isShowItems);

        scrollMouseWheel.Reset();
        if (null != newLastObj)
        {
            PlatformControllerManager.Instance.SetSelectObject(newLastObj);
        }
        else
        {
            PlatformControllerManager.Instance.SetSelectObject(closeBtn);
        }
    }

    /// <summary>
    /// Each zone returns its items to itemPool through End before the zone object itself goes back
    /// to zonePool.
    /// </summary>
    void _ReturnAllZones()
    {
        for (var i = 0; i < missionZones.Count; i++)
        {
            missionZones[i].End(itemPool);
            zonePool.ReturnPoolObject(missionZones[i].gameObject);
        }

        missionZones.Clear();
    }

    /// <summary>
    /// Returns how many items the zone reports showing. Empty infos log a warning and return 0
    /// without taking a zone from the pool. lastObj is updated before the shown count is checked,
    /// so it can point at an item of a zone that is then hidden.
    /// </summary>
    int AddMissionZone(string zoneText, List<MissionInfo> infos, bool isShowItems, bool isEntry, List<MissionInfo> doneMissions, ref GameObject lastObj)
    {
        if (infos.Count <= 0)
        {
            Debug.LogWarning("AddMissionZone Infos count = 0 " + zoneText);
            return 0;
        }

        UIMissionZoneBase zone = zonePool.GetPoolObject<UIMissionZoneBase>();
        zone.transform.SetParent(zoneGridTrans);
        zone.gameObject.SetActive(true);
        int showItemCnt = zone.Init(itemPool, zoneText, infos, isShowItems, isEntry, isShowIncomplete, OnMissionItemClick, doneMissions, OnMissionItemSelect);
        if (zone.items.Count > 0)
        {
            lastObj = zone.items[zone.items.Count - 1].gameObject;
        }

        // A zone whose items are all filtered out is deactivated and not tracked in missionZones.
        if (showItemCnt == 0)
        {
            zone.gameObject.SetActive(false);
            return showItemCnt;
        }

        // Entry rebuilds show zones fully, normal rebuilds fade them in, and hidden rebuilds leave
        // them transparent for EffectNewMission.
        if (isEntry)
        {
            zone.SetAlpha(1);
        }
        else if (isShowItems)
        {
            zone.EffectIn();
        }
        else
        {
            zone.SetAlpha(0);
        }


        missionZones.Add(zone);
        return showItemCnt;
    }

    /// <summary>
    /// Arms every tutorial step at once; each callback is consumed in turn by the handler for its
    /// step. Submit is hooked to OnTutorialNext until MissionTutorialEnd removes it.
    /// </summary>
    public void MissionTutorialInit(Action effectNewMissionCallback, Action touchNewItemEndCallback, Action itemDescEndCallback, Action itemMapEndCallback, Action itemCloseCallback, Action closeMissionCallback)
    {
        missionTutorialNewItemEffectEndCallback = effectNewMissionCallback;
        missionTutorialNewItemTouchCallback = touchNewItemEndCallback;
        missionTutorialItemDescEndCallback = itemDescEndCallback;
        missionTutorialItemMapEndCallback = itemMapEndCallback;
        missionTutorialItemCloseCallback = itemCloseCallback;
        missionTutorialCloseMissionCallback = closeMissionCallback;
        PlatformControllerManager.Instance.RegisterOnSubmit(OnTutorialNext);
    }

    /// <summary>
    /// Hides all tutorial overlays and drops any steps still pending, so every tutorial guard in
    /// the input handlers stops blocking.
    /// </summary>
    public void MissionTutorialEnd()
    {
        blockMissionObj.SetActive(false);
        missionItemTutorial.SetActive(false);
        missionDescriptionTutorial.SetActive(false);
        missionMapTutorial.SetActive(false);
        missionAcceptBtnTutorial.SetActive(false);

        missionTutorialNewItemEffectEndCallback = null;
        missionTutorialNewItemTouchCallback = null;
        missionTutorialItemDescEndCallback = null;
        missionTutorialItemMapEndCallback = null;
        missionTutorialItemCloseCallback = null;
        missionTutorialCloseMissionCallback = null;

        if (PlatformControllerManager.applicationIsInstance)
        {
            PlatformControllerManager.Instance.DeregisterOnSubmit(OnTutorialNext);
        }
    }

    /// <summary>
    /// Called when the EXIT animation ends or after the done fade. closeCallback stays stored,
    /// while the tutorial close step fires only once.
    /// </summary>
    void End()
    {
        cacheGameObj.SetActive(false);
        if (null != closeCallback)
        {
            closeCallback();
        }

        if (null != missionTutorialCloseMissionCallback)
        {
            missionTutorialCloseMissionCallback();
            missionTutorialCloseMissionCallback = null;
        }
    }

    /// <summary>
    /// Plays the close sound, sends the close analytics event, hides the controls and triggers
    /// EXIT; OnAnimatorStateExit calls End when that state exits.
    /// </summary>
    void CloseBtnClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioMission(AudioMission.AudioCallType.Mission_BtnClose);

        Action playCloseEffect = delegate
        {
            Singleton<AnalyticManager>.Instance.SendSpaceMissionClose();
            closeBtn.SetActive(false);
            mapCtrl.Show(false, 0);
            missionTabObj.SetActive(false);
            windowListObj.SetActive(false);
            missionContentCtrl.ShowOff();

            switchBtn.SetActive(false);

            SetJoystickHintsShow(false);
            animator.SetTrigger("EXIT");
        };
        playCloseEffect();
        
    }

    /// <summary>
    /// Leaves the detail panel and rebuilds the current tab with default arguments, so items fade
    /// in without moving the scroll. The sound plays even when no detail panel is open. It fires
    /// the tutorial item-close step if pending, and blocks input for 0.1 s.
    /// </summary>
    void CloseContentClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioMission(AudioMission.AudioCallType.Content_BtnClose);

        if (isShowingMissionContent)
        {
            if (null != missionTutorialItemCloseCallback)
            {
                missionAcceptBtnTutorial.SetActive(false);
                missionTutorialItemCloseCallback();
                missionTutorialItemCloseCallback = null;
            }
            isShowingMissionContent = false;
            zoneGridTrans.gameObject.SetActive(true);

            SetJoystickHintsShow(true);

            ResetTab(nowSelectTab);
            scrollBarObj.SetActive(true);
            missionContentCtrl.ShowOff();
            switchTitleObj.SetActive(true);

            // block ui for effect played
            isPlayerInteractionAllowed = false;
            StartCoroutine(TSUtil.WaitForSeconds(0.1f, () =>
            {
                isPlayerInteractionAllowed = true;
            }));
        }
    }

    /// <summary>
    /// Sets the filter, updates the label and the SWITCH animator bool. It does not rebuild the
    /// list, so callers follow it with ResetTab when needed.
    /// </summary>
    void ResetSwitchBtn(bool isIncomplete)
    {
        isShowIncomplete = isIncomplete;
        switchTitleText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(isIncomplete ? "UIMissionList_Status_Incomplete" : "UIMissionList_Status_All");
        switchAnimator.SetBool("SWITCH", !isShowIncomplete);
    }

    /// <summary>
    /// Hints appear only under joystick control, whatever isShowing says; the Switch-specific hints
    /// are always hidden here.
    /// </summary>
    void SetJoystickHintsShow(bool isShowing)
    {
        var isJStick = PlatformControllerManager.Instance.nowControl == EnumPlatformControl.JOYSTICK;
        isShowing &= isJStick;
        joystickNextTab.SetActive(isShowing);
        joystickLastTab.SetActive(isShowing);
        joystickSwitch.SetActive(isShowing);
        
        joystickSwitch_Switch.SetActive(false);
        joystickClose_Switch.SetActive(false);
    }

    /// <summary>
    /// Swaps the list for the detail panel of one mission. During the tutorial touch step, the No
    /// button is disabled and submit is blocked until the map step re-enables submit.
    /// tutorialWaitSec is also set to 1 so the description overlay ignores clicks for a second.
    /// </summary>
    void OnMissionItemClick(MissionData data, MissionInfo info)
    {
        if (!isPlayerInteractionAllowed)
        {
            return;
        }
        TSRootBehaviour<AudioController>.Instance.PlayAudioMission(AudioMission.AudioCallType.MissionItem_Click);

        isShowingMissionContent = true;
        zoneGridTrans.gameObject.SetActive(false);
        scrollBarObj.SetActive(false);
        missionTabObj.SetActive(false);
        switchTitleObj.SetActive(false);

        SetJoystickHintsShow(false);

        if (null != missionTutorialNewItemTouchCallback)
        {
            missionContentCtrl.isNoButtonDisabled = true;
            missionContentCtrl.isButtonSubmitBlocked = true;

            blockMissionObj.SetActive(false);
            missionItemTutorial.SetActive(false);
            missionDescriptionTutorial.SetActive(true);
            tutorialWaitSec = 1;
            missionTutorialNewItemTouchCallback();
            missionTutorialNewItemTouchCallback = null;
        }
        else
        {
            missionContentCtrl.isNoButtonDisabled = false;
            missionContentCtrl.isButtonSubmitBlocked = false;
        }

        missionContentCtrl.Show(data, info);
    }

    /// <summary>
    /// Only joystick navigation scrolls the list to center the newly selected item.
    /// </summary>
    void OnMissionItemSelect(GameObject obj)
    {
        if (PlatformControllerManager.Instance.nowControl != EnumPlatformControl.JOYSTICK)
        {
            return;
        }

        scrollRectEnsureVisible.CenterOnItem(obj.transform as RectTransform);
    } 

    /// <summary>
    /// Tab clicks rebuild the list and scroll it to the bottom.
    /// </summary>
    void OnMissionTabClick(UIMissionTabBase tab)
    {
        if (!isPlayerInteractionAllowed)
        {
            return;
        }
        TSRootBehaviour<AudioController>.Instance.PlayAudioMission(AudioMission.AudioCallType.Mission_Tab);

        ResetTab(tab.tab, true, true);
    }

    /// <summary>
    /// Closing is refused while the tutorial item-close step is pending, as well as while input is
    /// blocked.
    /// </summary>
    void OnCloseBtnClick(GameObject obj)
    {
        if (null != missionTutorialItemCloseCallback)
        {
            return;
        }

        if (!isPlayerInteractionAllowed)
        {
            return;
        }

        CloseBtnClick();
    }

    /// <summary>
    /// Flips between all and incomplete missions, then rebuilds the current tab with the new
    /// filter.
    /// </summary>
    void OnSwitchBtnClick(GameObject obj)
    {
        if (!isPlayerInteractionAllowed)
        {
            return;
        }

        TSRootBehaviour<AudioController>.Instance.PlayAudioMission(AudioMission.AudioCallType.Mission_Tab);
        ResetSwitchBtn(!isShowIncomplete);
        ResetTab(nowSelectTab, true, true);
    }

    /// <summary>
    /// Starts the mission: it registers a hint for its star, resets the space detector and HUD
    /// target, shows loading and sends analytics. CloseContentClick then fires the tutorial
    /// item-close step and blocks input. CloseBtnClick is called directly, bypassing the input
    /// gate, so the dialog still exits.
    /// </summary>
    void OnContentBtnYesClick(MissionData data, MissionInfo info)
    {
        Singleton<HintV2Manager>.Instance.AddNewHintV2(info.starId, data.missionGroup);
        TSRootBehaviour<GameController>.Instance.spaceCtrl.ResetDetector();
        TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.ResetHUDTarget();
        TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.targetCtrl.ShowLoading();
        Singleton<AnalyticManager>.Instance.SendGameMissionStart();
        CloseContentClick();
        CloseBtnClick();
    }

    /// <summary>
    /// No is ignored while the tutorial item-close step is pending, so the player must accept.
    /// </summary>
    void OnContentBtnNoClick()
    {
        if (null != missionTutorialItemCloseCallback)
        {
            return;
        }

        CloseContentClick();
    }

    /// <summary>
    /// Description step: works only after the wait has elapsed. It swaps the description overlay
    /// for the map overlay and arms another one-second wait.
    /// </summary>
    void OnItemDescTutorialClick(GameObject obj)
    {
        if (tutorialWaitSec <= 0 && null != missionTutorialItemDescEndCallback)
        {
            missionDescriptionTutorial.SetActive(false);
            missionMapTutorial.SetActive(true);
            tutorialWaitSec = 1;
            missionTutorialItemDescEndCallback();
            missionTutorialItemDescEndCallback = null;
        }
    }

    /// <summary>
    /// Map step: shows the accept overlay now, and one second later unblocks submit on the detail
    /// panel and selects its Yes button.
    /// </summary>
    void OnItemMapTutorialClick(GameObject obj)
    {
        if (tutorialWaitSec <= 0 && null != missionTutorialItemMapEndCallback)
        {
            StartCoroutine(TSUtil.WaitForSeconds(1, () =>
            {
                missionContentCtrl.isButtonSubmitBlocked = false;
                missionContentCtrl.SelectButtonYes();
            }));
            missionMapTutorial.SetActive(false);
            missionAcceptBtnTutorial.SetActive(true);
            missionTutorialItemMapEndCallback();
            missionTutorialItemMapEndCallback = null;
        }
    }

    /// <summary>
    /// Only the EXIT state's exit ends the dialog; other states leaving are ignored.
    /// </summary>
    void OnAnimatorStateExit(AnimatorStateInfo info)
    {
        if (info.IsName("EXIT"))
        {
            End();
        }
    }
}
