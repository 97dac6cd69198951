/*
 * Spins this transform endlessly about its local Z axis, one full turn every 450 seconds, pausing
 * while disabled and resuming when enabled.
 */
using UnityEngine;
using DG.Tweening;

public class UIStarReportBGRotate : MonoBehaviour {
    public Tweener tw;

    void Start()
    {
        if( null == tw )
        {
            tw = transform.DORotate( new Vector3( 0, 0, 360 ), 450, RotateMode.LocalAxisAdd ).SetLoops( -1 );
        }
    }

    void OnEnable()
    {
        tw.Play();
    }

    void OnDisable()
    {
        tw.Pause();
    }
}
