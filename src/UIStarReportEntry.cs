/*
 * Runs the camera transitions that open and close a star report. EntryNew and EntryEnd hide the
 * report panels and build a DOTween sequence. The sequence blurs and zooms the main orthographic
 * camera in, snaps it wide, starts the Colle animation on the sibling StarReportController, then
 * zooms back out to 9.6 before firing an Animator trigger and the callback. EntryReview skips the
 * camera work. BlurOn and BlurOff read the camera and blur fields that the entry methods set.
 */
using UnityEngine;
using SolvoVik.Utilities;
using DG.Tweening;

/// <summary>
/// UI Star report entry.
/// </summary>
public class UIStarReportEntry : MonoBehaviour {

	StarReportController reportControl;
    public Animator UIController;
	public GameObject panelPlanetStats;	//star_report
	public GameObject panelTextContent;	//UI_starAnalyzer

	public float zoomInTime;
	public AnimationCurve camCurveIn;
	public float zoomOutTime;
	public AnimationCurve camCurveOut;
	public float zoomOutSize;

	public float radialZoomInTime;
	public AnimationCurve radialCurveIn;
	public float radialZoomOutTime;
	public AnimationCurve radialCurveOut;


	public float colleZoomInTime;
	public AnimationCurve colleCurveIn;

    Sequence entryNewSeq;   //登錄序列
    Sequence entryRevSeq;   //回顧/EndSequence

    Camera mCam;
    Colorful.RadialBlur mCamBlur;


    void Awake()
	{
		// Requires a StarReportController on the same GameObject; all three entry methods call it.
		reportControl = GetComponent<StarReportController>();
	}

	[ContextMenu("TEST")]
	public void EntryNew(System.Action callback)
    {

		// The Animator is disabled here and re-enabled in the sequence's first step, just before
		// FLASH is set.
		this.UIController.enabled = false;

		panelPlanetStats.SetActive (false);
		panelTextContent.SetActive (false);

		// Fetched on every call and kept in fields, because BlurOn and BlurOff run later as
		// sequence callbacks and read them.
		mCam = TSRootBehaviour<CameraGroupController>.Instance.cacheMainCam;
		mCamBlur = TSRootBehaviour<CameraGroupController>.Instance.mainCamRadiaBlur;

		// Starts at zero so BlurOn's 0 to 0.1 ramp begins from no blur.
		mCamBlur.Strength = 0;

		reportControl.EnableColleBaseParticles( false );

        entryNewSeq = DOTween.Sequence();

        entryNewSeq.AppendCallback(() =>
        {
			this.UIController.enabled = true;
            this.UIController.SetTrigger("FLASH");
        });

        entryNewSeq.AppendCallback(BlurOn);
		// The camera zooms in to size 0.05 over zoomInTime, then snaps to 20 in 0.01 s, so the
		// later zoom-out to 9.6 starts wide.
		entryNewSeq.Append( mCam.DOOrthoSize( 0.05f, zoomInTime ).SetEase( camCurveIn ) );
		entryNewSeq.Append( mCam.DOOrthoSize( 20f, 0.01f ) );

		// While the camera is wide, filters are forced off and the Colle animation and base
		// particles start.
		entryNewSeq.AppendCallback(()=>{TSRootBehaviour<GameController>.Instance.ForceDisableFilter(); reportControl.PlayColleEntryNew(colleZoomInTime, colleCurveIn);reportControl.EnableColleBaseParticles( true );});

        entryNewSeq.AppendCallback(BlurOff);
		entryNewSeq.Append( mCam.DOOrthoSize( 9.6f, zoomOutTime ).SetEase( camCurveOut ) );


        // BlurOff's tween runs outside the sequence. If radialZoomOutTime exceeds zoomOutTime, the
        // blur is switched off here before its strength reaches 0.
        entryNewSeq.AppendCallback(() => { this.UIController.SetTrigger("ENTRY"); mCamBlur.enabled = false; });
		entryNewSeq.AppendInterval(0.1f);
		entryNewSeq.AppendCallback(() => { panelPlanetStats.SetActive (true); panelTextContent.SetActive (true); } );	//星球分析格開啟


		entryNewSeq.OnComplete( () => {

			if ( null != callback )
				callback();
		} );
    }


	/// <summary>
	/// Mirrors EntryNew with FLASHEND and END triggers, a GotoWhite call at the innermost zoom, no
	/// filter override and no panel reveal. It stores its sequence in the same entryNewSeq field.
	/// </summary>
	public void EntryEnd(System.Action callback)
	{

		this.UIController.enabled = false;

		panelPlanetStats.SetActive (false);
		panelTextContent.SetActive (false);

		mCam = TSRootBehaviour<CameraGroupController>.Instance.cacheMainCam;
		mCamBlur = TSRootBehaviour<CameraGroupController>.Instance.mainCamRadiaBlur;

		mCamBlur.Strength = 0;

		reportControl.EnableColleBaseParticles( false );

		entryNewSeq = DOTween.Sequence();

		entryNewSeq.AppendCallback(() =>
			{
				this.UIController.enabled = true;
				this.UIController.SetTrigger("FLASHEND");
			});

		entryNewSeq.AppendCallback(BlurOn);
		entryNewSeq.Append( mCam.DOOrthoSize( 0.05f, zoomInTime ).SetEase( camCurveIn ) );
		entryNewSeq.AppendCallback( ()=>{ TSRootBehaviour<UIRootController>.Instance.GotoWhite(); } );
		entryNewSeq.Append( mCam.DOOrthoSize( 20f, 0.01f ) );

		entryNewSeq.AppendCallback( ()=>{ reportControl.PlayColleEntryNew( colleZoomInTime, colleCurveIn );reportControl.EnableColleBaseParticles( true ); } );

		entryNewSeq.AppendCallback(BlurOff);
		entryNewSeq.Append( mCam.DOOrthoSize( 9.6f, zoomOutTime ).SetEase( camCurveOut ) );


		entryNewSeq.AppendCallback(() => { this.UIController.SetTrigger("END"); mCamBlur.enabled = false; });


		entryNewSeq.OnComplete( () => {

			if ( null != callback )
				callback();
		} );
	}

	/// <summary>
	/// Sets ENTRY, turns the base particles on and plays the review Colle animation. It never reads
	/// mCam or the blur, so it works before any EntryNew call.
	/// </summary>
	public void EntryReview()
	{

		UIController.SetTrigger("ENTRY");
		reportControl.EnableColleBaseParticles( true );
		reportControl.PlayColleEntryReview( colleZoomInTime );
	}


	/// <summary>
	/// Enables the blur and ramps its strength from 0 to 0.1 over radialZoomInTime as a separate
	/// tween, so the sequence's zoom runs at the same time.
	/// </summary>
	void BlurOn()
	{
		mCamBlur.enabled = true;
		DOVirtual.Float(0f, 0.1f, radialZoomInTime, (float radialAmount) =>
			{
				mCamBlur.Strength = radialAmount;
			});
	}

	/// <summary>
	/// Ramps the strength from 0.1 back to 0 over radialZoomOutTime but leaves the component
	/// enabled; the sequence's final trigger step switches it off.
	/// </summary>
	void BlurOff()
	{

		DOVirtual.Float(0.1f, 0.0f, radialZoomOutTime, (float radialAmount) =>
			{
				mCamBlur.Strength = radialAmount;
			});
	}
}
