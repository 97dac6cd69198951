/*
 * Starts an Alipay payment on Android and turns its result into static events. BuyAlipayItem
 * passes the info string to the current Unity activity's StartAlipay on the Android UI thread;
 * BuyItemSuccess raises validateCurrTransactionEvent, while BuyItemFailed and BuyItemCancel both
 * raise cancelCurrTransactionEvent, so subscribers see failure and cancellation alike.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AlipaySDKMgr : AlipaySDKMgrBase<AlipaySDKMgr>
{

    #region Transaction Events

    public static event Action validateCurrTransactionEvent;
    public static event Action cancelCurrTransactionEvent;

    #endregion

    private bool m_startTimeTick;           //是否开始计时
    private float m_timeTick;               //计时时间

    private Dictionary<string, string> itemDic;


    public void BuyAlipayItem(string info)
    {
        // The activity is fetched again on every purchase and stored in the base class field
        // m_AlipayActivity, which the runnable below reads when it runs.
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        m_AlipayActivity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        m_AlipayActivity.Call( "runOnUiThread", new AndroidJavaRunnable(() => {
            m_AlipayActivity.Call("StartAlipay",info);
        }));
    }

	[Beebyte.Obfuscator.Skip]
	[PELTARO.PELTARONativeCallback]
    public void BuyItemSuccess()
    {
        // The events are static, so handlers are shared by every instance; with no handler the
        // event is null and the result is only logged.
        if (validateCurrTransactionEvent != null)
            validateCurrTransactionEvent();
        Debug.Log("Alipay Pay SUCCESS");
    }

	[Beebyte.Obfuscator.Skip]
    [PELTARO.PELTARONativeCallback]
    public void BuyItemFailed()
    {
        if (cancelCurrTransactionEvent != null)
            cancelCurrTransactionEvent();
        Debug.Log("Alipay Pay FAILED");
    }

	[Beebyte.Obfuscator.Skip]
    [PELTARO.PELTARONativeCallback]
    public void BuyItemCancel()
    {
        if (cancelCurrTransactionEvent != null)
            cancelCurrTransactionEvent();
        Debug.Log("Alipay Pay CANCELED");
    }
}
