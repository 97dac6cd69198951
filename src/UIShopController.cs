/*
 * Builds and runs an in-app purchase shop screen. Init, called from Awake, makes one item per IAP
 * data row under a container chosen by category, makes tab buttons for non-empty containers and
 * picks a starting tab. Show stores the callbacks, saves cursor and controller selection, blocks
 * input with connectBlock and asks MainController for product data; OnRequestProductData fills in
 * the items, checks pending purchases and lifts the block. SelectTab switches the visible
 * container and moves controller focus. Closing restores cursor and selection and then destroys
 * the object. So does a purchase that leaves the full game owned when a select callback was given.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using System.Collections.Generic;
using SolvoVik.Utilities;
using SolvoVik.Utilities.UGUI;
using Prime31;

public enum EnumShopTab{
	Game,
	Fashion,
	Misc,
}

public class UIShopController : TSBaseBehaviour{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy; OnRequestProductData checks it because the fetch can
	/// return after the shop is gone.
	/// </summary>
	public static bool isInstance = false;

	public GameObject 	closeBtn;
    public ScrollRect 	scrollRect;
	public Scrollbar	scrollbar;
    public UGUIDynamicScrollbar dynamicScrollBar;
	
	public GameObject 	connectBlock;

	public Text titleText;

	public GameObject shopItemPrefab;
	public Transform categoryUnlock;
	public Transform categoryFashion;
	public Transform categoryMisc;

    public Button restoreBtn;
    public Button redeemBtn;

	public GameObject tabPrefab;
	public Transform tabGroupTrans;
	/// <summary>
	/// Kept in creation order, which follows the enum order; OnNextTab and OnLastTab step through
	/// this list.
	/// </summary>
	private List<UIShopTabBase> tabs = new List<UIShopTabBase>();
	private EnumShopTab nowTab;

	private List<UIShopItemBaseCtrl> itemCtrls = new List<UIShopItemBaseCtrl>();

	private System.Action closeCallback;
	/// <summary>
	/// Non-null only when Show gets a second argument; CheckUISelectResult uses it to end the shop
	/// early after a purchase.
	/// </summary>
	private System.Action<string> uiSelectCallback;

	private UGUIScrollMouseWheel scrollMouseWheel;

	/// <summary>
	/// Cursor state saved by JoystickStart and put back by JoystickEnd.
	/// </summary>
	private bool cursorAct;

	public ScrollRectEnsureVisible scrollRectEnsureVisible;

	/// <summary>
	/// False until Show and while the redeem prompt is open; gates the back and tab hotkey
	/// handlers.
	/// </summary>
	private bool enableHotkey;

	public UIHotkeySwitcher[] tabHotkeys;

	void Awake(){
		isInstance = true;
		connectBlock.SetActive (false);

		EventTriggerListener.Get (closeBtn).onClick = OnCloseBtnClick;
		restoreBtn.onClick.AddListener (OnRestoreBtnClick);
		redeemBtn.onClick.AddListener (OnRedeemBtnClick);

		EventTriggerListener.Get (closeBtn).onSubmit = OnCloseBtnClick;

		ShowRestoreBtn (false);
		
		ShowRestoreBtn (false);
		ShowRedeemBtn (false);

		// Added if missing because SelectTab and ResetProducts call Reset on it.
		scrollMouseWheel = scrollRect.GetComponent<UGUIScrollMouseWheel> ();
		if (null == scrollMouseWheel)
			scrollMouseWheel = scrollRect.gameObject.AddComponent<UGUIScrollMouseWheel> ();

		// Runs here so items, tabs and nowTab exist before Show reads them.
		Init ();
	}

	void OnEnable(){
		// These five subscriptions are matched by removals in OnDisable.
		PlatformControllerManager.Instance.RegisterOnBackDown (OnBack);
		PlatformControllerManager.Instance.onShopDown += OnBack;
		PlatformControllerManager.Instance.onNextTab += OnNextTab;
		PlatformControllerManager.Instance.onLastTab += OnLastTab;
		PlatformControllerManager.Instance.onSteamIAPDown += OnBack;
	}

	/// <summary>
	/// Each removal runs only while applicationIsInstance is true; if it is false, the handlers
	/// stay attached.
	/// </summary>
	void OnDisable(){
		if(PlatformControllerManager.applicationIsInstance){
			PlatformControllerManager.Instance.DeregisterOnBackDown (OnBack);
		}
		if(PlatformControllerManager.applicationIsInstance){
			PlatformControllerManager.Instance.onShopDown -= OnBack;
		}
		if(PlatformControllerManager.applicationIsInstance){
			PlatformControllerManager.Instance.onNextTab -= OnNextTab;
		}
		if(PlatformControllerManager.applicationIsInstance){
			PlatformControllerManager.Instance.onLastTab -= OnLastTab;
		}
		if(PlatformControllerManager.applicationIsInstance){
			PlatformControllerManager.Instance.onSteamIAPDown -= OnBack;
		}
	}
	
	/// <summary>
	/// isDown is ignored; the shop closes only while hotkeys are on and the connect block is
	/// hidden, so not while products load.
	/// </summary>
	void OnBack(bool isDown){
		if (enableHotkey && !connectBlock.activeInHierarchy)
			OnCloseBtnClick (closeBtn);
	}

	void OnNextTab(bool isDown){
		if (enableHotkey && !connectBlock.activeInHierarchy) {
			// If nowTab has no button, index stays -1, so next picks the first tab and previous
			// gives -2 and does nothing. With tabs [Game, Fashion] on Fashion, next gives 2 and is
			// ignored: there is no wraparound.
			int index = -1;
			for(int i = 0; i < tabs.Count; i++){
				if (nowTab == tabs[i].theTab) {
					index = i;
					break;
				}
			}
			index++;
			if(index >= 0 && index < tabs.Count)
				SelectTab (tabs [index].theTab);
		}
	}

	void OnLastTab(bool isDown){
		if (enableHotkey && !connectBlock.activeInHierarchy) {
			int index = -1;
			for(int i = 0; i < tabs.Count; i++){
				if (nowTab == tabs[i].theTab) {
					index = i;
					break;
				}
			}
			index--;
			if(index >= 0 && index < tabs.Count)
				SelectTab (tabs [index].theTab);
		}
	}

	void OnDestroy(){
		isInstance = false;
	}

	/// <summary>
	/// Polls the Android back button every physics step; unlike OnBack it does not check
	/// enableHotkey.
	/// </summary>
	private void FixedUpdate(){
        if (PlatformControllerManager.Instance.AndroidBackBtnDown() && !connectBlock.activeInHierarchy)
           OnCloseBtnClick(closeBtn);
	}

	private void Init(){
		// Unlock rows go under categoryUnlock, Fashion under categoryFashion and Store under
		// categoryMisc. Social is mapped to categoryMisc and then cleared below, so it gets no
		// item. Unknown categories are logged and skipped.
		List<IAPData> iapData = Singleton<GoogleDataLinker>.Instance.IAPDataView.datas;

		itemCtrls.Clear ();
		for (int i = 0; i < iapData.Count; i++) {
			Transform parent = null;
			switch(iapData [i].category){
			case EnumIAPCategory.Unlock:
				parent = categoryUnlock;
				break;
			case EnumIAPCategory.Fashion:
				parent = categoryFashion;
				break;
			case EnumIAPCategory.Store:
			case EnumIAPCategory.Social:
				parent = categoryMisc;
				break;
			default:
				Debug.LogError ("UIShopCtrl category ERROR: " + iapData [i].category);
				break;
			}

			if ( iapData [i].category == EnumIAPCategory.Social) {
				parent = null;
			}

			if (null != parent) {
				GameObject itemObj = TSUtil.InstantiateForUGUI (shopItemPrefab, parent);
				UIShopItemBaseCtrl itemCtrl = itemObj.GetComponent<UIShopItemBaseCtrl> ();
				// An instance without the item component stays in the container but is not tracked
				// or given data.
				if (null != itemCtrl) {
					itemCtrls.Add (itemCtrl);
					itemCtrl.Init (iapData [i], OnProductBuyDone, false  ,OnItemSelect);
				}
			}
		}

		tabs.Clear();
		// Integers 0 to 2 are parsed by value into Game, Fashion and Misc. Misc is always skipped,
		// so at most two tabs are made. Game is added if its container has items or a restore or
		// redeem button is active; Awake has just hidden both.
		for (int i = 0; i < 3; i++) {
			try{
				EnumShopTab tab = (EnumShopTab)System.Enum.Parse (typeof(EnumShopTab), i.ToString ());
				bool bIsAdd = true;
				switch(tab){
				case EnumShopTab.Game:
					bIsAdd = CheckCategoryShow (categoryUnlock);
                    if (restoreBtn.gameObject.activeSelf || redeemBtn.gameObject.activeSelf)
                        bIsAdd = true;
                    break;
				case EnumShopTab.Fashion:
					bIsAdd = CheckCategoryShow (categoryFashion);
					break;
				case EnumShopTab.Misc:
					continue;
				}
				if(!bIsAdd)
					continue;
				GameObject theTab = TSUtil.InstantiateForUGUI (tabPrefab, tabGroupTrans);
				UIShopTabBase theTabBase = theTab.GetComponent<UIShopTabBase> ();
				theTabBase.Init (tab, OnTabClick);
				tabs.Add (theTabBase);
			}catch{
				Debug.LogError ("UIShopController Init EnumShopTab Convert Error: " + i);
			}
		}

		// Game is the start unless FULL_GAME is owned; then Fashion is used if it has items. A tab
		// with no button falls back to the first created tab. With no tabs at all, nowTab is left
		// as chosen.
		nowTab = EnumShopTab.Game;
		if (!Singleton<SaveInfoManager>.Instance.CheckProduct (EnumProduct.FULL_GAME)) {
			nowTab = EnumShopTab.Game;
		} else {
			nowTab = EnumShopTab.Fashion;
			if(!CheckCategoryShow (categoryFashion))
				nowTab = EnumShopTab.Game;
		}

		bool bCheckInAvailableTabs = false;
		for (int i = 0; i < tabs.Count; i++) {
			if (tabs [i].theTab == nowTab) {
				bCheckInAvailableTabs = true;
				break;
			}
		}
		if (!bCheckInAvailableTabs && tabs.Count > 0) {
			nowTab = tabs [0].theTab;
		}
	}
	
	/// <summary>
	/// The connect block goes up before the fetch and stays until OnRequestProductData hides it.
	/// The final focus call passes true because items may not be active in the hierarchy yet.
	/// </summary>
	public void Show(System.Action callback, System.Action<string> 	uiSelectCallbackAct = null){
		uiSelectCallback = uiSelectCallbackAct;
		closeCallback = callback;

		JoystickStart ();

		enableHotkey = true;

		ResetTitleText (nowTab);
		
		cacheGameObj.SetActive(true);
		
		FixUnityAnimatorBug.SkipAnimatorFirstFrame (cacheGameObj.GetComponent<Animator> ());

		ShowConnectBlock (true);

		ResetProducts ();

		TSRootBehaviour<MainController>.Instance.FetchShopProducts (OnRequestProductData);

		SelectTab (nowTab);

		ResetSelectableObject (nowTab, true);
	}

	/// <summary>
	/// Matched by JoystickEnd on each close path, called once before the object is destroyed.
	/// </summary>
	private void JoystickStart(){
		cursorAct = TSRootBehaviour<MainController>.Instance.cursorCtrl.GetAndDisableCursorActive ();
		PlatformControllerManager.Instance.PushSelectObject ();
	}

	private void JoystickEnd(){
		TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive (cursorAct);
		PlatformControllerManager.Instance.PopSelectObject ();
	}

	public void ShowConnectBlock(bool isShow){
		connectBlock.SetActive (isShow);
	}

	private void ShowRestoreBtn(bool isShow){
		// The argument is overwritten, so every call hides the button, including SelectTab for
		// Game; ShowRedeemBtn does the same.
		isShow = false;
		restoreBtn.gameObject.SetActive (isShow);
	}
	
	private void ShowRedeemBtn(bool isShow){
		isShow = false;
		redeemBtn.gameObject.SetActive (isShow);
	}

	/// <summary>
	/// True when the container has at least one child; this decides tab creation and container
	/// visibility.
	/// </summary>
	private bool CheckCategoryShow (Transform categroy){
		if (0 >= categroy.childCount)
			return false;
		return true;
	}

	/// <summary>
	/// An empty container stays hidden even when asked to show.
	/// </summary>
	private void ShowCategory(Transform categroy, bool isShow){
		if (!CheckCategoryShow (categroy))
			isShow = false;
		categroy.gameObject.SetActive (isShow);
	}

	private void ResetTitleText(EnumShopTab tab){
		switch (tab) {
			case EnumShopTab.Game:
			// Any unlisted value uses the Game title.
			default:
				titleText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString ("UIShop_Title_Game");
				break;
			case EnumShopTab.Fashion:
				titleText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString ("UIShop_Title_Fashion");
				break;
			case EnumShopTab.Misc:
				titleText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString ("UIShop_Title_Misc");
				break;
		}
	}

	private void SelectTab(EnumShopTab selTab){
		nowTab = selTab;

		ResetTitleText (selTab);
		
		for (int i = 0; i < tabs.Count; i++) {
			tabs [i].SetSelect (nowTab);
		}

		switch (nowTab) {
			case EnumShopTab.Game:
				ShowCategory (categoryUnlock, true);
				ShowCategory (categoryFashion, false);
				ShowCategory (categoryMisc, false);
				ShowRestoreBtn (true);
                ShowRedeemBtn(true);
                break;
			case EnumShopTab.Fashion:
				ShowCategory (categoryUnlock, false);
				ShowCategory (categoryFashion, true);
				ShowCategory (categoryMisc, false);
                ShowRestoreBtn (false);
                ShowRedeemBtn(false);
                break;
			case EnumShopTab.Misc:
				ShowCategory (categoryUnlock, false);
				ShowCategory (categoryFashion, false);
				ShowCategory (categoryMisc, true);
                ShowRestoreBtn (false);
                ShowRedeemBtn(false);
                break;
		}

		ResetSelectableObject (nowTab);

		// The scrollbar is set to 1 and the wheel reset waits for the end of the frame, after this
		// frame's layout changes.
		scrollbar.value = 1f;
        dynamicScrollBar.UpdateScrollBar(false);
        StartCoroutine(TSUtil.WaitForEndOfFrame(()=>{
			scrollMouseWheel.Reset();
		}));
	}

	public void ResetSelectableObject(){
		ResetSelectableObject (nowTab);
	}

	/// <summary>
	/// Forces a canvas layout, then focuses the current button of the first child in the tab's
	/// container that matches a tracked item. Inactive children are skipped unless inactive is
	/// true. Example: Fashion with an inactive first child and an active second child focuses the
	/// second. If no child matches or the container is empty, the close button gets focus.
	/// </summary>
	private void ResetSelectableObject(EnumShopTab selTab, bool inactive = false){

		Canvas.ForceUpdateCanvases ();

		Transform parent = null;
		switch (selTab) {
			case EnumShopTab.Game:
				parent = categoryUnlock;
				break;
			case EnumShopTab.Fashion:
				parent = categoryFashion;
				break;
			case EnumShopTab.Misc:
				parent = categoryMisc;
				break;
		}

		if (null != parent && parent.childCount > 0) {
			for (int i = 0; i < parent.childCount; i++) {
				Transform itemTransform = parent.GetChild (i);
				if (null == itemTransform)
					continue;
				if(!inactive && !itemTransform.gameObject.activeInHierarchy)
					continue;
				for(int j = 0; j < itemCtrls.Count; j++){
					if(itemTransform.gameObject.Equals(itemCtrls[j].gameObject)){
						Singleton<PlatformControllerManager>.Instance.SetSelectObject(itemCtrls[j].GetNowUseBtn());
						return;
					}
				}
			}
		}
		
		Singleton<PlatformControllerManager>.Instance.SetSelectObject(closeBtn);
	}
	
	/// <summary>
	/// Every tracked item reloads its data; the scroll reset waits until the end of the frame.
	/// </summary>
	public void ResetProducts(bool resetScroll = true){
		Debug.Log ("XXXXXXAAAAAA: itemCtel Count is " + itemCtrls.Count);
		for (int i = 0; i < itemCtrls.Count; i++) {
            itemCtrls [i].ResetData();
		}
		if (resetScroll) {
			StartCoroutine(TSUtil.WaitForEndOfFrame(()=>{
				scrollMouseWheel.Reset();
			}));
		}
	}

	/// <summary>
	/// Refreshes only the first Fashion item whose product_0 parses to targetProduct, then stops;
	/// items with an empty product_0 are skipped.
	/// </summary>
	public void ResetProduct(EnumProduct targetProduct){
		for (int i = 0; i < itemCtrls.Count; i++) {
			if (itemCtrls [i].googleData != null) {
				if (itemCtrls [i].googleData.category == EnumIAPCategory.Fashion
					&& !itemCtrls [i].googleData.product_0.Equals (string.Empty)) {
					EnumProduct tempProduct;
					if (ProductManager.GetEnumProductByString (itemCtrls [i].googleData.product_0, out tempProduct)
						&& targetProduct == tempProduct) {
						itemCtrls [i].ResetData ();
						return;
					}
				}
			}
		}
	}

	/// <summary>
	/// Acts only when Show was given a select callback and FULL_GAME is now owned. Input is
	/// restored, the id is reported and the shop is destroyed without calling closeCallback;
	/// otherwise the shop stays open.
	/// </summary>
	private void CheckUISelectResult(string iapId){
		if (null != uiSelectCallback) {
			if(Singleton<SaveInfoManager>.Instance.CheckProduct(EnumProduct.FULL_GAME)){
				JoystickEnd();
				
				uiSelectCallback(iapId);
				
				Destroy (gameObject);
			}
		}
	}

	/// <summary>
	/// A late reply after destruction is dropped; a null list only lifts the block.
	/// </summary>
	private void OnRequestProductData(List<IAPProduct> products){
		if (!isInstance) {
			Debug.LogWarning ("OnRequestProductData call but gameobject is Destroy");
			return;
		}
		
        if (null == products)
        {
            ShowConnectBlock(false);
            Debug.LogWarning("OnRequestProductData products null");
            return;
        }

		// Each item is matched by its iap_id after conversion by ExchangeOpusIdToCISsku; items
		// with no match keep their earlier data.
		for (int i = 0; i < itemCtrls.Count; i++) {
			if(itemCtrls[i].googleData != null){
				IAPProduct product = products.Find (t =>
				                                    t.productId.Equals(IAPCN.Instance.ExchangeOpusIdToCISsku(itemCtrls[i].googleData.iap_id))

				);
				if (null != product)
					itemCtrls[i].SetProductData(product);
			}
            else
            {
                Debug.Log("XAXAXAXAXAXA: itemCtrls[" + i + "].googleData is null");
            }
		}

		ProductManager.CheckRestoreIAP ();

		ResetProducts ();
		ResetSelectableObject (nowTab);
		// The block is lifted as soon as this query is sent, not when CheckProcessedItemCallback
		// runs.
		PELTARO.IAPManager.instance.QueryAllPurchase(CheckProcessedItemCallback);
ShowConnectBlock(false);
	}
	
	/// <summary>
	/// Acts only on the result "OK". Each unprocessed deal's PayItem is split on '*', and its first
	/// part goes to the first item controller. All collected transaction ids are marked processed
	/// in one call when there is at least one.
	/// </summary>
	public void CheckProcessedItemCallback(string result, string id, List<PELTARO.IAPDeal> unprocessedlist, List<PELTARO.IAPDeal> processedlist)
	{
		if (result.Equals("OK"))
		{
			Debug.Log("unporcessedlist's count is : " + unprocessedlist.Count);
			List<string> purchasedlist = new List<string>();
			foreach (PELTARO.IAPDeal each in unprocessedlist) {
				Debug.Log (string.Format ("Unprocessed IAP TransactionID:{0},PayItem:{1}", each.TransactionID, each.PayItem));
				purchasedlist.Add (each.TransactionID);
				string[] items = each.PayItem.Split ('*');

				if(itemCtrls != null && items[0] != null)
					itemCtrls [0].ProcessPurchasedItem (items[0]);
			}
			if (purchasedlist.Count > 0)
			{
				PELTARO.IAPManager.instance.MakePurchaseProcessed(purchasedlist, null);
			}
		}
	}
	
	/// <summary>
	/// Input is restored before the callback so the caller sees its own selection; destruction
	/// comes last.
	/// </summary>
	private void OnCloseBtnClick(GameObject obj){
		TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_BtnClose);
		
		JoystickEnd();
		
		if (null != closeCallback)
			closeCallback ();

		Destroy (gameObject);
	}

	/// <summary>
	/// Only plays the click sound.
	/// </summary>
	private void OnRestoreBtnClick(){
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD (AudioRoomHUD.AudioCallType.BtnIAP);
	}

	private void OnRedeemBtnClick(){
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD (AudioRoomHUD.AudioCallType.BtnIAP);
		int oldIndex = TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.GetSiblingIndex ();
		TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling ();

		// Hotkeys are off while the prompt is open, so back or tab input cannot act on the shop
		// behind it; the callback turns them back on.
		enableHotkey = false;
		TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirmInput (
			ConstValue.SYSTEM_AVATAR_IMG, 
			ConstValue.SYSTEM_AVATAR_NAME_LOCKEY, 
			ConstValue.LOCKEY_INPUT_REDEEM,
			(bool isYes, string code)=>{
				enableHotkey = true;
				// A confirmed code goes straight to the retry notice; cancel only restores the
				// sibling order.
				if(isYes){
					OnRedeemFailed(oldIndex);
				}else{
					TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex (oldIndex);
				}
			}
		);
	}

	/// <summary>
	/// Hides the connect block, shows the retry notice on top and restores the saved sibling order
	/// when it is dismissed.
	/// </summary>
	private void OnRedeemFailed(int oldIndex){
		ShowConnectBlock (false);
		TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling();			
		TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowNotification(
			ConstValue.SYSTEM_AVATAR_IMG, 
			ConstValue.SYSTEM_AVATAR_NAME_LOCKEY, 
			TSSingleton<LocalizationManager>.Instance.GetLocalizationString(ConstValue.LOCKEY_REDEEM_INPUT_RETRY),
			()=>{
				TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex (oldIndex);
		});	
	}

	/// <summary>
	/// Given to every item in Init as its purchase-done callback.
	/// </summary>
	private void OnProductBuyDone(string iapId){
		CheckUISelectResult (iapId);
	}
	
	private void OnTabClick(UIShopTabBase tabBase){
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD (AudioRoomHUD.AudioCallType.BtnIAP);
		SelectTab (tabBase.theTab);
	}
	
	/// <summary>
	/// Scrolls to center only under joystick control; other inputs leave the scroll position alone.
	/// </summary>
	private void OnItemSelect(GameObject selectItem){
		if (Singleton<PlatformControllerManager>.Instance.nowControl != EnumPlatformControl.JOYSTICK)
			return;
		scrollRectEnsureVisible.CenterOnItem (selectItem.transform as RectTransform);
	}
}
