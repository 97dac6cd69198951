/*
 * Shows a social panel with one tab per EnumUISocialTab value: an achievement list and two
 * leaderboards, and each leaderboard can show a global or a friends-only scope. Show stores the
 * controller and model, saves the cursor state, builds the tabs and two layouts, then calls
 * ResetTabData, the same path that tab clicks, scope switches and controller tab keys use.
 * ResetTabData hides every pooled item, updates the titles and buttons, and starts an async load
 * on the model. The load callbacks fill pooled items into a layout grid and pass the first item to
 * a callback that gives it controller focus. Back, game-center and close events run End, which
 * restores the cursor and hands control back to the controller.
 */
using System;
using System.Collections.Generic;
using SolvoVik.Utilities;
using SolvoVik.Utilities.ObjectPools;
using SolvoVik.Utilities.UGUI;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Range = UnityEngine.SocialPlatforms.Range;
using UnityEngine.UI;

public class UISocialView : MonoBehaviour {

	public Text title;
	public GameObject layoutScore;
	public Text scoreText;

	public GameObject winGrid;
	public GameObject tabGrid;
	public GameObject btnClose;

	public GameObject btnSwitch;
	public GameObject btnSwitchImg_World;
	public GameObject btnSwitchImg_Friend;
    public UIHotkeySwitcher switchHotKey;

    public Scrollbar scrollbar;
    public GameObject connectingObj;

    public ScrollRectEnsureVisible scrollRectEnsureVisible;

	public GameObject tabPrefab;
	/// <summary>
	/// Tab selection compares a list index with the enum's integer value, so the order of this list
	/// must match the enum's underlying values.
	/// </summary>
	private List<UISocialTabBase> tabBases;

	public GameObject layoutPrefab;
	/// <summary>
	/// myLayout holds only the local user's leaderboard row; dataLayout holds achievements or other
	/// players' rows and gets its title per scope in ResetTabData.
	/// </summary>
	private UISocialLayoutBase myLayout;
	private UISocialLayoutBase dataLayout;

	public GameObject itemPrefab;
	/// <summary>
	/// Items are not destroyed between tabs: ResetTabData deactivates every pooled object, and the
	/// loads draw items again through GetItemPoolItem.
	/// </summary>
	public ObjectPool itemPool;

	private UISocialController ctrl;
	private IUISocialModel model;

    /// <summary>
    /// Cursor state saved by JoystickStart and put back by JoystickEnd.
    /// </summary>
    private bool cursorAct;

	#region unity event
	void Awake()
	{
		EventTriggerListener.Get(this.btnClose).onClick    = OnCloseClick;

		EventTriggerListener.Get(this.btnSwitch).onClick   = OnSwitchClick;

		// Submit on the close button also closes, so a controller confirm works like a click.
		EventTriggerListener.Get(this.btnClose).onSubmit   = OnCloseClick;
	}

    void FixedUpdate()
    {
        // Mirrors the controller's connecting flag onto the spinner object each physics step.
        this.connectingObj.SetActive(ctrl.isConnecting);
    }

    void OnEnable()
    {
        Singleton<PlatformControllerManager>.Instance.RegisterOnBackDown(OnBack);
        Singleton<PlatformControllerManager>.Instance.onGameCenter += OnBack;
        Singleton<PlatformControllerManager>.Instance.onNextTab += OnNextTab;
        Singleton<PlatformControllerManager>.Instance.onLastTab += OnLastTab;
        Singleton<PlatformControllerManager>.Instance.onMissionSwitchDown += OnSwitch;
    }

    void OnDisable()
    {
        if (Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            // Each removal is guarded by applicationIsInstance, so the manager is not touched when
            // that flag is false.
            Singleton<PlatformControllerManager>.Instance.DeregisterOnBackDown(OnBack);
        }
        if (Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            Singleton<PlatformControllerManager>.Instance.onGameCenter -= OnBack;
        }
        if (Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            Singleton<PlatformControllerManager>.Instance.onNextTab -= OnNextTab;
        }
        if (Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            Singleton<PlatformControllerManager>.Instance.onLastTab -= OnLastTab;
        }
        if (Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            Singleton<PlatformControllerManager>.Instance.onMissionSwitchDown -= OnSwitch;
        }
    }
    #endregion

    #region PCMGR event
    private void OnBack(bool isDown)
    {
        End();
    }

    private void OnNextTab(bool isDown)
    {
        // Finds the list index equal to (int)model.tab and steps one forward, keeping the current
        // scope. With three tabs: tab 1 gives 2, which loads; tab 2 gives 3, which is out of
        // range, so nothing happens. If no index matches, -1 becomes 0 and the first tab loads.
        var tabIdx = model.tab;
        var targetIdx = -1;
        for (int i = 0; i < tabBases.Count; i++)
        {
            if (i == (int)tabIdx)
            {
                targetIdx = i;
                break;
            }
        }
        targetIdx += 1;
        if(targetIdx >= 0 && targetIdx < tabBases.Count)
        {
            ResetTabData(tabBases[targetIdx].currentTab, model.userScope);
        }
    }

    private void OnLastTab(bool isDown)
    {
        var tabIdx = model.tab;
        var targetIdx = -1;
        for (int i = 0; i < tabBases.Count; i++)
        {
            if (i == (int)tabIdx)
            {
                targetIdx = i;
                break;
            }
        }
        // Steps one back: tab 0 gives -1 and nothing happens; an unmatched tab gives -2, also
        // ignored.
        targetIdx -= 1;
        if (targetIdx >= 0 && targetIdx < tabBases.Count)
        {
            ResetTabData(tabBases[targetIdx].currentTab, model.userScope);
        }
    }

    private void OnSwitch(bool isDown)
    {
        // The controller switch key uses the same scope toggle as the button.
        OnSwitchClick(btnSwitch);
    }
    #endregion

    /// <summary>
    /// 顯示
    /// </summary>
	public void Show(UISocialController ctrl, IUISocialModel model)
	{
		// The model is the shared state: ResetTabData writes tab and scope into it, and the async
		// callbacks read them back to drop results that no longer apply.
		this.ctrl = ctrl;
		this.model = model;

		Singleton<AnalyticManager>.Instance.SendUISocialEnter(Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);

        // Saves the cursor and pushes the select object before any UI is built; JoystickEnd undoes
        // both in End.
        JoystickStart();

        CreateTabs();
        CreateLayout();

        // Opens on whatever tab and scope the model already holds.
        ResetTabData(model.tab, model.userScope);
	}

	/// <summary>
	/// 關閉流程
	/// </summary>
	private void End()
	{
        JoystickEnd();

        this.ctrl.End();
		// Clearing model makes any pending load callback return at its null check instead of
		// filling the closed panel.
		this.ctrl = null;
		this.model = null;
	}

    #region joystick
    /// <summary>
    /// 開手把
    /// </summary>
    private void JoystickStart()
    {
        cursorAct = TSRootBehaviour<MainController>.Instance.cursorCtrl.GetAndDisableCursorActive();
        // PushSelectObject is paired with PopSelectObject in JoystickEnd.
        Singleton<PlatformControllerManager>.Instance.PushSelectObject();
    }

    /// <summary>
    /// 關手把
    /// </summary>
    private void JoystickEnd()
    {
        TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive(cursorAct);
        Singleton<PlatformControllerManager>.Instance.PopSelectObject();
    }
    #endregion

    /// <summary>
    /// 建立UI Tabs
    /// </summary>
    private void CreateTabs()
    {
        tabBases = new List<UISocialTabBase>();

        // Enum.GetValues returns the values in ascending order, so the tab at list position i is
        // created from the i-th value.
        var values = Enum.GetValues(typeof(EnumUISocialTab));
        foreach (var i in values)
        {
            var obj = tabPrefab.InstantiateForUGUI(tabGrid.transform);
            var tabBase = obj.GetComponent<UISocialTabBase>();
            tabBase.Init((EnumUISocialTab)i, OnTabClick);
            tabBases.Add(tabBase);
        }
    }

    /// <summary>
    /// 建立 UI layout
    /// </summary>
	private void CreateLayout()
	{
		// The local-user layout gets a fixed title here; only dataLayout changes title per scope.
		this.myLayout = layoutPrefab.InstantiateForUGUI(this.winGrid.transform).GetComponent<UISocialLayoutBase>();
        this.myLayout.SetTitle("UISocial_LayoutTitle_Me");

        this.dataLayout = layoutPrefab.InstantiateForUGUI(this.winGrid.transform).GetComponent<UISocialLayoutBase>();
    }

    /// <summary>
    /// 切換選單
    /// </summary>
    private void ResetTabData(EnumUISocialTab tab, UserScope userScope)
    {
        // Stored first so the load callbacks started below can compare against the tab and scope
        // they were started for.
        model.tab = tab;
        model.userScope = userScope;

        for (int i = 0; i < tabBases.Count; i++)
        {
            if(i == (int)tab)
            {
                tabBases[i].SetSelect(true);
            }
            else
            {
                tabBases[i].SetSelect(false);
            }
        }

        // Every optional element is hidden first; the scope and tab cases below turn back on only
        // what they need.
        layoutScore.SetActive(false);
        btnSwitch.gameObject.SetActive(false);
        switchHotKey.gameObject.SetActive(false);
        btnSwitchImg_World.SetActive(false);
        btnSwitchImg_Friend.SetActive(false);

        switch (userScope)
        {
            // The switch image shown is the opposite scope: global shows the friend image,
            // friends-only shows the world image. Any other scope leaves both hidden and the data
            // title unchanged.
            case UserScope.Global:
                dataLayout.SetTitle("UISocial_LayoutTitle_World");
                btnSwitchImg_Friend.SetActive(true);
                break;
            case UserScope.FriendsOnly:
                dataLayout.SetTitle("UISocial_LayoutTitle_Friends");
                btnSwitchImg_World.SetActive(true);
                break;
            default:
                break;
        }

        // Hides the previous tab's rows; the loads reactivate only the items they fill.
        for (int j = 0; j < itemPool.objPool.Count; j++)
        {
            itemPool.objPool[j].gameObject.SetActive(false);
        }

        // Focus sits on close until data arrives.
        Singleton<PlatformControllerManager>.Instance.SetSelectObject(btnClose);

        ctrl.Connecting(true);
        // Runs when a load ends: clears the connecting flag and sets the scrollbar to 1 (the top
        // of a vertical scrollbar). If an item was given, it is focused and centered.
        Action<GameObject> callback = (obj) => {
            ctrl.Connecting(false);

            scrollbar.value = 1f;

            if(null != obj)
            {
                Singleton<PlatformControllerManager>.Instance.SetSelectObject(obj);
                scrollRectEnsureVisible.CenterOnItem(obj.transform as RectTransform);
            }
        };
        switch (tab)
        {
            // Achievements hide the local-user layout and show the score counter; the switch
            // button stays hidden, so scope has no effect here.
            case EnumUISocialTab.Achievement:
                title.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UISocial_Title_Achieve");

                this.myLayout.Show(false, false);
                this.dataLayout.Show(true, false);
                layoutScore.SetActive(true);

                LoadAchievement(callback);

                break;
            case EnumUISocialTab.Leaderboard_Scan:
                title.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UISocial_Title_Scanner");

                this.myLayout.Show(true, true);
                this.dataLayout.Show(true, true);
                btnSwitch.gameObject.SetActive(true);
                switchHotKey.OnResetPlatformCtrl(Singleton<PlatformControllerManager>.Instance.nowControl);

                LoadLeaderboard(tab, userScope, callback);
                break;
            case EnumUISocialTab.Leaderboard_Colle:
                title.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UISocial_Title_Collector");

                this.myLayout.Show(true, true);
                this.dataLayout.Show(true, true);
                btnSwitch.gameObject.SetActive(true);
                switchHotKey.OnResetPlatformCtrl(Singleton<PlatformControllerManager>.Instance.nowControl);

                LoadLeaderboard(tab, userScope, callback);
                break;
            default:
                // Any tab value not handled above throws.
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// 取得物件池物件
    /// </summary>
    private UISocialItemBase GetItemPoolItem()
    {
        var item = this.itemPool.GetPoolObject<UISocialItemBase>();
        // Every item reports selection to OnItemSelect so a focused row scrolls into view.
        item.SetOnSelect(OnItemSelect);

        return item;
    }

    #region Achievement
    /// <summary>
    /// 讀取成就
    /// </summary>
    private void LoadAchievement(Action<GameObject> callback)
    {
        // Loads in two stages, descriptions then the player's achievements. Each stage returns if
        // the model was cleared or the tab changed meanwhile, so stale results are dropped.
        model.LoadAchievementDesc(achiDescs =>
        {
            if (null == model || model.tab != EnumUISocialTab.Achievement) return;
            model.LoadAchievements(achis =>
            {
                if (null == model || model.tab != EnumUISocialTab.Achievement) return;
                // Count of loaded achievement records over count of descriptions, padded to two
                // digits: 3 and 12 give "03/12".
                scoreText.text = string.Format("{0:00}/{1:00}", achis.Length, achiDescs.Length);

                GameObject selectItem = null;
                // One row per description, in description order, paired by id with the player's
                // record, or null if the player has none for it.
                foreach (var achiDesc in achiDescs)
                {
                    var item = GetItemPoolItem();

                    IAchievement achi = null;
                    for (int i = 0; i < achis.Length; i++)
                    {
                        if (achis[i].id == achiDesc.id)
                        {
                            achi = achis[i];
                            break;
                        }
                    }
                    item.Init(achiDesc, achi);
                    item.transform.SetParent(dataLayout.grid.transform);
                    // SetAsLastSibling keeps grid order equal to description order even when
                    // reused pool items already sit in the grid.
                    item.transform.SetAsLastSibling();
                    item.gameObject.SetActive(true);

                    if(null == selectItem)
                    {
                        selectItem = item.gameObject;
                    }                    
                }
                callback(selectItem);
            });
        });
    }
    #endregion

    #region leaderboard
    /// <summary>
    /// 讀取排行榜
    /// </summary>
    private void LoadLeaderboard(EnumUISocialTab tab, UserScope userScope, Action<GameObject> callback)
    {
        var leaderboardId = string.Empty;
        // Requests ranks 1 to 25.
        Range range = new Range(1, 25);

        // Maps the tab to a leaderboard id through the enum name. Only the two leaderboard tabs
        // call this.
        switch (tab)
        {
            case EnumUISocialTab.Leaderboard_Scan:
                leaderboardId = EnumGameCenterLeaderBoardId.Leaderboard_TotalScan.ToString();
                break;
            case EnumUISocialTab.Leaderboard_Colle:
                leaderboardId = EnumGameCenterLeaderBoardId.Leaderboard_Collection.ToString();
                break;
        }
        // lb is declared before the call so the lambda can read the object LoadLeaderboard
        // returns. If the callback runs before the assignment, lb is still null, and the branch
        // below logs it and reports no selection.
        ILeaderboard lb = null;
        lb = model.LoadLeaderboard(leaderboardId, range, userScope, success => {
            // The staleness check includes scope, because a switch keeps the tab but changes the
            // scope.
            if (null == model || model.tab != tab || model.userScope != userScope) return;
            if (success)
            {
                if (null == lb)
                {
                    callback(null);
                    Debug.LogError("UISocial View LoadLeaderboard is null");
                    return;
                }
                GameObject selectItem = null;

                // A row for the local user is added to myLayout only when its rank is not -1; that
                // row then becomes the focus target.
                if (lb.localUserScore.rank != -1)
                {
                    var item = GetItemPoolItem();
                    item.InitLeaderboard(model.localUser, lb.localUserScore);

                    item.transform.SetParent(myLayout.grid.transform);
                    item.gameObject.SetActive(true);

                    if(null == selectItem)
                    {
                        selectItem = item.gameObject;
                    }                
                }
                // Gathers every score's user id so all profiles come from one LoadUsers call.
                var userIds = new List<string>();
                foreach (var score in lb.scores)
                {
                    userIds.Add(score.userID);
                }

                model.LoadUsers(userIds.ToArray(), (userProfiles) => {
                    if (null == model || model.tab != tab || model.userScope != userScope) return;
                    // The outer loop over scores keeps leaderboard order. A score whose user has
                    // no returned profile gets no row. Focus goes to the local user's row if
                    // present, otherwise to the first data row.
                    foreach (var score in lb.scores)
                    {
                        foreach (var user in userProfiles)
                        {
                            if (score.userID == user.id)
                            {
                                var item = GetItemPoolItem();
                                item.InitLeaderboard(user, score);

                                item.transform.SetParent(dataLayout.grid.transform);
                                item.gameObject.SetActive(true);

                                if(null == selectItem)
                                {
                                    selectItem = item.gameObject;
                                }
                                break;
                            }
                        }
                    }
                    callback(selectItem);
                });
            }
            else
            {
                // On failure the callback gets null, so rows stay hidden and focus stays on close.
                callback(null);
            }
        });
        
    }
    #endregion

    #region click
    private void OnCloseClick(GameObject obj)
    {
        End();
    }

    private void OnSwitchClick(GameObject obj)
    {
        // Flips between global and friends-only and keeps the tab. Analytics are sent only when
        // going from global to friends on a leaderboard tab; any other scope is passed through
        // unchanged.
        var switchTo = model.userScope;
        switch (model.userScope)
        {
            case UserScope.Global:
                switchTo = UserScope.FriendsOnly;
                switch (model.tab)
                {
                    case EnumUISocialTab.Leaderboard_Scan:
                        Singleton<AnalyticManager>.Instance.SendUISocialScannerLBFriend(Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);
                        break;
                    case EnumUISocialTab.Leaderboard_Colle:
                        Singleton<AnalyticManager>.Instance.SendUISocialColleLBFriend(Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);
                        break;
                }
                break;
            case UserScope.FriendsOnly:
                switchTo = UserScope.Global;
                break;
        }
        ResetTabData(model.tab, switchTo);
    }

    private void OnTabClick(EnumUISocialTab tab)
    {
        // Reloads with the current scope, then sends an enter event only for the two leaderboard
        // tabs.
        ResetTabData(tab, model.userScope);

        switch (tab)
        {
            case EnumUISocialTab.Leaderboard_Scan:
                Singleton<AnalyticManager>.Instance.SendUISocialScannerLBEnter(Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);
                break;
            case EnumUISocialTab.Leaderboard_Colle:
                Singleton<AnalyticManager>.Instance.SendUISocialColleLBEnter(Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);
                break;
        }
    }

    private void OnItemSelect(GameObject obj)
    {
        scrollRectEnsureVisible.CenterOnItem(obj.transform as RectTransform);
    }
    #endregion
}
