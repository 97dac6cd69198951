/*
 * Loops a horizontal DOTween slide of this object to panDest over panTime, snapping back to the
 * start recorded in OnEnable and picking a new random Y scale between scaleMin and scaleMax before
 * each pass.
 */
using UnityEngine;
using DG.Tweening;

public class UIImageRepeatPanner : MonoBehaviour {

	public float scaleMin;
	public float scaleMax;

    public float panDest;
    public float panTime;

    Sequence panSeq;
	Vector3 panStart;
    RectTransform myRect;

	float scaleY;
    void OnEnable()
    {
		myRect = gameObject.GetComponent<RectTransform>();
		if (null != this.panSeq)
		{
			this.panSeq.Kill();
			// Restore the start before recording it again, so a re-enable during a pan doesn't
			// save a shifted position.
			myRect.localPosition = panStart;
		}
		panStart = myRect.localPosition;
        ImagePan();
    }

    void ImagePan()
    {
		scaleY = Random.Range( scaleMin, scaleMax );
		this.gameObject.transform.localScale = new Vector3( 1, scaleY, 1 );
		
		this.panSeq = DOTween.Sequence();
        this.panSeq.Append(this.gameObject.transform.DOLocalMoveX(this.panDest, this.panTime));

		this.panSeq.OnComplete( ()=>{panResume();} );
    }

    void panResume()
    {
        if (!this.panSeq.IsPlaying())
        {
			myRect.localPosition = panStart;
        		
			ImagePan();
        }
    }
}
