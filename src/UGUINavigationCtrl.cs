/*
 * Passes selection of this UI object to the assigned onSelect delegate, along with its GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// UGUI導覽: 被選到時通知
/// </summary>
public class UGUINavigationCtrl : MonoBehaviour, ISelectHandler
{
    public Action<GameObject> onSelect;

    public void OnSelect(BaseEventData eventData)
    {
        if (null != onSelect)
        {
            onSelect(gameObject);
        }
    }
}
