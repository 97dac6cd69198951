/*
 * Pulses a sprite's colour forever. It starts at defaultColor, moves to targetColor over
 * timeToTargetColor, then returns over timeToDefaultColor.
 */
using UnityEngine;
using DG.Tweening;

public class EasySpriteColorTweener : MonoBehaviour {

    public float timeToDefaultColor;
    public float timeToTargetColor;

    public Color defaultColor;
    public Color targetColor;

    private Sequence ColorTweenSequence;

    void Start () {
        GetComponent<SpriteRenderer>().color = defaultColor;

        Play();
	}

    void Play()
    {
        ColorTweenSequence = DOTween.Sequence();
        ColorTweenSequence.Append(GetComponent<SpriteRenderer>().DOColor(targetColor, timeToTargetColor));
        ColorTweenSequence.Append(GetComponent<SpriteRenderer>().DOColor(defaultColor, timeToDefaultColor));
        // Minus one loops forever, and each loop ends on defaultColor, so restarting causes no
        // visible jump.
        ColorTweenSequence.SetLoops(-1);
    }
}
