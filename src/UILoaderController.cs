using System;
using System.Collections;
using UnityEngine;
using DG.Tweening;
using SolvoVik.Utilities;

/// <summary>
/// The loading screen: types out its message while the game gets ready, then calls back; the root frees it.
/// </summary>
public class UILoaderController : MonoBehaviour
{
    public UILoaderText loaderText;

    public string msgLocKey = "UILoader_Text";

    /// <summary>
    /// How long the typed message stays before the callback.
    /// </summary>
    public float stayDuration = 0.5f;

    public void Show(Action callback)
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
        loaderText.msgText.SetLocalText(msgLocKey);
        StartCoroutine(_ShowProcess(callback));
    }

    IEnumerator _ShowProcess(Action callback)
    {
        yield return loaderText.ShowMsg().WaitForCompletion();
        yield return new WaitForSeconds(stayDuration);

        if (null != callback)
        {
            callback();
        }
    }

    public void Free()
    {
        Destroy(gameObject);
    }
}
