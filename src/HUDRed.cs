/*
 * Drives a red HUD alert across six background images. SetHot shows the graphics root and starts a
 * sequence: tween every image to hotColor, wait, tween back to normalColor, wait, then restart
 * from completion. This pulses until SetNormal is called. SetNormal kills every tween on the
 * images and the sequence, resets their colours and hides the root. hotSeq is the shared state:
 * non-null means a pulse is running.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HUDRed : MonoBehaviour {

    public Color normalColor;
    public Color hotColor;

    public AnimationCurve inCurve;
    public AnimationCurve outCurve;

    public GameObject graphicsRootGameObject;

    public Image bgTop;
    public Image bgCornerTR;
    public Image bgCornerTL;
    public Image bgCornerBR;
    public Image bgCornerBL;
    public Image bgBottom;

    /// <summary>
    /// Non-null while the pulse loop runs; SetNormal clears it so that SetHot can start again.
    /// </summary>
    private Sequence hotSeq;

    [ContextMenu("TEST-STOP")]
    public void SetNormal()
    {
        //Kill all tween related
        bgTop.DOKill();
        // The colour tweens are started inside sequence callbacks and target the images, so
        // killing hotSeq alone would leave them running.
        bgCornerTR.DOKill();
        bgCornerTL.DOKill();
        bgCornerBR.DOKill();
        bgCornerBL.DOKill();
        bgBottom.DOKill();
        if (hotSeq != null)
        {
            hotSeq.Kill();
            hotSeq = null;
        }
        bgTop.color = normalColor;
        bgCornerTR.color = normalColor;
        bgCornerTL.color = normalColor;
        bgCornerBR.color = normalColor;
        bgCornerBL.color = normalColor;
        bgBottom.color = normalColor;

        // Hidden only after the colours are reset, so the next SetHot shows normal colours first.
        graphicsRootGameObject.SetActive(false);
    }

    [ContextMenu("TEST-RUN")]
    public void SetHot()
    {
        // A second SetHot while pulsing is ignored instead of stacking another sequence.
        if (hotSeq != null)
        {
            Debug.Log("SetHot is still Turned On");
            return;
        }
        graphicsRootGameObject.SetActive(true);

        // Resets the colours so each pulse starts from normalColor, even if SetNormal was not
        // called.
        bgTop.color = normalColor;
        bgCornerTR.color = normalColor;
        bgCornerTL.color = normalColor;
        bgCornerBR.color = normalColor;
        bgCornerBL.color = normalColor;
        bgBottom.color = normalColor;

        // One cycle lasts 2 + 1.5 = 3.5 s. The 1.2 s fade-in ends before the fade-out starts at 2
        // s, and the fade-out ends at 3.2 s, before the restart.
        float changeTime = 1.2f;
        float midTargetDelay = 2f;
        float midSourceDelay = 1.5f;

        hotSeq = DOTween.Sequence()
            .AppendCallback(() =>
            {
            bgTop.DOColor(hotColor, changeTime).SetEase(inCurve).SetAutoKill(true);
            bgCornerTR.DOColor(hotColor, changeTime).SetEase(inCurve).SetAutoKill(true);
            bgCornerTL.DOColor(hotColor, changeTime).SetEase(inCurve).SetAutoKill(true);
            bgCornerBR.DOColor(hotColor, changeTime).SetEase(inCurve).SetAutoKill(true);
            bgCornerBL.DOColor(hotColor, changeTime).SetEase(inCurve).SetAutoKill(true);
            bgBottom.DOColor(hotColor, changeTime).SetEase(inCurve).SetAutoKill(true);
            })
            .AppendInterval(midTargetDelay)
            .AppendCallback(() =>
            {
            bgTop.DOColor(normalColor, changeTime).SetEase(outCurve).SetAutoKill(true);
            bgCornerTR.DOColor(normalColor, changeTime).SetEase(outCurve).SetAutoKill(true);
            bgCornerTL.DOColor(normalColor, changeTime).SetEase(outCurve).SetAutoKill(true);;
            bgCornerBR.DOColor(normalColor, changeTime).SetEase(outCurve).SetAutoKill(true);;
            bgCornerBL.DOColor(normalColor, changeTime).SetEase(outCurve).SetAutoKill(true);;
            bgBottom.DOColor(normalColor, changeTime).SetEase(outCurve).SetAutoKill(true);;
            })
            .AppendInterval(midSourceDelay)
            .OnComplete(HotRepeat);
    }

    /// <summary>
    /// The sequence is not set to loop itself. At completion it has stopped playing, so
    /// Restart(true) replays it from the first callback.
    /// </summary>
    void HotRepeat()
    {
        if (!hotSeq.IsPlaying())
        {
            hotSeq.Restart(true);
        }
    }
}
