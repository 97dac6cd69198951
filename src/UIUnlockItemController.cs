using System;
using System.Collections.Generic;
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 解鎖房間物件(IAP)的對話: 商品的說明, 購買(商店的購買流程)或不要
/// </summary>
public class UIUnlockItemController : MonoBehaviour
{
    public Image avatarImg;
    public Text avatarName;
    public Text unlockContentText;
    public GameObject unlockBuyBtn;
    public GameObject unlockNoBtn;

    private IAPData iapData;
    private string storyId;
    private Action closeCallback;
    private bool isPurchasing;

    void Awake()
    {
        EventTriggerListener.AssignClickAndSubmit(unlockBuyBtn, OnBuyBtnClick);
        EventTriggerListener.AssignClickAndSubmit(unlockNoBtn, OnNoBtnClick);
    }

    /// <summary>
    /// 顯示解鎖對話
    /// </summary>
    public void Show(string iapId, string content, string storyId, Action callback)
    {
        this.iapData = Singleton<GoogleDataLinker>.Instance.IAPDataView.GetIAPDataById(iapId);
        this.storyId = storyId;
        this.closeCallback = callback;
        this.isPurchasing = false;

        gameObject.SetActive(true);

        avatarImg.sprite = Singleton<ResourceManager>.Instance.GetAvatarImg(ConstValue.SYSTEM_AVATAR_IMG);
        avatarName.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(ConstValue.SYSTEM_AVATAR_NAME_LOCKEY);
        unlockContentText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(content);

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

    private void OnBuyBtnClick(GameObject obj)
    {
        if (isPurchasing || null == iapData)
        {
            return;
        }

        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
        Singleton<AnalyticManager>.Instance.SendPropWallSelect(iapData.id, true);
        Singleton<AnalyticManager>.Instance.SendFirstPropIAPwallSelect(storyId, true);

        isPurchasing = true;
        string sku = IAPCN.Instance.ExchangeOpusIdToCISsku(iapData.iap_id);
        PELTARO.IAPManager.instance.PurchaseItem(sku, string.Empty, (didSucceed, userid, unprocessedlist, processedlist) =>
        {
            isPurchasing = false;
            if (!didSucceed.Equals("OK"))
            {
                Debug.Log("UIUnlockItem purchase not OK: " + didSucceed);
                return;
            }

            var transidlist = new List<string>();
            foreach (PELTARO.IAPDeal deal in unprocessedlist)
            {
                transidlist.Add(deal.TransactionID);
                ProductManager.AddProductByGoogleData(IAPCN.Instance.ExchangeCISskuToOpusId(deal.PayItem.Split('*')[0]));
            }
            if (transidlist.Count > 0)
            {
                PELTARO.IAPManager.instance.MakePurchaseProcessed(transidlist, null);
            }

            EnumProduct product;
            if (ProductManager.GetEnumProductByString(iapData.product_0, out product) && Singleton<SaveInfoManager>.Instance.CheckProduct(product))
            {
                Singleton<SaveInfoManager>.Instance.SaveGame();
                TSRootBehaviour<GameController>.Instance.ResetAllIAPProduct();
                End();
            }
        }, null);
    }

    private void OnNoBtnClick(GameObject obj)
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
        if (null != iapData)
        {
            Singleton<AnalyticManager>.Instance.SendPropWallSelect(iapData.id, false);
        }
        Singleton<AnalyticManager>.Instance.SendFirstPropIAPwallSelect(storyId, false);

        End();
    }
}
