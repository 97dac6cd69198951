/*
 * Shows a room prop in an unlocked or locked form, depending on whether the save data owns the
 * product named in its IAP data row. Clicking it sends analytics and plays the story for the
 * current state if that story has report data. After that it opens the paywall, but only while the
 * prop is still locked. Init runs ResetObjectStatus, so isLock is set before any click reads it.
 */
using UnityEngine;
using SolvoVik.Utilities;

/// <summary>
///  場景中與付費牆關連的物件，具有兩種狀態
///  解鎖
///  鎖上
/// </summary>
public class RoomPropIAPBase : RoomPropBase
{
    public GameObject unlockObj;

    [Header("Lock")]
    public string lockStoryId;
    public GameObject lockObj;

    [Header("PayWall")]
    public string iapId;

	private bool isLock;

    protected override void Init()
    {
        base.Init();
        this.ResetObjectStatus();
    }

    public void ResetObjectStatus()
    {
        var data = GoogleDataLinker.Instance.IAPDataView.GetIAPDataById(this.iapId);
        if(data == null)
        {
            Debug.LogError("RoomPropIAPBase iapData null: " + this.iapId);
            return;
        }

        EnumProduct product = EnumProduct.MAX;
        try
        {
            // product_0 must be the exact name of an EnumProduct member. If parsing fails, the
            // error is logged and the objects' active states are left as they were.
            product = (EnumProduct)System.Enum.Parse(typeof(EnumProduct), data.product_0);
        }
        catch
        {
            Debug.LogError("RoomPropIAPBase product Convert Fail: " + this.iapId);
            return;
        }
        
        bool isSale;
        if (Singleton<SaveInfoManager>.Instance.CheckProduct(product, out isSale))
        {
			this.isLock = false;        
            
            // For an owned product, the whole prop is hidden unless CheckProduct reports isSale as
            // true.
            gameObject.SetActive(isSale);
            this.unlockObj.SetActive(true);
            this.lockObj.SetActive(false);
        }
        else
        {
            this.isLock = true;
            this.unlockObj.SetActive(false);
            this.lockObj.SetActive(true);
        }
    }    

    protected override void OnPropClick(GameObject obj)
    {
        var data = GoogleDataLinker.Instance.IAPDataView.GetIAPDataById(iapId);
        if (data == null)
        {
            Debug.LogError("RoomPropIAPBase iapData null: " + this.iapId);
            return;
        }

        // 分析用
        string showStoryId = string.Empty;
        // Unlocked props use their normal storyId and locked props use lockStoryId, for both the
        // story check and analytics.
        if (false == this.isLock)
            showStoryId = storyId;
        else
            showStoryId = this.lockStoryId;

        DoneRoomPropTutorial();

        Singleton<AnalyticManager>.Instance.SendRoomPropIAP(showStoryId);

        // 目標不存在，則不繼續往下
        var dataList = GoogleDataLinker.Instance.storyReportDataView.GetDatas(showStoryId);    

        // The lambda reads isLock when it runs, which may be after a story, not when it is built.
        // Room interaction stays off while the unlock panel is open and is restored by the panel's
        // close callback.
        System.Action showPaywall = () => 
        {
            // 還是解鎖，理當跳過
            if (this.isLock)
            {
                GameController.Instance.SetRoomInteractionActive(false);

                TSRootBehaviour<UIRootController>.Instance.unlockCtrl.Show(iapId, data.directBuy_Content, showStoryId, () =>
                {
                    GameController.Instance.SetRoomInteractionActive(true);
                });
            }
        };
      

        // With no report rows for the story, the paywall check happens at once. Otherwise it waits
        // for CheckStoryProgress's callback, which first re-enables interaction and reports the
        // inspection.
        if (null == dataList || dataList.Count == 0) 
        {
            showPaywall();
        }
        else
        {
            GameController.Instance.SetRoomInteractionActive(false);

            GameController.Instance.CheckStoryProgress(showStoryId, () =>
                {
                    GameController.Instance.SetRoomInteractionActive(true);
                    Singleton<SocialController>.Instance.ReportPropInspect(showStoryId);

                    showPaywall();
                }, false);
        }
    }
}
