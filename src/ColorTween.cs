/*
 * From the TEST context menu, sets the material to StartColor and then tweens it to EndColor over
 * 1.5 seconds.
 */
using UnityEngine;
using DG.Tweening;

public class ColorTween : MonoBehaviour {

    public Material SpriteMat;

    public Color StartColor;
    public Color EndColor;

    [ContextMenu("TEST")]
    void tweenColor()
    {
        SpriteMat.color = StartColor;
        SpriteMat.DOColor(EndColor, 1.5f);
    }
}
