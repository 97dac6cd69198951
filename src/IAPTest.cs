/*
 * Drives a manual in-app purchase test scene. Start labels two buttons from a fixed product
 * catalogue and initialises ServiceHelper with a freshly generated user id. Only inside
 * ServiceHelper's completion callback does it initialise IAPManager with that same catalogue. When
 * IAPManager reports Ok, InitCallback gathers the purchases not yet marked processed and marks
 * them processed. The public methods buy the first or second catalogue entry, query purchases,
 * subscriptions and details, restore purchases, change the client id or shut the SDK down, mostly
 * by logging what comes back. Most callbacks treat the exact string "OK" as success.
 */
using PELTARO;
using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

public class IAPTest : MonoBehaviour
{
    /// <summary>
    /// Start writes catalogue entries 0 and 1 into these buttons' child Text, and skips any button
    /// left null.
    /// </summary>
    public Button buybutton1 = null;
    public Button buybutton2 = null;

    /// <summary>
    /// Assigned in Start after the button labels are written, so Instance returns null until Start
    /// has run, and a later IAPTest overwrites it.
    /// </summary>
    static IAPTest _instance = null;
    public static IAPTest Instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Shared catalogue that is passed whole to IAPManager.Init. Entries 0 and 1 also feed the two
    /// button labels and the two buy handlers, so reordering the list changes what those buttons
    /// show and buy.
    /// </summary>
    static List<IAPProductInfo> _testProductList = new List<IAPProductInfo>() {
        new IAPProductInfo("com.cig.hb.dlc", "无尽模式", "解锁独立于剧情的无尽模式", 12.00, "CNY", IAPProductType.NonConsumable, null),
        new IAPProductInfo("20", "TapTapDLC 测试商品", "TapTapDLC 测试商品", 0.01, "CNY", IAPProductType.NonConsumable, null),
        new IAPProductInfo("com.cig.hb.testitem", "测试物品", "测试物品", 12.00, "CNY", IAPProductType.Consumable, null),
        new IAPProductInfo("com.themonsterchef.potion_1", "小份魔法药水", "小份魔法药水", 6.00, "CNY", IAPProductType.Consumable, null),
        new IAPProductInfo("com.lanvevan.mlbt.test.", "测试商品", "测试商品", 0.0100, "CNY", IAPProductType.Consumable, null),
        new IAPProductInfo("monthcard.monster.dorvonix", "单月卡", "单月卡", 1.00, "CNY", IAPProductType.Subscription, null),
        new IAPProductInfo("2monthcard.monster.dorvonix", "小份魔法药水 ", "购买150瓶魔法药水，用于游戏中使用。", 0.01, "CNY", IAPProductType.Consumable, null),
    };

    // Use this for initialization
    void Start()
    {
        // Example: for entry 0 the label is name, price and currency code joined by spaces, and
        // double.ToString prints the price 12.00 as "12".
        if (_testProductList.Count > 0 && buybutton1 != null)
        {
            buybutton1.GetComponentInChildren<Text>().text = string.Format("{0} {1} {2}", _testProductList[0].name, _testProductList[0].price.ToString(), _testProductList[0].currencyCode);
        }

        if (_testProductList.Count > 1 && buybutton2 != null)
        {
            buybutton2.GetComponentInChildren<Text>().text = string.Format("{0} {1} {2}", _testProductList[1].name, _testProductList[1].price.ToString(), _testProductList[1].currencyCode);
        }

        _instance = this;


        // The device id is only logged here and is not passed to ServiceHelper.Init.
        string deviceid = DeviceID.GetDeviceID();
        Debug.Log("DeviceID:" + deviceid);

        // A new GUID is generated on every launch, so no user id carries over between runs.
        string useruuid = System.Guid.NewGuid().ToString();
        Debug.Log("Auto Gen New UserID:" + useruuid);

        // IAP setup waits until ServiceHelper reports completion, and the callback's argument is
        // ignored; the buy and query handlers below do not check whether that has happened.
        ServiceHelper.Init(useruuid, string.Empty, string.Empty, string.Empty, string.Empty, (jobj) =>
        {
            IAPManager.instance.Init(_testProductList, InitCallback);
        });

    }

    void Update()
    {

    }


    /// <summary>
    /// Receives the outcome of IAPManager.Init; for any result other than Ok it only logs.
    /// </summary>
    void InitCallback(IAPSDKInfo info, ResultEnum initresult, Hashtable table)
    {
        Debug.Log(string.Format("SDK:{0} init is {1}", info.Name, initresult.ToString()));
        Debug.Log("DeviceID:" + DeviceID.GetDeviceID());
        if (initresult == ResultEnum.Ok)
        {
            List<string> trans = new List<string>();

            // Fetches purchases not yet marked processed, logs and collects each transaction id,
            // then passes the batch to MakePurchaseProcessed with an empty completion callback;
            // unlike the buy handlers, this call is made even when the list is empty.
            IAPManager.instance.QueryUnprocessedPurchase((result,userid,list)=> {
                if (result == "OK")
                {
                    foreach (var it in list)
                    {
                        Debug.Log(string.Format("IAP TransactionID:{0},PayItem:{1}", it.TransactionID, it.PayItem));
                        trans.Add(it.TransactionID);
                    }

                    IAPManager.instance.MakePurchaseProcessed(trans, (processResult, processUserid) =>
                    {
                    });
                }
                else
                {
                    Debug.Log("IAP test failed:" + result);
                }
            });
        }
    }

    public void InitTestUser()
    {
        string uuid = System.Guid.NewGuid().ToString();
        Debug.Log("Init New user id:" + uuid);
        ServiceHelper.Init(uuid, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    /// <summary>
    /// Buys catalogue entry 0 with an empty second argument. On "OK" only the unprocessed
    /// transactions are marked processed, the processed ones are just logged, and
    /// MakePurchaseProcessed is skipped when there are none. Any other result string is logged as a
    /// failure.
    /// </summary>
    public void BuyButtonClicked()
    {
        IAPManager.instance.PurchaseItem(_testProductList[0].sku, string.Empty, (result, userid, unprocessedlist, processedlist) =>
        {
            if (result == "OK")
            {
                List<string> trans = new List<string>();

                foreach (var it in unprocessedlist)
                {
                    Debug.Log(string.Format("Unprocessed IAP TransactionID:{0},PayItem:{1}", it.TransactionID, it.PayItem));
                    trans.Add(it.TransactionID);
                }
                foreach (var it in processedlist)
                {
                    Debug.Log(string.Format("Processed IAP TransactionID:{0},PayItem:{1}", it.TransactionID, it.PayItem));
                }

                if (trans.Count > 0)
                {
                    IAPManager.instance.MakePurchaseProcessed(trans);
                }
            }
            else
            {
                Debug.Log("IAP test failed:" + result);
            }
        });
    }

    /// <summary>
    /// Same flow as BuyButtonClicked for catalogue entry 1, except that the processed list handed
    /// to the callback is not logged.
    /// </summary>
    public void BuyAnotherButtonClicked()
    {
        IAPManager.instance.PurchaseItem(_testProductList[1].sku,string.Empty, (result, userid, list, processedlist) =>
        {
            if (result == "OK")
            {
                List<string> trans = new List<string>();

                foreach (var it in list)
                {
                    Debug.Log(string.Format("IAP TransactionID:{0},PayItem:{1}", it.TransactionID, it.PayItem));
                    trans.Add(it.TransactionID);
                }
                if (trans.Count > 0)
                {
                    IAPManager.instance.MakePurchaseProcessed(trans);
                }
            }
            else
            {
                Debug.Log("IAP test failed:" + result);
            }
        });
    }

    /// <summary>
    /// Logs both lists as JSON on "OK"; any other result is dropped without a log line.
    /// </summary>
    public void GetAllPurchase()
    {
        IAPManager.instance.QueryAllPurchase((result, userid, unprocessed, processed) =>
        {
            if (result == "OK")
            {
               Debug.Log(JsonConvert.SerializeObject(unprocessed));
               Debug.Log(JsonConvert.SerializeObject(processed));
            }
        });
    }

    public void GetUnProcessed()
    {
        IAPManager.instance.QueryUnprocessedPurchase((result, userid, unprocessed) =>
        {
            if (result == "OK")
            {
                Debug.Log(JsonConvert.SerializeObject(unprocessed));
            }
        });
    }

    public void GetAllDetails()
    {
        IAPManager.instance.QueryAllDetails((result,userid,returnedtext) =>
        {
            if (result == "OK")
            {
                Debug.Log("GetAllDetails:" + returnedtext);
            }
        });
    }

    public void GetSubscription()
    {
        IAPManager.instance.QueryAllSubscriptions((resuslt, userid, list) =>
        {
            if(resuslt =="OK")
            {
                Debug.Log(JsonConvert.SerializeObject(list));
            }
        });
    }

    /// <summary>
    /// Logs the result and both lists whatever the result is, with no "OK" check.
    /// </summary>
    public void RestorePurchase()
    {
        IAPManager.instance.RestorePurchase((result,userid,unprocessedlist,processedlist)=> {
            Debug.Log("RestorePurchase result:" + result);
            Debug.Log("unprocessedlist:" + JsonConvert.SerializeObject(unprocessedlist));
            Debug.Log("processedlist:" + JsonConvert.SerializeObject(processedlist));
        },string.Empty);
    }

    /// <summary>
    /// Re-initialises ServiceHelper with fixed test values and then updates IAPManager's client id
    /// to a fixed value; the second call does not wait for the first to complete.
    /// </summary>
    public void UpdateClientID()
    {
        ServiceHelper.Init("PELTARO-TEST-USER-ID-1", "asdlkfasdlfk", null, null, string.Empty);
        IAPManager.instance.UpdateClientID("PELTARO-TEST-USER-ID", (result) =>
        {
            Debug.Log("UpdateClientID result:" + result);
        });
    }

    /// <summary>
    /// Calls IAPManager.UnInit; the handlers above keep calling IAPManager.instance afterwards.
    /// </summary>
    public void ExitSDK()
    {
        IAPManager.instance.UnInit();
    }
}
