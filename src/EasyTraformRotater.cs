using DG.Tweening;
using UnityEngine;

public class EasyTraformRotater : MonoBehaviour
{
    public float defaultRotationAngle;
    public float defaultTargetAngle;

    public float timeToDefaultPosition;
    public float timeToFinalPosition;

    private Sequence ColorTweenSequence;
    private float startTargetAngle;

    private void Start()
    {
        startTargetAngle = defaultTargetAngle;
        Play();
    }

    void Play()
    {
        if (ColorTweenSequence != null)
        {
            ColorTweenSequence.Kill();
        }

        defaultRotationAngle *= Random.Range(1, 2);
        defaultTargetAngle = startTargetAngle * Random.Range(0, 2);

        ColorTweenSequence = DOTween.Sequence();
        ColorTweenSequence.Append(transform.DORotate(new Vector3(0, 0, defaultRotationAngle), timeToFinalPosition));
        ColorTweenSequence.Append(transform.DORotate(new Vector3(0, 0, defaultTargetAngle), timeToDefaultPosition));
        ColorTweenSequence.OnComplete(()=> 
        {
            Play();
        });
    }
}
