/*
 * Shows one of four localized strings from stringKeys in a Text: index 0 on reset, 1 to 3 for bad,
 * good and best, each typed over 0.3 s after killing the previous tween, the bad one after a 0.4 s
 * delay. stringKeys needs at least four entries.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIStarScanStatusText : MonoBehaviour {

	public string[] stringKeys;
	public GameObject textObject;

	private Sequence sequence;

	private Text changeTxt;

	void Awake () 
	{
		changeTxt = textObject.GetComponent<Text>();
	}

	public void ResetText()
	{
		sequence.Kill();
		changeTxt.color = Color.white;
		// Assigned directly, replacing any half-typed text the killed tween left.
		changeTxt.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(stringKeys[0]);
	}

	public void effectBad()
	{
		string text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(stringKeys[1]);

		sequence.Kill();
		sequence = DOTween.Sequence();

		sequence.AppendInterval(0.4f);
		sequence.Append(changeTxt.DOText(text, 0.3f));
	}

	public void effectGood()
	{
		string text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(stringKeys[2]);

		sequence.Kill();
		sequence = DOTween.Sequence();


		sequence.Append(changeTxt.DOText(text, 0.3f));
	}

	public void effectBest()
	{
		string text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(stringKeys[3]);

		sequence.Kill();
		sequence = DOTween.Sequence();

		sequence.Append(changeTxt.DOText(text, 0.3f));
	}

}
