/*
 * Plays a memory's slide cutscene behind a fade. It raises a touch block, fades to black and then
 * plays the cutscene that is found, or created, under this object by the memory id. When the
 * cutscene finishes, it runs the close callback and fades back, and the end callback runs after
 * that fade. The touch block is not removed here.
 */
using System;
using CinemaDirector;
using SolvoVik.Utilities;
using UnityEngine;

/// <summary>
/// 資料庫回憶的幻燈片過場
/// </summary>
public class CinemaCutsceneController : Singleton<CinemaCutsceneController>
{
    public float fadeDuration = 0.5f;

    /// <summary>
    /// 播放回憶的幻燈片: 淡入黑幕, 播放回憶的Cutscene, 結束時closeCallback, 淡出後endCallback
    /// </summary>
    public void PlaySlideCutscene(string colleId, Action endCallback, Action closeCallback)
    {
        UIRootController uiRoot = TSRootBehaviour<UIRootController>.Instance;
        uiRoot.ShowTouchBlock(true);

        Cutscene slides = GetSlideCutscene(colleId);
        CutsceneHandler onFinished = null;
        // The handler is declared before it is assigned so that it can unsubscribe itself. Without
        // that, a later play of the same cutscene would fire this callback again.
        onFinished = (sender, e) =>
        {
            slides.CutsceneFinished -= onFinished;
            if (null != closeCallback)
            {
                closeCallback();
            }
            uiRoot.FadeToBlack(false, fadeDuration, endCallback);
        };
        slides.CutsceneFinished += onFinished;

        // Play is passed as the fade's callback, so the slides start only once the screen is
        // black.
        uiRoot.FadeToBlack(true, fadeDuration, slides.Play);
    }

    /// <summary>
    /// 回憶的幻燈片(以回憶ID命名)
    /// </summary>
    private Cutscene GetSlideCutscene(string colleId)
    {
        // Looks for a child named by the id. If there is none, an empty child with a new Cutscene
        // is made, so a missing id still yields a playable component.
        Transform slidesTrans = transform.Find(colleId);
        if (null == slidesTrans)
        {
            slidesTrans = new GameObject(colleId).transform;
            slidesTrans.SetParent(transform);
            slidesTrans.gameObject.AddComponent<Cutscene>();
        }
        return slidesTrans.GetComponent<Cutscene>();
    }
}
