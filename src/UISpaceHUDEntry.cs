/*
 * Hides the space HUD's controls and then reveals them step by step on a DOTween sequence,
 * invoking a callback when the last step ends. Which scan button is revealed depends on the
 * current platform.
 */
using UnityEngine;
using DG.Tweening;
using SolvoVik.Utilities.MultiPlatform;

public class UISpaceHUDEntry : MonoBehaviour {

	public GameObject buttonScanMobile;
    public GameObject buttonScanPC;

	public GameObject buttonMissionList;
	public GameObject buttonBack;
	public GameObject buttonFilter;
	public GameObject buttonReposition;
	public GameObject navInfo;
	public GameObject crosshair;
	public GameObject detector;

	Sequence HUDSeq;

	/// <summary>
	/// Returns the PC scan button on PC and the mobile one on every other platform.
	/// </summary>
	public GameObject buttonScan
	{
		get
		{
			if( PlatformManager.nowPlatform == EnumPlatform.PC )
				return buttonScanPC;
			else 
				return buttonScanMobile;
		}
	}

	public void HUDEntry( bool enableFilterBtn, System.Action callback )
	{
		buttonScan.SetActive( false );
        // Both scan variants are hidden as well, so the other platform's button stays off. Only
        // buttonScan is turned back on later.
        buttonScanPC.SetActive( false );
        buttonScanMobile.SetActive( false );
		buttonMissionList.SetActive( false );
		buttonBack.SetActive( false );
		buttonFilter.SetActive( false );
		buttonReposition.SetActive( false );
		navInfo.SetActive( false );
		crosshair.SetActive( false );
		detector.SetActive( false );

		// Callbacks with no interval between them fire together. Scan, reposition and, when
		// enabled, filter appear first. Back follows after 0.15 s, the mission list 0.1 s later,
		// the crosshair after 0.3 s more, and navInfo after 1.5 s more, about 2.05 s in total. The
		// detector is not shown again here.
		HUDSeq = DOTween.Sequence();

		HUDSeq.AppendCallback( () => { buttonScan.SetActive( true ); } );
		HUDSeq.AppendCallback( () => { buttonReposition.SetActive( true ); } );
		if( enableFilterBtn )
			HUDSeq.AppendCallback( () => { buttonFilter.SetActive( true ); } );
		HUDSeq.AppendInterval( 0.15f );
		HUDSeq.AppendCallback( () => { buttonBack.SetActive( true ); } );
		HUDSeq.AppendInterval( 0.1f );
		HUDSeq.AppendCallback( () => 
		{
			buttonMissionList.SetActive( true );
			buttonMissionList.GetComponent<UISpaceHUDTargetController>().ShowLoading();
		} );
		HUDSeq.AppendInterval( 0.3f );
		HUDSeq.AppendCallback( () => { crosshair.SetActive( true ); } );
		HUDSeq.AppendInterval( 1.5f );
		HUDSeq.AppendCallback( () => { navInfo.SetActive( true ); } );
		HUDSeq.OnComplete( () =>
		{
			if(callback != null)
				callback();
		});


	}

}
