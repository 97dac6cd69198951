/*
 * Drives the database screen. On the first Show it builds one tab for each entry in tabOrders, and
 * under each tab one zone for each distinct series in that group's collection data, all kept in
 * allDatas. Show then activates the screen, applies the current tab, refreshes every zone and, on
 * entry, clears the isNew flags on memory infos. Clicking a tab or pressing next/previous goes
 * through SetTab. SetTab shows only that tab's zones, totals its score, moves the UI selection and
 * scrolls back to the top a frame later. Closing plays a sound, restores the cursor and previous
 * selection, runs the stored callback and destroys the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;
using SolvoVik.Utilities.UGUI;
using SolvoVik.Utilities.Extensions;

// database介面
public class UIDatabaseController : MonoBehaviour
{
    public GameObject closeBtn;
    public Text titleText;
    public Text titleScoreText;
    public Animator animator;

    public UGUIScrollMouseWheel scrollMouseWheel;
    public Scrollbar scrollbar;

    public Transform tabTrans;
    public GameObject tabPrefab;

    public Transform girdZoneTrans;
    public GameObject zonePrefab;

    [SerializeField] ScrollRect _windowScrollRect = null;
    public ScrollRectEnsureVisible scrollRectEnsureVisible;

    /// <summary>
    /// Guards Init so tabs and zones are built once per instance; Show checks it before anything
    /// else.
    /// </summary>
    private bool isInit = false;

    public EnumStarGroup startTab = EnumStarGroup.Main;// 起始tab
    public EnumStarGroup[] tabOrders;// tab排列順序

    /// <summary>
    /// Each created tab component maps to its zones keyed by series name; Init fills it and
    /// UpdateZones, SetTab and ResetSelectableObject read it.
    /// </summary>
    private Dictionary<UIDatabaseTabBase, Dictionary<string, UIDatabaseZoneBase>> allDatas = new Dictionary<UIDatabaseTabBase, Dictionary<string, UIDatabaseZoneBase>>();
    /// <summary>
    /// Groups in tabOrders order, added only after a tab's Init succeeded; the next/previous
    /// handlers index into this list.
    /// </summary>
    private IList<EnumStarGroup> tabs = new List<EnumStarGroup>(); // tab枚舉
    /// <summary>
    /// Stays false until 0.1 seconds after Show; only the Android back check in FixedUpdate reads
    /// it.
    /// </summary>
    private bool enableClose = false;

    private EnumStarGroup nowTab;// 現在標籤
    /// <summary>
    /// Holds the last non-null callback passed to Show, so a later Show without a callback keeps
    /// the earlier one.
    /// </summary>
    private Action closeCallback;
    /// <summary>
    /// Cursor state captured by JoystickStart so JoystickEnd can put it back.
    /// </summary>
    private bool cursorAct;

    private void Awake()
    {
        EventTriggerListener.Get(closeBtn).onClick = OnCloseBtnClick;
        EventTriggerListener.Get(closeBtn).onSubmit = OnCloseBtnClick;
    }

    private void OnEnable()
    {
        // These subscriptions are removed in reverse order in OnDisable, which only touches the
        // manager while applicationIsInstance is true.
        PlatformControllerManager.Instance.RegisterOnBackDown(this.OnBack);
        PlatformControllerManager.Instance.onDatabaseDown += this.OnBack;
        PlatformControllerManager.Instance.onNextTab += _OnNextTab;
        PlatformControllerManager.Instance.onLastTab += _OnPreviousTab;
        PlatformControllerManager.Instance.onAnyUiNavigationKeyDown += _RestoreUiSelectionIfNone;
    }

    private void OnDisable()
    {
        if (PlatformControllerManager.applicationIsInstance)
        {
            PlatformControllerManager.Instance.onAnyUiNavigationKeyDown -= _RestoreUiSelectionIfNone;
            PlatformControllerManager.Instance.onLastTab -= _OnPreviousTab;
            PlatformControllerManager.Instance.onNextTab -= _OnNextTab;
            PlatformControllerManager.Instance.onDatabaseDown -= this.OnBack;
            PlatformControllerManager.Instance.DeregisterOnBackDown(this.OnBack);
        }
    }

    private void _RestoreUiSelectionIfNone()
    {
        // When a navigation key is pressed with nothing selected, selection returns to the first
        // item of the current tab, or to the close button.
        if (PlatformControllerManager.Instance.eventSystem.currentSelectedGameObject == null)
        {
            ResetSelectableObject(nowTab);
        }
    }

    /// <summary>
    /// isDown is ignored: any back or database input closes the screen.
    /// </summary>
    private void OnBack(bool isDown)
    {
        CloseBtnClick();
    }

    private void _OnNextTab(bool isDown)
    {
        // The wrap-around step is done by TSUtil on the position found by _GetCurrentTabIndex.
        int index = _GetCurrentTabIndex();
        int nextIndex = TSUtil.GetNextIndexWrap(index, tabs.Count);
        SetTab(tabs[nextIndex]);
        StartCoroutine(_ScrollAfterOneFrameProcess());
    }

    private void _OnPreviousTab(bool isDown)
    {
        int index = _GetCurrentTabIndex();
        int previousIndex = TSUtil.GetPreviousIndexWrap(index, tabs.Count);
        SetTab(tabs[previousIndex]);
        StartCoroutine(_ScrollAfterOneFrameProcess());
    }

    /// <summary>
    /// Linear search for nowTab in tabs, returning -1 when it is absent, for example when startTab
    /// is not listed in tabOrders.
    /// </summary>
    private int _GetCurrentTabIndex()
    {
        int index = -1;
        for (int i = 0; i < tabs.Count; i++)
        {
            if (nowTab == tabs[i])
            {
                index = i;
                break;
            }
        }

        return index;
    }

    /// <summary>
    /// Polled every physics step; enableClose keeps a back press within 0.1 seconds of Show from
    /// closing the screen.
    /// </summary>
    private void FixedUpdate()
    {
        // Android返回鍵強制绑定
        if (enableClose && PlatformControllerManager.Instance.AndroidBackBtnDown())
        {
            CloseBtnClick();
        }
    }

    // 第一次執行初始化
    private void Init()
    {
        // Starts from empty collections, so Init leaves no tabs or zones from an earlier call.
        allDatas = new Dictionary<UIDatabaseTabBase, Dictionary<string, UIDatabaseZoneBase>>();
        tabs.Clear();
        // tabs
        for (int i = 0; i < tabOrders.Length; i++)
        {
            // A failure while building one tab is logged with its index and the loop moves on;
            // zones already made for that tab are not added to allDatas.
            try
            {
                // 設定分類tab
                EnumStarGroup group = tabOrders[i];
                GameObject tabObj = tabPrefab.InstantiateForUGUI(tabTrans);
                UIDatabaseTabBase tabBase = tabObj.GetComponent<UIDatabaseTabBase>();
                tabBase.Init(group, this.OnTabClick);
                tabs.Add(tabOrders[i]);

                Dictionary<string, UIDatabaseZoneBase> zoneBases = new Dictionary<string, UIDatabaseZoneBase>();

                List<CollectionData> allCollections = GoogleDataLinker.Instance.collectionDataView.GetCollectionDatas(group);

                // series
                for (int j = 0; j < allCollections.Count; j++)
                {
                    // 設定分區
                    string series = allCollections[j].series;
                    // One zone per series: collections with series A, A, B give two zones. If
                    // instantiation or the component lookup fails, the entry is logged and
                    // skipped, and a later entry with the same series tries again.
                    if (!zoneBases.ContainsKey(series))
                    {
                        GameObject zoneObj = zonePrefab.InstantiateForUGUI(girdZoneTrans);// 生出分公格
                        if (zoneObj == null)
                        {
                            Debug.LogError("UIDatabaseController Init zoneObj null: " + j);
                            continue;
                        }
                        UIDatabaseZoneBase zoneBase = zoneObj.GetComponent<UIDatabaseZoneBase>();// 分格
                        if (zoneBase == null)
                        {
                            Debug.LogError("UIDatabaseController Init zoneBase null: " + j);
                            continue;
                        }
                        zoneBase.Init(allCollections[j].series, this.OnItemSelect);// 放入分區名稱
                        zoneBases.Add(allCollections[j].series, zoneBase);
                    }
                }
                allDatas.Add(tabBase, zoneBases);
            }
            catch
            {
                Debug.LogError("UIDatabaseController Tab Create Error: " + i);
            }
        }

        scrollMouseWheel.Reset();

        // nowTab is set to startTab only here, so later Shows reopen on the last tab viewed.
        nowTab = startTab;
        isInit = true;
    }

    // 更新資料
    public void UpdateZones(bool isEntry)
    {
        // Every zone is updated even after one reports a change, and the game is saved at most
        // once.
        bool saveGame = false;
        foreach (var tabPair in allDatas)
        {
            foreach (var zonePair in tabPair.Value)
            {
                if (zonePair.Value.UpdateItemBases(isEntry))
                {
                    saveGame = true;
                }
            }
        }

        if (saveGame)
        {
            SaveInfoManager.Instance.SaveGame();
        }

    }

    public void Show(bool isShow, bool isEntry = true, Action callback = null)
    {
        if (callback != null)
        {
            closeCallback = callback;
        }

        // JoystickStart runs only with the first Init, pairing with the single JoystickEnd in
        // CloseBtnClick.
        if (!isInit)
        {
            Init();
            JoystickStart();
        }

        // The title and SetActive are applied even when isShow is false.
        ResetTitleText(nowTab);
        gameObject.SetActive(isShow);
        if (isShow)
        {
            FixUnityAnimatorBug.SkipAnimatorFirstFrame(animator);

            if (!isEntry)
            {
                animator.SetTrigger("NO_ENTRY");
            }
            // Passing isEntry as resetSelectObj means a non-entry Show keeps the current UI
            // selection.
            SetTab(nowTab, isEntry);

            UpdateZones(isEntry);
            if (isEntry)
            {
                // 移除New標籤
                bool needSave = false;
                // Clears isNew on every memory info in every list, saving once and only if any
                // flag changed.
                foreach (var pair in SaveInfoManager.Instance.playerInfo.memoryInfos)
                {
                    for (int i = 0; i < pair.Value.Count; i++)
                    {
                        if (pair.Value[i].isNew)
                        {
                            pair.Value[i].isNew = false;
                            needSave = true;
                        }
                    }
                }
                if (needSave)
                {
                    SaveInfoManager.Instance.SaveGame();
                }
                
            }

            // 延遲後才允許關閉
            enableClose = false;
            // Resets the close delay on each visible Show.
            StartCoroutine(TSUtil.WaitForSeconds(0.1f, () =>
            {
                enableClose = true;
            }));
        }
    }

    //搖桿改變
    private void JoystickStart()
    {
        // The returned value is the cursor state before it was disabled.
        cursorAct = MainController.Instance.cursorCtrl.GetAndDisableCursorActive();//搖桿要關閉cursor
        PlatformControllerManager.Instance.PushSelectObject();// 紀錄前一個UIObject
    }

    private void JoystickEnd()
    {
        MainController.Instance.cursorCtrl.SetCursorActive(cursorAct);//恢復cursor
        PlatformControllerManager.Instance.PopSelectObject();//恢復前一個UIObject，會執行onSelect
    }

    private void ResetSelectableObject(EnumStarGroup selTab)
    {
        foreach (var tabPair in allDatas)
        {
            // Only the tab whose group matches selTab is searched.
            if (tabPair.Key.tab != selTab)
            {
                continue;
            }

            foreach (var zonePair in tabPair.Value)
            {
                List<UIDatabaseItemBase> itemBases = zonePair.Value.itemBases;
                // Takes the first item of the first zone with items, in dictionary enumeration
                // order; if none is found, the close button is selected.
                if (itemBases.Count > 0)
                {
                    PlatformControllerManager.Instance.SetSelectObject(itemBases[0].gameObject);
                    return;
                }
            }
        }

        // Return CloseBtn
        PlatformControllerManager.Instance.SetSelectObject(closeBtn);
    }

    // 關閉按鈕點及
    private void CloseBtnClick()
    {
        // Sound first, then joystick state is restored before the callback runs. Destroying the
        // object then triggers OnDisable, which removes the input handlers.
        TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_BtnClose);// 音效
        JoystickEnd();

        if (closeCallback != null)
        {
            closeCallback();
        }

        Destroy(gameObject);
    }

    private void ResetTitleText(EnumStarGroup tab)
    {
        // Any group without its own case, including Main, gets the main title.
        switch (tab)
        {
            case EnumStarGroup.Main:
            default:
                titleText.text = LocalizationManager.Instance.GetLocalizationString("UIDatabase_Title_Main");
                break;
            case EnumStarGroup.Sub:
                titleText.text = LocalizationManager.Instance.GetLocalizationString("UIDatabase_Title_Side");
                break;
            case EnumStarGroup.Iap:
                titleText.text = LocalizationManager.Instance.GetLocalizationString("UIDatabase_Title_Shop");
                break;
            case EnumStarGroup.Memory:
                titleText.text = LocalizationManager.Instance.GetLocalizationString("UIDatabase_Title_Mem");
                break;
        }
    }

    // 設定軸頭
    private void SetTab(EnumStarGroup tab, bool resetSelectObj = true)
    {
        nowTab = tab;

        ResetTitleText(tab);

        // 更新資料
        int totalCompleteCnt = 0;
        int totalCnt = 0;
        foreach (var tabPair in allDatas)
        {
            bool zoneToggle = false;
            if (tabPair.Key.tab == tab)
            {
                zoneToggle = true;
                tabPair.Key.SetSelect(true);
            }
            else
            {
                tabPair.Key.SetSelect(false);
            }

            foreach (var zonePair in tabPair.Value)
            {
                // Only the selected tab's zones count toward the score: zones with 3 of 5 and 1 of
                // 2 complete show "4/7". Zones of other tabs are hidden.
                if (zoneToggle)
                {
                    // 計算總進度
                    totalCompleteCnt += zonePair.Value.completeMissionCnt;
                    totalCnt += zonePair.Value.itemBases.Count;
                }

                zonePair.Value.gameObject.SetActive(zoneToggle);
            }
        }
        titleScoreText.text = string.Format("{0}/{1}", totalCompleteCnt, totalCnt);

        if (resetSelectObj)
        {
            ResetSelectableObject(nowTab);
        }

        // The mouse-wheel scroller is reset at the end of the frame, after the zones have been
        // toggled.
        StartCoroutine(TSUtil.WaitForEndOfFrame(() =>
        {
            scrollMouseWheel.Reset();
        }));

        StartCoroutine(_ScrollAfterOneFrameProcess());
    }

    /// <summary>
    /// Waits one frame, then sets both axes to 1, which is the top of the vertical range.
    /// </summary>
    private IEnumerator _ScrollAfterOneFrameProcess()
    {
        yield return null;
        _windowScrollRect.normalizedPosition = Vector2.one;
    }

    private void OnCloseBtnClick(GameObject obj)
    {
        // 關閉
        CloseBtnClick();
    }

    // tab點擊事件
    private void OnTabClick(UIDatabaseTabBase tabBase)
    {
        // 音效
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);// 音效
        // SetTab already scrolls a frame later; the scrollbar is also set to its top value 1 at
        // once.
        SetTab(tabBase.tab);
        // 拉回軸
        scrollbar.value = 1.0f;
    }

    // 搖桿選取時將項目置中
    private void OnItemSelect(GameObject obj)
    {
        // Centering applies only under joystick control, and waits until the end of the frame
        // before moving the scroll rect.
        if (PlatformControllerManager.Instance.nowControl != EnumPlatformControl.JOYSTICK)
        {
            return;
        }

        StartCoroutine(TSUtil.WaitForEndOfFrame(() =>
        {
            scrollRectEnsureVisible.CenterOnItem(obj.transform as RectTransform);
        }));
    }
}
