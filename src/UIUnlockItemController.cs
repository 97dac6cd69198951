using System;
using UnityEngine;

/// <summary>
/// 解鎖房間物件(IAP)的對話
/// </summary>
public class UIUnlockItemController : MonoBehaviour
{
    /// <summary>
    /// 顯示解鎖對話
    /// </summary>
    public void Show(string iapId, string content, string storyId, Action callback)
    {
        // TODO(issue 8): the unlock dialog of the locked prop's product, then callback
    }
}
