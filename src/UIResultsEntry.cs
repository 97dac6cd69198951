/*
 * Plays the results screen as one DOTween sequence built by entry(). Each label is switched on
 * just before its text tween, alternating typed-in lines with scrambled values, with waitTime
 * inside a pair and sectionWaitTime between pairs. Start hides everything so that only entry()
 * reveals it. Bonus flags add a pop of the percentage text and its background before the Continue
 * button appears.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class UIResultsEntry : MonoBehaviour 
{
	public Text txtEarth;	//地球Text
	public Text txtConfirmed;	//確認Text
	public Text txtTime;	//時間Text
	public Text txtMinutes;	//分鐘Text
	public Text txtAnalyzed;	//分析Text
	public Text txtSystems;	//系統Text
	public Text txtCompletion;	//完成Text
	public Text txtPercentage;	//百分率Text
	public GameObject btnContinue;	//繼續按鈕

	public float textTime;	//文字時間
	public float scrambleTime;	//亂文時間
	public float waitTime;	//等待時間
	public float sectionWaitTime;	//段落等待時間

	public AudioClip foundsfx;


	/// <summary>
	/// Rebuilt on each entry() call; SetBonusEffect appends to whichever sequence is current, so it
	/// must run after entry() creates one.
	/// </summary>
	Sequence runText;

	public bool bonusCat;
	public bool bonusDog;

	public LayoutElement bLayoutCat;	//背景
	public LayoutElement bLayoutDog;	//背景

	public Color defaultColor;
	public Color bonusCatColor;
	public Color bonusDogColor;

	void Start () 
	{
		txtEarth.gameObject.SetActive(false);
		txtConfirmed.gameObject.SetActive(false);
		txtTime.gameObject.SetActive(false);
		txtMinutes.gameObject.SetActive(false);
		txtAnalyzed.gameObject.SetActive(false);
		txtSystems.gameObject.SetActive(false);
		txtCompletion.gameObject.SetActive(false);
		txtPercentage.gameObject.SetActive(false);
		btnContinue.SetActive(false);

		bLayoutCat.gameObject.SetActive( false );
		bLayoutDog.gameObject.SetActive( false );
	}

	public void entry()
	{
		// Clear bonus visuals and colour left by an earlier run, so a repeated call starts clean.
		bLayoutCat.gameObject.SetActive( false );
		bLayoutDog.gameObject.SetActive( false );
		txtPercentage.color = defaultColor;

		runText = DOTween.Sequence();

		runText.AppendInterval( textTime );

		runText.AppendCallback( () => {initText(txtEarth);} );
		// From() with an empty target makes the label type in from blank up to the text it already
		// holds; the true flag allows rich text tags.
		runText.Append( txtEarth.DOText(string.Empty, textTime, true, ScrambleMode.None).From() );
		// InsertCallback takes an absolute time: textTime is the end of the opening interval, so
		// the sound plays as the first line starts typing.
		runText.InsertCallback( textTime, () => {GetComponent<AudioSource>().PlayOneShot( foundsfx );} );

		runText.AppendInterval( waitTime );
		runText.AppendCallback( ()=>{
			RectTransform txtRect = txtConfirmed.gameObject.GetComponent<RectTransform>();
			float tarX = txtRect.sizeDelta.x;
			// Move the label left by its own width before it shows, e.g. a rect 200 wide is placed
			// at x = -200.
			txtRect.anchoredPosition3D = new Vector3( -tarX,0,0 );
			initText(txtConfirmed);} );
		runText.Append( txtConfirmed.DOText(string.Empty, scrambleTime, false, ScrambleMode.All).From() );

		runText.AppendInterval( sectionWaitTime );

		runText.AppendCallback( () => {initText(txtTime);} );
		runText.Append( txtTime.DOText(string.Empty, textTime, true, ScrambleMode.None).From() );

		runText.AppendInterval( waitTime );
		runText.AppendCallback( () => {initText(txtMinutes);} );
		runText.Append( txtMinutes.DOText(string.Empty, scrambleTime, false, ScrambleMode.All).From() );

		runText.AppendInterval( sectionWaitTime );

		runText.AppendCallback( () => {initText(txtAnalyzed);} );
		runText.Append( txtAnalyzed.DOText(string.Empty, textTime, true, ScrambleMode.None).From() );

		runText.AppendInterval( waitTime );
		runText.AppendCallback( () => {initText(txtSystems);} );
		runText.Append( txtSystems.DOText(string.Empty, scrambleTime, false, ScrambleMode.All).From() );

		runText.AppendInterval( sectionWaitTime );

		runText.AppendCallback( () => {initText(txtCompletion);} );
		runText.Append( txtCompletion.DOText(string.Empty, textTime, true, ScrambleMode.None).From() );

		runText.AppendInterval( 0.8f );
		runText.AppendCallback( () => { initText( txtPercentage ); } );
		runText.Append( txtPercentage.DOText(string.Empty, scrambleTime, false, ScrambleMode.All).From() );

		runText.AppendInterval( sectionWaitTime );

		// Both bonuses may apply; each appends its own pop, one after the other.
		if( bonusCat )
			SetBonusEffect( bLayoutCat, bonusCatColor );

		if( bonusDog )
			SetBonusEffect( bLayoutDog, bonusDogColor );

		runText.AppendCallback(btnOn);

		runText.AppendInterval( waitTime );
	}

	void initText(Text obj)
	{
		obj.gameObject.SetActive( true );
	}

	void btnOn()
	{
		btnContinue.SetActive( true );
	}

	void SetBonusEffect(LayoutElement bonusLayout, Color textPercentColor)
	{
		runText.AppendCallback( () => { bonusLayout.gameObject.SetActive( true ); } );
		// Scale up, recolour and grow the background together over 0.1 s via Join, then scale back
		// to 1 over another 0.1 s; the colour and size stay.
		runText.Append( txtPercentage.rectTransform.DOScale( 1.2f, 0.1f ).SetEase(Ease.OutQuart));
		runText.Join(txtPercentage.DOColor( textPercentColor, 0.1f ).SetAutoKill());
		runText.Join( bonusLayout.DOMinSize( new Vector2(120,120), 0.1f ) );
		runText.Append( txtPercentage.rectTransform.DOScale( 1f, 0.1f ).SetEase(Ease.OutQuart));
		runText.AppendInterval( waitTime );
	}

}
