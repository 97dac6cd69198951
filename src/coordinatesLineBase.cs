/*
 * Flashes a LineRenderer in a fixed colour: Start makes it fully transparent, and PlayAnimation
 * runs a sequence that raises alpha to 0.3 in 0.01 s and then fades it to zero over 1 s.
 */
using UnityEngine;

using DG.Tweening;

[RequireComponent(typeof(LineRenderer))]
public class coordinatesLineBase : MonoBehaviour
{
    Sequence lineSeq;

    private Color colorLine = new Color(0F, 1F, 0.635F, 0F);
   
    private float colorAlphaMax = 0.3f;

    private float colorInDuration = 0.01f;
    private float colorOutDuration = 1.0f;

    void Start()
    {
        gameObject.GetComponent<LineRenderer>().SetColors(Color.clear, Color.clear);

    }

    public void PlayAnimation()
    {
        // Killing a running sequence first restarts the flash, so two sequences never write the
        // colour at the same time.
        if (lineSeq != null) lineSeq.Kill(false);
        lineSeq = DOTween.Sequence();
        lineSeq.Append(LineIn());
        lineSeq.Append(LineOut());
        lineSeq.SetAutoKill();
    }

    Tweener LineIn()
    {

        return DOVirtual.Float(0F, colorAlphaMax, colorInDuration, colorAlpha =>
        {
            colorLine = new Color(0F, 1F, 0.635F, colorAlpha);
            gameObject.GetComponent<LineRenderer>().SetColors(colorLine, colorLine);
        }).SetAutoKill();
    }

    
    Tweener LineOut()
    {
        return DOVirtual.Float(colorAlphaMax, 0F, colorOutDuration, colorAlpha =>
        {
            colorLine = new Color(0F, 1F, 0.635F, colorAlpha);
            gameObject.GetComponent<LineRenderer>().SetColors(colorLine, colorLine);
        }).SetAutoKill();
    }



    public void ResetLineRenderer()
    {
        // Only the first vertex is moved to the origin; any other vertices keep their positions.
        gameObject.GetComponent<LineRenderer>().SetPosition(0, new Vector3(0, 0, 0));
    }
}
