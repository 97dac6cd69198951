/*
 * Pulses the object's X scale with DOTween: OnEnable picks a random step duration and starting
 * width, then each sequence grows to a random maximum and shrinks to a random minimum, restarting
 * from its completion callback until OnDisable kills it.
 */
using UnityEngine;
using DG.Tweening;

public class UIBarTweenH : MonoBehaviour 
{
	public float scaleMinLo;
	public float scaleMinHi;
	public float scaleMaxLo;
	public float scaleMaxHi;
	public float scaleTimeMin;
	public float scaleTimeMax;

	float scaleTime;
	float scaleMin;

	Sequence barSeq;

	void OnEnable () 
	{
		scaleTime = UnityEngine.Random.Range (scaleTimeMin, scaleTimeMax);
		scaleMin =  UnityEngine.Random.Range(scaleMinLo, scaleMinHi);
		this.gameObject.transform.localScale = new Vector3 (scaleMin, 1f, 1f);

		ScaleTween ();
	}

	void ScaleTween ()
	{
		// This local shadows the field, so every cycle ends at a freshly drawn minimum.
		float scaleMin =  UnityEngine.Random.Range(scaleMinLo, scaleMinHi);
		float scaleMax = UnityEngine.Random.Range (scaleMaxLo, scaleMaxHi);

		barSeq = DOTween.Sequence ();
		barSeq.Append(this.gameObject.transform.DOScaleX (scaleMax, scaleTime));
		barSeq.Append(this.gameObject.transform.DOScaleX (scaleMin, scaleTime));
		barSeq.OnComplete(ScaleResume);
	}

	void OnDisable ()
	{
		barSeq.Kill ();
	}

	void ScaleResume ()
	{

		if (!barSeq.IsPlaying ())
		{
			ScaleTween ();
		}

	}
}
