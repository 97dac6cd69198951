/*
 * The unlock dialog for a paid room item. Show looks up the IAP entry, fills in the system avatar
 * and text, rebuilds one shop item for the purchase and reports the paywall view to analytics.
 * Buying ends the dialog only when the product maps to an EnumProduct and CheckProduct passes,
 * while declining always ends it. The close callback runs once.
 */
using System;
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 解鎖房間物件(IAP)的對話: 商品的說明, 商品的購買(商店的購買流程)或不要
/// </summary>
public class UIUnlockItemController : MonoBehaviour
{
    public Image avatarImg;
    public Text avatarName;
    public Text unlockContentText;
    public GameObject shopItemPrefab;
    public Transform shopItemTrans;
    public GameObject unlockNoBtn;

    private IAPData iapData;
    private string storyId;
    private Action closeCallback;
    private UIShopItemBaseCtrl shopItemCtrl;

    void Awake()
    {
        EventTriggerListener.AssignClickAndSubmit(unlockNoBtn, OnNoBtnClick);
    }

    /// <summary>
    /// 顯示解鎖對話: 商品以商店的項目購買(如付費牆)
    /// </summary>
    public void Show(string iapId, string content, string storyId, Action callback)
    {
        this.iapData = Singleton<GoogleDataLinker>.Instance.IAPDataView.GetIAPDataById(iapId);
        this.storyId = storyId;
        this.closeCallback = callback;

        gameObject.SetActive(true);

        avatarImg.sprite = Singleton<ResourceManager>.Instance.GetAvatarImg(ConstValue.SYSTEM_AVATAR_IMG);
        avatarName.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(ConstValue.SYSTEM_AVATAR_NAME_LOCKEY);
        unlockContentText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(content);

        // Destroys the shop item from the previous Show, so repeated opens leave only one.
        if (null != shopItemCtrl)
        {
            Destroy(shopItemCtrl.gameObject);
            shopItemCtrl = null;
        }
        // If no IAP entry matches the id, no shop item is built and only No can close the dialog.
        if (null != iapData)
        {
            shopItemCtrl = TSUtil.InstantiateForUGUI(shopItemPrefab, shopItemTrans).GetComponent<UIShopItemBaseCtrl>();
            shopItemCtrl.Init(iapData, OnBuyProduct, true, null);
        }

        Singleton<AnalyticManager>.Instance.ShowPropWall(iapId);
    }

    private void End()
    {
        gameObject.SetActive(false);

        if (null != closeCallback)
        {
            var callback = closeCallback;
            closeCallback = null;
            callback();
        }
    }

    private void OnBuyProduct(string iapID)
    {
        Singleton<AnalyticManager>.Instance.SendPropWallSelect(iapData.id, true);
        Singleton<AnalyticManager>.Instance.SendFirstPropIAPwallSelect(storyId, true);

        EnumProduct product;
        // Otherwise the dialog stays open, and the analytics above are sent either way.
        if (ProductManager.GetEnumProductByString(iapData.product_0, out product) && Singleton<SaveInfoManager>.Instance.CheckProduct(product))
        {
            Singleton<SaveInfoManager>.Instance.SaveGame();
            End();
        }
    }

    private void OnNoBtnClick(GameObject obj)
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
        // iapData can be null here when the id was not found, unlike in OnBuyProduct, which is
        // called only by the shop item.
        if (null != iapData)
        {
            Singleton<AnalyticManager>.Instance.SendPropWallSelect(iapData.id, false);
        }
        Singleton<AnalyticManager>.Instance.SendFirstPropIAPwallSelect(storyId, false);

        End();
    }
}
