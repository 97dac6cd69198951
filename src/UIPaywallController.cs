/*
 * Shows one purchasable item in a modal and waits until the player goes to the full shop, cancels,
 * or has the full game recorded as owned. Show saves the cursor state, pushes the current UI
 * selection, creates the item from the prefab and asks for store product data, which arrives later
 * in OnRequestProductData. End undoes JoystickStart, runs the stored callback and destroys this
 * object. The shop path hides this object, which stops the back-input handler, and passes End to
 * the shop as its close action.
 */
#define DEF_DISABLE_DEBUGLOG
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The paywall UI that asks the user to buy/subscribe.</summary>
public class UIPaywallController : MonoBehaviour
{
	public GameObject shopBtn;
	public GameObject shopItemPrefab;
	public Transform windowShopTrans;
	public Image avatarImg;
	public Text avatarName;

	public GameObject cancelBtn;

	/// <summary>Invoked when finished with the controller. WARN: Not called from OnDestroy.</summary>
	private System.Action closeCallback;
	/// <summary>Shop item displayed on the pamywall for purchase.</summary>
	private UIShopItemBaseCtrl paywallProductCtrl;
	/// <summary>Saved cursor state to restore when finished.</summary> 
	private bool cursorAct;

	private void Awake() 
	{
		// Click and submit both route to the same handlers, so pointer and controller input behave
		// alike.
		EventTriggerListener.Get(shopBtn).onClick = OnShopBtnClick;
		EventTriggerListener.Get(cancelBtn).onClick = OnCancelBtnClick;
		EventTriggerListener.Get(shopBtn).onSubmit = OnShopBtnClick;
		EventTriggerListener.Get(cancelBtn).onSubmit = OnCancelBtnClick;

		cancelBtn.SetActive(false);
	}

	/// <summary>WARN: Not called from OnDestroy.</summary> 
	private void End()
	{
		JoystickEnd();
		
		if(closeCallback != null)
			closeCallback();
		Destroy(gameObject);
	}

	private void OnEnable()
	{
		// Registration follows the active state: Show activating the object registers, and the
		// shop path deactivating it deregisters.
		Singleton<PlatformControllerManager>.Instance.RegisterOnBackDown(OnBack);
	}

	private void OnDisable()
	{
		// The check keeps teardown from touching a manager that no longer exists.
		if (Singleton<PlatformControllerManager>.applicationIsInstance)
		{
			Singleton<PlatformControllerManager>.Instance.DeregisterOnBackDown(OnBack);
		}
	}

	private void OnBack(bool isDown)
	{
		// Back input acts like the shop button rather than closing the paywall.
		OnShopBtnClick(shopBtn);
	}

	public void Show(System.Action callback)
	{
		JoystickStart();
		
		gameObject.SetActive(true);
		FixUnityAnimatorBug.SkipAnimatorFirstFrame(gameObject.GetComponent<Animator>());

		closeCallback = callback;

		IAPData iapData = Singleton<GoogleDataLinker>.Instance.IAPDataView.GetIAPData("com.solvovik.opus01.unlockcomplete");
		
		var element = TSUtil.InstantiateForUGUI(shopItemPrefab, windowShopTrans);
		paywallProductCtrl = element.GetComponent<UIShopItemBaseCtrl>();
		if (null != paywallProductCtrl)
		{
			// Purchases made from the item go to OnBuyProduct.
			paywallProductCtrl.Init(iapData, OnBuyProduct, true, null);
			Singleton<PlatformControllerManager>.Instance.SetSelectObject(paywallProductCtrl.GetNowUseBtn());
		}
		else
		{
			// Without the item component, controller focus falls back to the shop button.
			Singleton<PlatformControllerManager>.Instance.SetSelectObject(shopBtn);
		}
		
		TSRootBehaviour<MainController>.Instance.FetchShopProducts(OnRequestProductData);

		Singleton<AnalyticManager>.Instance.ShowPaywall();
	}

	private void JoystickStart()
	{
		// The cursor state is saved before being disabled, so JoystickEnd can restore it; the push
		// here must be matched by the single pop in JoystickEnd.
		cursorAct = TSRootBehaviour<MainController>.Instance.cursorCtrl.GetAndDisableCursorActive();
		Singleton<PlatformControllerManager>.Instance.PushSelectObject();
	}

	private void JoystickEnd()
	{
		TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive(cursorAct);
		Singleton<PlatformControllerManager>.Instance.PopSelectObject();
	}
	
	private void OnRequestProductData(System.Collections.Generic.List<Prime31.IAPProduct> products)
	{
		if(products == null)
		{
			Debug.LogWarning("Paywall OnRequestProductData products null");
			return;
		}

		if (paywallProductCtrl.googleData != null) 
		{
			// The item's id is converted before comparison; when no product matches, the item
			// keeps its existing data, but ResetData still runs.
			var productResult = products.Find(t => t.productId.Equals(IAPCN.Instance.ExchangeOpusIdToCISsku(paywallProductCtrl.googleData.iap_id)));
			if(productResult != null)
				paywallProductCtrl.SetProductData(productResult);
		}
		paywallProductCtrl.ResetData();
	}
	
	private void OnBuyProduct(string iapID)
	{
		Singleton<AnalyticManager>.Instance.SendPaywallSelect(EnumPaywallSelect.Purchase);
		// A purchase attempt is always reported, but the paywall closes only when the full game is
		// recorded as owned afterward.
		if(Singleton<SaveInfoManager>.Instance.CheckProduct(EnumProduct.FULL_GAME))
		{
			End();
		}
	}

	private void OnShopBtnClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
		Singleton<AnalyticManager>.Instance.SendPaywallSelect(EnumPaywallSelect.EnterShop);
		// Hiding rather than destroying keeps this object alive, so the shop can call End when it
		// closes.
		gameObject.SetActive(false);
		TSRootBehaviour<UIRootController>.Instance.shopCtrl.Show(End, OnBuyProduct);
	}
	
	private void OnCancelBtnClick(GameObject obj) 
	{
		End();
	}
}
