/*
 * Fades a SpriteRenderer from defaultColor to newColor and back, holding each colour for a random
 * time, and repeats by rebuilding the sequence with new random durations at the end of each cycle.
 */
using UnityEngine;
using DG.Tweening;


public class SpriteShimmer : MonoBehaviour 
{
	public float transTimeMin;
	public float transTimeMax;

	public float holdTimeMin;
	public float holdTimeMax;

	public Color defaultColor;
	public Color newColor;

	SpriteRenderer thisSprite;

	Sequence shimSeq;
	   
	void Start () 
	{
		shimmer ();
	}

	void OnDestroy ()
	{
		shimSeq.Kill ();
	}
	
	void shimmer ()
	{
		thisSprite = gameObject.GetComponent<SpriteRenderer> ();

		float transTime = UnityEngine.Random.Range (transTimeMin, transTimeMax);
		float holdTime = UnityEngine.Random.Range (holdTimeMin, holdTimeMax);

		thisSprite.color= defaultColor;

		// One cycle lasts 2 × transTime + 2 × holdTime; for example, 1s and 0.5s give 3s.
		shimSeq = DOTween.Sequence ();
		shimSeq.Append(thisSprite.DOColor (newColor, transTime));
		shimSeq.AppendInterval (holdTime);
		shimSeq.Append(thisSprite.DOColor (defaultColor, transTime));
		shimSeq.AppendInterval (holdTime);
		shimSeq.AppendCallback (shimmer);

	}
}
