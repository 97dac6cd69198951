/*
 * Rocks the object about its z axis without end. Each DOTween sequence rotates to
 * defaultRotationAngle and then to defaultTargetAngle. Its completion calls Play again to build
 * the next cycle.
 */
using DG.Tweening;
using UnityEngine;

public class EasyTraformRotater : MonoBehaviour
{
    public float defaultRotationAngle;
    public float defaultTargetAngle;

    public float timeToDefaultPosition;
    public float timeToFinalPosition;

    private Sequence rotateSequence;
    private float startTargetAngle;

    private void Start()
    {
        startTargetAngle = defaultTargetAngle;
        Play();
    }

    void Play()
    {
        if (rotateSequence != null)
        {
            rotateSequence.Kill();
        }

        defaultRotationAngle *= Random.Range(1, 2);
        // The target is recomputed from the Start value on every cycle, so it is either 0 or
        // startTargetAngle and never compounds.
        defaultTargetAngle = startTargetAngle * Random.Range(0, 2);

        rotateSequence = DOTween.Sequence();
        rotateSequence.Append(transform.DORotate(new Vector3(0, 0, defaultRotationAngle), timeToFinalPosition));
        rotateSequence.Append(transform.DORotate(new Vector3(0, 0, defaultTargetAngle), timeToDefaultPosition));
        rotateSequence.OnComplete(()=> 
        {
            Play();
        });
    }
}
