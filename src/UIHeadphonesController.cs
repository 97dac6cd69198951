/*
 * Waits stayDuration seconds, then fades the canvas group to transparent over duration seconds
 * with DOTween. After that it runs the optional callback and destroys the object.
 */
using UnityEngine;
using DG.Tweening;

public class UIHeadphonesController : MonoBehaviour
{
    public CanvasGroup canvasGroup;

    public float stayDuration = 1.5f;

    public float duration = 0.3f;

    public void Show(System.Action callback)
    {
        canvasGroup.DOFade(0f, duration).SetDelay(stayDuration).OnComplete(() => {
            if (null != callback)
            {
                callback.Invoke();
            }
            Destroy(this.gameObject);
        });
    }
}
