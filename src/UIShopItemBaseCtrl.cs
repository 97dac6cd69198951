/*
 * Drives one entry in the shop list. Init fills the title, image and description rows and shows
 * one action button chosen by the item's category. SetProductData and ResetData then replace the
 * placeholder price with the store price and swap buttons to match ownership and equipped state.
 * Button clicks run through handlers registered in Awake: buy starts a store purchase whose
 * callback grants items through ProcessPurchasedItem, equip and unequip toggle saved product
 * state, link opens a URL, and free grants a product and opens a URL. Every handler reads the
 * googleData and callbacks stored by Init, so Init must run before any button is used.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;
using SolvoVik.Utilities;


using System.Collections.Generic;

/// <summary>
/// ui shop item
/// </summary>
public class UIShopItemBaseCtrl : MonoBehaviour
{
    /// <summary>
    /// button click
    /// </summary>
    private enum EnumShopBtn
    {
        /// <summary>
        /// Member order is the index into btns, so the inspector array must list the buttons in
        /// this same order; MAX is only the count.
        /// </summary>
        BUY,
        EQUIP,
        UNEQUIP,
        LINK,
        FREE,
        MAX,
    }

    /** param **/
    public IAPData googleData = null;
    /// <summary>
    /// Store-side product details; when set, ResetData shows its currency code and price in place
    /// of the localized buy label.
    /// </summary>
    public IAPProduct productData = null;

    /** ui **/
    public Text titleText = null;
    public Image itemImage = null;

    public Transform itemContentTrans = null;
    public GameObject itemContentPrefab = null;

    public GameObject particleSmall = null;
    public GameObject particleBig = null;

    /** btns **/
    public Button[] btns = new Button[(int)EnumShopBtn.MAX];

    public Text btnBuyPrice = null;
    public Text btnBuySavings = null;

    public GameObject savingBg = null;

    public Image frameImg = null;

    /** cb **/
    bool isPaywall = false;
    /// <summary>
    /// buyCallback receives the item's iap_id after the purchase or free-grant dialog closes;
    /// isPaywall, set by Init, skips the shop connect overlay, the shop refresh and the focus
    /// restore.
    /// </summary>
    System.Action<string> buyCallback = null;
    System.Action<GameObject> onSelect = null;

    /// <summary>
    /// init
    /// </summary>
    void Awake()
    {
        // Index i maps to EnumShopBtn, so btns[0] gets the buy handler and so on; entries past
        // FREE get no click listener but still get the navigation hook.
        for (int i = 0; i < btns.Length; ++i) {
            // setting
            switch ((EnumShopBtn)i) {
                case EnumShopBtn.BUY:
                    btns[i].onClick.AddListener(OnBuyBtnClick);
                    break;
                case EnumShopBtn.EQUIP:
                    btns[i].onClick.AddListener(OnEquipBtnClick);
                    break;
                case EnumShopBtn.UNEQUIP:
                    btns[i].onClick.AddListener(OnUnequipBtnClick);
                    break;
                case EnumShopBtn.LINK:
                    btns[i].onClick.AddListener(OnLinkBtnClick);
                    break;
                case EnumShopBtn.FREE:
                    btns[i].onClick.AddListener(OnFreeBtnClick);
                    break;
            }

            // Every button forwards navigation selection to OnItemSelect, which reports the item
            // root rather than the button itself.
            UGUINavigationCtrl nav = btns[i].gameObject.GetComponent<UGUINavigationCtrl>();
            if (null != nav) {
                nav.onSelect = OnItemSelect;
            }
        }
    }

    public void Init(IAPData setData, System.Action<string> setBuyCallbak = null, bool setPlaywall = false, System.Action<GameObject> onSelectCallback = null)
    {
        googleData = setData;
        buyCallback = setBuyCallbak;
        isPaywall = setPlaywall;
        onSelect = onSelectCallback;

        // Starts from a clean state: all buttons and the savings badge are hidden, and the buy
        // label shows localized text until ResetData swaps in a store price.
        for (int i = 0; i < btns.Length; ++ i) {
            btns[i].gameObject.SetActive(false);
        }
        btnBuySavings.gameObject.SetActive(false);
        savingBg.SetActive(false);

        btnBuyPrice.text = LocalizationManager.Instance.GetLocalizationString("UIShop_Buy");

        /** frame **/
        if (!setData.frameColor.Equals(string.Empty)) {
            // An empty frameColor leaves the frame's existing color untouched.
            frameImg.color = TSUtil.HexToColor(setData.frameColor);
        }


        /** event discount **/
        if (GameSettingController.Instance.discountSetting.ContainsKey(googleData.id)) {
            // The badge shows only when the discount entry exists and is non-empty; an entry
            // holding an empty string hides it, and a missing key leaves it hidden from the reset
            // above.
            string discount = GameSettingController.Instance.discountSetting[googleData.id];
            bool hasDiscount = !string.IsNullOrEmpty(discount);
            btnBuySavings.gameObject.SetActive(hasDiscount);
            savingBg.SetActive(hasDiscount);
            btnBuySavings.text = discount;
        }

        #region ui
        /** details **/
        switch (googleData.category) {

            // ***************************************************************************************************** //
            case EnumIAPCategory.Unlock: {

                    // Each category shows one action button: BUY for Unlock and Fashion, LINK for
                    // Store, FREE for Social; an unknown category logs an error and leaves every
                    // button hidden and the title unset.
                    titleText.text = LocalizationManager.Instance.GetLocalizationString(googleData.title);

                    SetItemImage(googleData.image);

                    btns[(int)EnumShopBtn.BUY].gameObject.SetActive(true);

                    // particle & frame
                    if (googleData.id.Equals("IAP_Unlock_Premium")) {
                        // Only these three ids get an extra particle effect parented to the item
                        // image; other Unlock items get none.
                        TSUtil.Instantiate(particleSmall, itemImage.transform);
                    }
                    else if (googleData.id.Equals("IAP_Unlock_Complete")) {
                        TSUtil.Instantiate(particleBig, itemImage.transform);
                    }
                    else if (googleData.id.Equals("IAP_Unlock_799")) {
                        TSUtil.Instantiate(particleBig, itemImage.transform);
                    }

                    // desc
                    CreateItemContent(LocalizationManager.Instance.GetLocalizationString(googleData.description), false);

                    break;
                }
            // ***************************************************************************************************** //
            case EnumIAPCategory.Fashion: {

                    titleText.text = LocalizationManager.Instance.GetLocalizationString(googleData.title);

                    SetItemImage(googleData.image);

                    CreateItemContent(LocalizationManager.Instance.GetLocalizationString(googleData.description), false);

                    btns[(int)EnumShopBtn.BUY].gameObject.SetActive(true);
                    break;
                }
            // ***************************************************************************************************** //
            case EnumIAPCategory.Store: {

                    titleText.text = LocalizationManager.Instance.GetLocalizationString(googleData.title);

                    SetItemImage(googleData.image);

                    CreateItemContent(LocalizationManager.Instance.GetLocalizationString(googleData.description), false);

                    btns[(int)EnumShopBtn.LINK].gameObject.SetActive(true);
                    break;
                }
            // ***************************************************************************************************** //
            case EnumIAPCategory.Social: {

                    titleText.text = LocalizationManager.Instance.GetLocalizationString(googleData.title);

                    SetItemImage(googleData.image);

                    CreateItemContent(LocalizationManager.Instance.GetLocalizationString(googleData.description), false);

                    btns[(int)EnumShopBtn.FREE].gameObject.SetActive(true);
                    break;
                }
            // ***************************************************************************************************** //
            default:
                Debug.LogError("UIShopItemBaseCtrl Init ERROR: " + googleData.category);
                break;
        }
        #endregion
    }

    public void SetProductData(IAPProduct data)
    {
        // ResetData leaves the price text unchanged while this is null, so call this first for the
        // store price to appear.
        productData = data;
    }

    public void ResetData()
    {
        #region solve localization
        //  check productData to get google localization price.
        if (null != productData) {
            // For example currencyCode "USD" and price 1.99 give "USD 1.99".
            btnBuyPrice.text = string.Format("{0} {1}", productData.currencyCode, productData.price);
        }
        #endregion
        /** check has buy or not **/
        if (null != googleData && !googleData.product_0.Equals(string.Empty)) {
            try {
                // Enum.Parse throws for a product_0 that names no EnumProduct member; the catch
                // below ignores it, so such items keep the buttons Init chose.
                EnumProduct setProduct = (EnumProduct)System.Enum.Parse(typeof(EnumProduct), googleData.product_0);
                bool hasBuyProduct = false;
                // Buttons change only when CheckProduct returns true: FULL_GAME hides the whole
                // item, the listed cosmetic and gift products replace the action button with EQUIP
                // when the out flag is false or UNEQUIP when it is true, and any other product is
                // left as is.
                if (SaveInfoManager.Instance.CheckProduct(setProduct, out hasBuyProduct)) {
                    switch (setProduct) {
                        case EnumProduct.FULL_GAME:
                            gameObject.SetActive(false);
                            break;

                        case EnumProduct.HAT_EMETH:
                        case EnumProduct.HAT_LISA:
                        case EnumProduct.DOG:
                        case EnumProduct.CAT:
                        case EnumProduct.FB_GIFT:
                        case EnumProduct.TWITTER_GIFT:
                        case EnumProduct.WEIBO_GIFT:
                        case EnumProduct.INSTAGRAM_GIFT:
                        case EnumProduct.HAT_ROCKET_EMETH:
                        case EnumProduct.HAT_STARS_LISA:
                        case EnumProduct.SKIN_DARK_EMETH:
                        case EnumProduct.SKIN_PROJECTION_EMETH:
                        case EnumProduct.BODY_ARMOR_EMETH:
                        case EnumProduct.HEAD_ARMOR_EMETH:
                        case EnumProduct.YOUTUBE_GIFT:
                        case EnumProduct.SKIN_SCREW_EMETH:
                        case EnumProduct.SKIN_DOC_EMETH:
                        case EnumProduct.SKIN_CIRCUIT_EMETH:

                            for (int i = 0; i < btns.Length; ++ i) {
                                btns[i].gameObject.SetActive(false);
                            }
                            btns[(int)EnumShopBtn.EQUIP].gameObject.SetActive(!hasBuyProduct);
                            btns[(int)EnumShopBtn.UNEQUIP].gameObject.SetActive(hasBuyProduct);
                            break;
                    }
                }
            } catch {
            }
        }
    }

    void CreateItemContent(string text, bool showDot = true)
    {
        // Each call appends one row under itemContentTrans and nothing here removes earlier rows,
        // so repeated Init calls stack descriptions; the prefab must carry UIShopItemTextBase.
        GameObject itemObj = TSUtil.InstantiateForUGUI(itemContentPrefab, itemContentTrans);
        UIShopItemTextBase item = itemObj.GetComponent<UIShopItemTextBase>();
        item.showText.text = text;
        item.dotObj.SetActive(showDot);
    }

    /// <summary>
    /// Sets the item image.
    /// </summary>
    /// <param name="imgName">Image name.</param>
    void SetItemImage(string imgName)
    {
        // The image stays disabled when the lookup returns null, so a missing sprite shows nothing
        // rather than the previous sprite.
        itemImage.enabled = false;
        Sprite sp = ResourceManager.Instance.GetIAPItemImg(imgName);
        if (null != sp) {
            itemImage.enabled = true;
            itemImage.sprite = sp;
        }
    }

    /// <summary>
    /// Gets the now use button.
    /// </summary>
    /// <returns>The now use button.</returns>
    public GameObject GetNowUseBtn()
    {
        // Returns null for an item whose own active flag is off or that has no visible button;
        // otherwise the first active button in EnumShopBtn order, which callers use as the
        // navigation focus target.
        if (!gameObject.activeSelf) {
            return null;
        }
        for (int i = 0; i < btns.Length; ++ i) {
            if (btns[i].gameObject.activeSelf) {
                return btns[i].gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// Ons the buy button click.
    /// </summary>
    void OnBuyBtnClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);

        if(googleData != null )
        {
            Debug.Log("AAAAAAAAAAAA:" + googleData.id );
            bool isRecivedCallback = false;

            if( !isPaywall) {
                // Outside the paywall the shop shows a blocking overlay while the purchase request
                // is made and hides it once PurchaseItem returns.
                TSRootBehaviour<UIRootController>.Instance.shopCtrl.ShowConnectBlock(true);
            }
            
            // The store is called with the converted sku; ProcessPurchasedItem converts back with
            // ExchangeCISskuToOpusId.
            string iapID = IAPCN.Instance.ExchangeOpusIdToCISsku(googleData.iap_id);
            Debug.Log("AAAAAAAAAAAA:" + iapID);

            // Fallback price and currency for analytics when no entry in the product list has this
            // sku; if several entries match, the last one wins.
            float _price = 6.0f;
            string _currencyCode = "CNY" ;

            List<PELTARO.IAPProductInfo> _list = TSRootBehaviour<MainController>.Instance._IAPProductList ;
            foreach( var p in _list )
            {
                if( p.sku == iapID )
                {
                    _price = (float)p.price ;
                    _currencyCode = p.currencyCode ;
                }
            }

            // Items are granted only when the result string equals "OK"; any other value is only
            // logged.
            PELTARO.IAPManager.instance.PurchaseItem(iapID, string.Empty, delegate (string didSucceed, string userid, List<PELTARO.IAPDeal> unprocessedlist, List<PELTARO.IAPDeal> processedlist) {
                if (didSucceed.Equals("OK"))
                {
                    List<string> transidlist = new List<string>();
                    List<string> ItemIapID = new List<string>();

                    #region unprocessedlist (交易成功，但是需要驗證)

                    Debug.Log("unporcessedlist's count is : " + unprocessedlist.Count);
                    foreach (PELTARO.IAPDeal transdeal in unprocessedlist)
                    {
                        Debug.Log(string.Format("Unprocessed IAP TransactionID:{0},PayItem:{1}", transdeal.TransactionID, transdeal.PayItem));
                        // Only unprocessed deals are granted and acknowledged; deals in
                        // processedlist are logged but not granted again.
                        transidlist.Add(transdeal.TransactionID);

                        // The sku is the text before the first '*' in PayItem; a PayItem without
                        // '*' is used whole.
                        string[] _payvalue = transdeal.PayItem.Split('*');
                        ItemIapID.Add(_payvalue[0]);
                        Debug.Log("SK: " + _payvalue[0] ) ;
                        PELTARO.AnalyticsManager.instance.LogTransaction(transdeal.TransactionID, _payvalue[0], _price, _currencyCode);
                    }
                    #endregion

                    #region processedlist (已驗證成功，這次才收到回應)
                    Debug.Log("processedlist's count is : " + processedlist.Count);
                    foreach (PELTARO.IAPDeal transdeal in processedlist)
                    {
                        Debug.Log(string.Format("Processed IAP TransactionID:{0},PayItem:{1}", transdeal.TransactionID, transdeal.PayItem));
                    }
                    #endregion

                    if (transidlist.Count > 0)
                    {
                        // Marks the handled transaction ids as processed with the purchase
                        // manager; skipped when there are none.
                        PELTARO.IAPManager.instance.MakePurchaseProcessed(transidlist, null);
                    }

                    // isRecivedCallback is captured per click, so if this delegate runs more than
                    // once for one purchase the items are granted only on the first OK result.
                    if( !isRecivedCallback )
                    {
                        isRecivedCallback = true;

                        for (int i = 0; i < ItemIapID.Count; i++)
                        {
                            ProcessPurchasedItem(ItemIapID[i]);
                        }
                    }

                }
                else {
                    Debug.Log("Check result is not OK : " + didSucceed);
                }
            }, null);

            if( !isPaywall) {
                TSRootBehaviour<UIRootController>.Instance.shopCtrl.ShowConnectBlock(false);
            }
        }
    }

    public void ProcessPurchasedItem(string sku)
    {
        // The sku is mapped back to the shop id before granting; the grant's return value does not
        // change what follows.
        if (ProductManager.AddProductByGoogleData(IAPCN.Instance.ExchangeCISskuToOpusId(sku)))
        {
        }
        // Refreshes the shop list and game-side product state so ownership changes show at once,
        // then clears the navigation selection before the dialog takes focus.
        if (!isPaywall) {
            TSRootBehaviour<UIRootController>.Instance.shopCtrl.ResetProducts();
        }
        if (null != TSRootBehaviour<GameController>.Instance) {
            TSRootBehaviour<GameController>.Instance.ResetAllIAPProduct();
        }

        PlatformControllerManager.Instance.CleanSelectObj();
        List<StoryReportData> reports = new List<StoryReportData>();
        StoryReportData nowStoryData = new StoryReportData();
        nowStoryData.type = EnumStoryReportType.NOTE;
        nowStoryData.avatar = ConstValue.SYSTEM_AVATAR_IMG;
        nowStoryData.dialoguer = "Ship";
        nowStoryData.locKey = ConstValue.IAP_THANKFORBUY;
        reports.Add(nowStoryData);

        // After the thank-you dialog closes, focus returns to this item's current button or, if
        // none is visible, the shop picks a selectable; the paywall skips both. buyCallback then
        // gets googleData.iap_id, not the sku argument.
        TSRootBehaviour<UIRootController>.Instance.ShowStoryReportDialog(reports, true, delegate () {
            if (!isPaywall) {
                GameObject useObj = GetNowUseBtn();
                if (null != useObj) {
                    PlatformControllerManager.Instance.SetSelectObject(useObj);
                }
                else {
                    TSRootBehaviour<UIRootController>.Instance.shopCtrl.ResetSelectableObject();
                }
            }
            if (null != buyCallback) {
                buyCallback(googleData.iap_id);
            }
        }, EnumDialogTransferIcon.disable);
    }

    /// <summary>
    /// Ons the equip button click.
    /// </summary>
    void OnEquipBtnClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);

        // Items with no product_0 ignore the click.
        if (null != googleData && !googleData.product_0.Equals(string.Empty)) {
            AnalyticManager.Instance.SendShopEquip(googleData.id);
            EnumProduct setProduct = EnumProduct.FULL_GAME;
            // An unknown product_0 skips the save, but ResetData and the focus move still run.
            if (ProductManager.GetEnumProductByString(googleData.product_0, out setProduct)) {
                SaveInfoManager.Instance.UpdateProduct(setProduct);

                if (null != TSRootBehaviour<GameController>.Instance) {
                    TSRootBehaviour<GameController>.Instance.UpdateIAPProduct(setProduct);
                }

                SaveInfoManager.Instance.SaveGame();
            }
            // ResetData runs before the focus move so button visibility matches the saved state
            // when UNEQUIP is selected.
            ResetData();
            PlatformControllerManager.Instance.SetSelectObject(btns[(int)EnumShopBtn.UNEQUIP].gameObject);
        }
    }

    /// <summary>
    /// Ons the unequip button click.
    /// </summary>
    void OnUnequipBtnClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);

        if (null != googleData && !googleData.product_0.Equals(string.Empty)) {
            EnumProduct setProduct = EnumProduct.FULL_GAME;
            if (ProductManager.GetEnumProductByString(googleData.product_0, out setProduct)) {
                // Same flow as equip with the state set to false; focus then moves to EQUIP.
                SaveInfoManager.Instance.UpdateProduct(setProduct, false);

                if (null != TSRootBehaviour<GameController>.Instance) {
                    TSRootBehaviour<GameController>.Instance.UpdateIAPProduct(setProduct, false);
                }

                SaveInfoManager.Instance.SaveGame();
            }
            ResetData();
            PlatformControllerManager.Instance.SetSelectObject(btns[(int)EnumShopBtn.EQUIP].gameObject);

        }
    }

    /// <summary>
    /// Ons the link button click.
    /// </summary>
    void OnLinkBtnClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);

        AnalyticManager.Instance.SendShopProductBuyBtnClick(googleData.id);

        // Only the IAP_STORE_OPUS2 entry gets extra parameters, the platform and current language
        // name, appended starting with '&' so they join whatever query the stored url carries.
        if( googleData.id == ConstValue.IAP_STORE_OPUS2 )
        {
            //  add url param
            string urlAdd = "&p=Android&l=" +
                    LocalizationManager.Instance.nowLanguage.ToString();

            Application.OpenURL( googleData.url + urlAdd );
        }
        else
        {
            Application.OpenURL( googleData.url );
        }
    }

    /// <summary>
    /// Ons the free button click.
    /// </summary>
    void OnFreeBtnClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);

        AnalyticManager.Instance.SendShopProductBuyBtnClick(googleData.id);

        // The product is granted and saved before the URL opens, so the reward does not depend on
        // anything done on the opened page.
        ProductManager.SaveProductByProductName(googleData.product_0);

        SaveInfoManager.Instance.SaveGame();
        if (null != TSRootBehaviour<GameController>.Instance) {
            TSRootBehaviour<GameController>.Instance.ResetAllIAPProduct();
        }
        ResetData();

        Application.OpenURL(googleData.url);

        List<StoryReportData> reports = new List<StoryReportData>();
        StoryReportData nowStoryData = new StoryReportData();
        nowStoryData.type = EnumStoryReportType.NOTE;
        nowStoryData.avatar = ConstValue.SYSTEM_AVATAR_IMG;
        nowStoryData.dialoguer = "Ship";
        nowStoryData.locKey = ConstValue.IAP_THANKFORFOLLOW;
        reports.Add(nowStoryData);

        // Unlike the buy path, this dialog close ignores isPaywall and always moves focus to
        // UNEQUIP.
        TSRootBehaviour<UIRootController>.Instance.ShowStoryReportDialog(reports, true, delegate () {
            if (null != buyCallback) {
                buyCallback(googleData.iap_id);
            }
            PlatformControllerManager.Instance.SetSelectObject(btns[(int)EnumShopBtn.UNEQUIP].gameObject);
        }, EnumDialogTransferIcon.disable);
    }

    /// <summary>
    /// cb
    /// </summary>
    void OnItemSelect(GameObject obj)
    {
        // The obj argument from the navigation component is ignored; the owner receives this
        // item's root object.
        if( null != onSelect ) {
            onSelect(gameObject);
        }
    }
}
