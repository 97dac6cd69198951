/*
 * Makes a material flicker by switching between DefaultColor and FlickColor for random durations,
 * and also offers a reboot colour cycle and appear/death fades. flicker builds a one-shot sequence
 * and calls itself again at the end, so FlickSeq always holds the latest cycle with fresh random
 * timings. reboot pauses that cycle and runs a three-colour cycle on the same material, after
 * which resume restarts FlickSeq if it is not playing.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Random = System.Random;

public class SpriteFlicker : MonoBehaviour 
{
	public Material LisaMat;
	/// <summary>
	/// Seconds: each cycle takes its DefaultColor time from the flickTime range and its FlickColor
	/// time from the waitTime range.
	/// </summary>
	public float flickTimeMin;
	public float flickTimeMax;
	public float waitTimeMin;
	public float waitTimeMax;
	public Color DefaultColor;
	public Color FlickColor;
	public Color RebootColor1;
	public Color RebootColor2;
	public Color RebootColor3;
	public Color AppearColor;
	public Color DeathColor;

	Sequence FlickSeq;
	Sequence RebootSeq;
	Sequence AppearSeq;
	Sequence DeathSeq;

	void Start () 
	{
		flicker ();
	}

	void OnDestroy ()
	{
		FlickSeq.Kill ();
	}

	void flicker ()
	{
		// Float Random.Range includes both ends, so setting min equal to max gives a fixed period.
		float flickTime = UnityEngine.Random.Range (flickTimeMin, flickTimeMax);
		float waitTime = UnityEngine.Random.Range (waitTimeMin, waitTimeMax);
		LisaMat.color = DefaultColor;

		// Example: flickTime 2 and waitTime 0.3 give 2s of DefaultColor, then 0.3s of FlickColor,
		// then the next call resets to DefaultColor with new times.
		FlickSeq = DOTween.Sequence ();
		FlickSeq.AppendInterval (flickTime);
		FlickSeq.AppendCallback (delegate {
			LisaMat.color = FlickColor;
		});
		FlickSeq.AppendInterval (waitTime);
		// Calling flicker again at the end builds the next cycle, so there is no loop count and
		// the effect runs until it is killed or paused.
		FlickSeq.AppendCallback (flicker);
	}

	void reboot ()
	{
		// Each fade lasts 0.1s and each step 0.12s, so one fade ends before the next one starts.
		float RebootColorTime = 0.1f;
		float TickTime = 0.12f;

		LisaMat.color=DefaultColor;

		// Paused rather than killed so resume can replay it afterwards.
		FlickSeq.Pause ();

		// If reboot is called while a reboot is running, the old sequence is killed so two
		// sequences do not write the colour at the same time.
		if (RebootSeq != null)
		{
			RebootSeq.Kill ();
		}
		RebootSeq = DOTween.Sequence ();


		// Thirty callbacks cycle RebootColor1, 2 and 3 ten times with 29 steps between them, so
		// the sequence lasts 29 × 0.12 = 3.48s; each callback starts its own DOColor tween, which
		// is not part of RebootSeq.
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor1, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor2, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor3, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor1, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor2, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor3, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor1, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor2, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor3, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor1, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor2, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor3, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor1, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor2, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor3, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor1, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor2, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor3, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor1, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor2, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor3, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor1, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor2, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor3, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor1, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor2, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor3, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor1, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor2, RebootColorTime);
		});
		RebootSeq.AppendInterval (TickTime);
		RebootSeq.AppendCallback (delegate {
			LisaMat.DOColor (RebootColor3, RebootColorTime);
		});

		// resume runs just as the last fade begins, 0.1s before that fade ends.
		RebootSeq.OnComplete(resume);
        	
	}

	void resume()
	{
		// Restart(true) replays the paused cycle from its start, including delay, with the random
		// timings it was built with; a cycle that is already playing is left as it is.
		if (!FlickSeq.IsPlaying ())
		{
			FlickSeq.Restart (true);
		}
	}
	/// <summary>
	/// Snaps to DeathColor and fades to AppearColor over 0.5s; death does the reverse with the same
	/// duration.
	/// </summary>
	void appear()
	{
		LisaMat.color = DeathColor;
		// SetAutoKill() with no argument keeps auto-kill on, so the tween is discarded once it
		// finishes.
		LisaMat.DOColor (AppearColor, 0.5f).SetAutoKill ();
	}
	void death()
	{
		LisaMat.color = AppearColor;
		LisaMat.DOColor (DeathColor, 0.5f).SetAutoKill ();

	}
}
