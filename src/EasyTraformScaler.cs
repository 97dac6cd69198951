/*
 * Pulses the object's Y scale without end. Each DOTween sequence scales Y to targetScale and then
 * back to defaultScale. Its completion calls Play again for the next cycle.
 */
using DG.Tweening;
using UnityEngine;

public class EasyTraformScaler : MonoBehaviour
{
    public float defaultScale;
    public float targetScale;

    public float timeToDefaultScale;
    public float timeToFinalScale;

    private Sequence scaleSequence;

    private void Start()
    {
        // The return size is read from the starting Y scale, which replaces any inspector value.
        defaultScale = transform.localScale.y;

        Play();
    }

    void Play()
    {
        if (scaleSequence != null)
        {
            scaleSequence.Kill();
        }

        defaultScale *= Random.Range(1, 2);
        targetScale *= Random.Range(1, 2);

        scaleSequence = DOTween.Sequence();
        scaleSequence.Append(transform.DOScaleY(targetScale, timeToFinalScale));
        scaleSequence.Append(transform.DOScaleY(defaultScale, timeToDefaultScale));

        scaleSequence.OnComplete(() =>
        {
            Play();
        });
    }
}
