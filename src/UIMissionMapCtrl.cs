/*
 * Shows a map's level markers in two ways. Show switches markers on right away, up to and
 * including showLv. EffectNew builds a DOTween sequence: it first shows only the markers below
 * showLv, then plays the NEW animation, waits one second and turns on the marker at showLv. The
 * caller gets the sequence back so it can chain it or play it.
 */
using UnityEngine;
using DG.Tweening;


/// <summary>
/// UI行政区域地図を表示
/// </summary>
public class UIMissionMapCtrl : MonoBehaviour
{
    #region 処理
    public  Sequence EffectNew(int showLv)
    {
        // Markers below showLv are shown now, and the one at showLv is held back for the reveal
        // below. For example, showLv 3 shows markers 0, 1 and 2.
        for (int i = 0; i < markersAni.Length; i++)
        {
            if (i < showLv)
            {
                markersAni[i].gameObject.SetActive(true);
            }
            else
            {
                markersAni[i].gameObject.SetActive(false);
            }
        }

        Sequence newSeq = DOTween.Sequence();
        newSeq.AppendCallback(() =>
        {
            // The object is activated inside the callback, so it turns on when the sequence
            // reaches this step rather than when the sequence is built.
            this.gameObject.SetActive(true);
            animator.SetTrigger("NEW");
        });
        newSeq.AppendInterval(1);
        newSeq.AppendCallback((()=>
        {
            for (int i = 0; i < markersAni.Length; i++)
            {
                // Only the marker at index showLv is turned on; if showLv is at or past the array
                // length, no marker is revealed.
                if (i == showLv)
                {
                    markersAni[i].gameObject.SetActive(true);
                    // Moving it to the last sibling draws the new marker above the others.
                    markersAni[i].transform.SetAsLastSibling();
                    markersAni[i].SetTrigger("TURNON");
                    FixUnityAnimatorBug.SkipAnimatorFirstFrame(markersAni[i]);
                    break;
                }
            }
        }));
        newSeq.AppendInterval(0.2f);
        return newSeq;
    }

    /// <summary>
    /// Lvを元に表示する
    /// </summary>
    public void Show(bool isShow, int showLv = 0, bool isEntry = false)
    {
        this.gameObject.SetActive(isShow);

        for (int i = 0; i < markersAni.Length; i++)
        {
            // This check is inclusive, unlike EffectNew. Here showLv 0 already shows marker 0.
            if (i <= showLv)
            {
                markersAni[i].gameObject.SetActive(true);
            }
            else
            {
                markersAni[i].gameObject.SetActive(false);
            }
        }

        // The ENTRY animation plays only when the map is shown and this is not an entry call;
        // otherwise alpha is set straight to 1.
        if (isShow && !isEntry)
        {
            FixUnityAnimatorBug.SkipAnimatorFirstFrame(animator);
            animator.SetTrigger("ENTRY");
        }
        else
        {
            canvasGroup.alpha = 1f;
        }
    }
    #endregion

    #region 変数
    /// <summary>
    /// アニメーション
    /// </summary>
    public Animator animator;

    /// <summary>
    /// キャンバスグループ
    /// </summary>
    public CanvasGroup canvasGroup;

    /// <summary>
    /// 数字をセットする
    /// </summary>
    public Animator[] markersAni;

    #endregion
}
