using DG.Tweening;
using UnityEngine;

public class EasyTraformScaler : MonoBehaviour
{
    public float defaultScale;
    public float targetScale;

    public float timeToDefaultScale;
    public float timeToFinalScale;

    private Sequence ColorTweenSequence;

    private void Start()
    {
        defaultScale = transform.localScale.y;

        Play();
    }

    void Play()
    {
        if (ColorTweenSequence != null)
        {
            ColorTweenSequence.Kill();
        }

        defaultScale *= Random.Range(1, 2);
        targetScale *= Random.Range(1, 2);

        ColorTweenSequence = DOTween.Sequence();
        ColorTweenSequence.Append(transform.DOScaleY(targetScale, timeToFinalScale));
        ColorTweenSequence.Append(transform.DOScaleY(defaultScale, timeToDefaultScale));

        ColorTweenSequence.OnComplete(() =>
        {
            Play();
        });
    }
}
