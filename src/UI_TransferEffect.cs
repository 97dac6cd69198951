/*
 * Two looping UI effects driven by InvokeRepeating: UITransferLine steps a dot through DotLine's
 * children in order, and UITransferRing alternates the highlight between a center image and a ring
 * image.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITransferLine : MonoBehaviour 
{
    public GameObject MoveDot;
    public float WaitTime;
    public float delayTime;
    public Transform DotLine;

    private int nowIdx;

    void OnEnable()
    {
        // Clearing pending invokes first stops a re-enable from stacking a second repeat; the
        // first tick comes after delayTime, then one every WaitTime seconds.
        CancelInvoke();
        InvokeRepeating("effect", delayTime, WaitTime);
    }

    void effect()
    {
        // Wraps back to the first child; nowIdx survives disabling, so the dot resumes where it
        // stopped.
        if (nowIdx >= DotLine.childCount)
        {
            nowIdx = 0;
        }

        MoveDot.transform.position = DotLine.GetChild(nowIdx++).position;
    }
}

public class UITransferRing : MonoBehaviour 
{
    public GameObject Center;
    public GameObject Ring;
    public float WaitTime;
    private bool centerOn = false;
    
    void OnEnable()
    {
        CancelInvoke();
        InvokeRepeating("effect", 0, WaitTime);
    }

    void effect()
    {
        Image centerImg = Center.GetComponent<Image>();
        Image ringImg = Ring.GetComponent<Image>();

        Color onColor = new Color(1f, 1f, 1f, 0.3f);
        Color offColor = new Color(1f, 1f, 1f, 0.14f);

        if (!this.centerOn)
        {
            centerImg.color = onColor;
            ringImg.color = offColor;
            this.centerOn = true;
        }
        else
        {
            centerImg.color = offColor;
            ringImg.color = onColor;
            this.centerOn = false;
        }
    }
}
