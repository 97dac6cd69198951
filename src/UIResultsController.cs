/*
 * Fills the results screen from saved player progress, analytics play time and mission data, shows
 * bonus images, and then focuses the close button one frame after activation. If a navigation key
 * is pressed while nothing is selected, focus returns to the close button. Closing starts a fade
 * to black whose completion action runs the stored callback and destroys the screen. A flag blocks
 * repeated close requests during the fade.
 */
using System.Collections;
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>ResultsUI displayed when finding all collectibles or player forfeit.</summary>
public class UIResultsController : MonoBehaviour
{
	public UIResultsEntry entryLink;
	public Text earthText;
	public Text totalTime;
	public Text totalColle;
	public Text completePercent;
	public GameObject finalImgDog;
	public GameObject finalImgCat;
	public GameObject closeBtn;
	
	private bool isCloseClick;
	private System.Action closeBtnCallback;

	private void Awake() 
	{
		var btnEvt = EventTriggerListener.Get(closeBtn);
		btnEvt.onClick = OnCloseBtnClick;
		btnEvt.onSubmit = OnCloseBtnClick;
	}

	public void Show(System.Action callback)
	{
		closeBtnCallback = callback;

		// Reset per Show so that a new display accepts one close request again.
		isCloseClick = false;
		
		var stageId = string.Format("{0}-{1}", ConstValue.SYSTEM_STAR_NAME.ToLocalText(), Singleton<SaveInfoManager>.Instance.playerInfo.findStarCount + ConstValue.DEFAULT_EARTHLIKE_CNT);
        earthText.text = string.Format("{0} = {1}", stageId, TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIResults_Earth"));
		
		Debug.Log("earthText: " + earthText.text);

		// Total Time in minutes
		totalTime.text = string.Format("{0:0} {1}",
			Singleton<AnalyticManager>.Instance.analyticInfo.playSec / 60.0f,
			TSSingleton<LocalizationManager>.Instance.GetLocalizationString("Minutes"));

		totalColle.text = string.Format("{0}", Singleton<SaveInfoManager>.Instance.playerInfo.totalCollectionCount);

		int mission_total = Singleton<GoogleDataLinker>.Instance.missionDataView.completionMissionCount;
		// A zero or negative total is treated as 1, which avoids dividing by zero; any completed
		// count then gives at least 100% after the cap below.
		if(mission_total <= 0)
			mission_total = 1;

		int mission_cnt = Singleton<SaveInfoManager>.Instance.GetCompletionCollectionCount();
		// For example, 7 completed out of 10 gives 0.7, which is shown as 70%.
		float percent = (float)mission_cnt / (float)mission_total;

		if(percent > 1.0f)
			percent = 1.0f;

		completePercent.text = string.Format("{0:0}%", percent * 100.0f);

		// The entry's bonus flags come from collection records, while the final images come from
		// product ownership, so the two can disagree.
		entryLink.bonusCat = false;
		var catInfo = Singleton<SaveInfoManager>.Instance.GetCollectionInfo(ConstValue.CAT_STARID);
		if(catInfo != null)
			entryLink.bonusCat = true;
		finalImgCat.SetActive(false);
		if(Singleton<SaveInfoManager>.Instance.CheckProduct(EnumProduct.CAT))
			finalImgCat.SetActive(true);


		entryLink.bonusDog = false;
		var dogInfo = Singleton<SaveInfoManager>.Instance.GetCollectionInfo(ConstValue.DOG_STARID);
		if(dogInfo != null)
			entryLink.bonusDog = true;
		finalImgDog.SetActive(false);
		if(Singleton<SaveInfoManager>.Instance.CheckProduct(EnumProduct.DOG))
			finalImgDog.SetActive(true);

		gameObject.SetActive(true);

		StartCoroutine(_SetSelectObjectProcess(closeBtn));
	}

	private IEnumerator _SetSelectObjectProcess(GameObject target)
	{
		// Waiting one frame sets the selection only after the activation above has taken effect.
		yield return null;
		Singleton<PlatformControllerManager>.Instance.SetSelectObject(target);
	}
	
	private void OnEnable()
	{
		Singleton<PlatformControllerManager>.Instance.onAnyUiNavigationKeyDown += _RestoreUiSelectionIfNone;
	}

	private void OnDisable()
	{
		if (Singleton<PlatformControllerManager>.applicationIsInstance)
		{
			Singleton<PlatformControllerManager>.Instance.onAnyUiNavigationKeyDown -= _RestoreUiSelectionIfNone;
		}
	}

	private void _RestoreUiSelectionIfNone()
	{
		// Focus is restored only when the event system has no selection, so existing focus is
		// never overridden.
		if (Singleton<PlatformControllerManager>.Instance.eventSystem.currentSelectedGameObject == null)
		{
			StartCoroutine(_SetSelectObjectProcess(closeBtn));
		}
	}
	
	private void OnCloseBtnClick(GameObject obj)
	{
		// Input on an inactive close button is ignored.
		if (!closeBtn.activeInHierarchy)
		{
			return;
		}
		if (isCloseClick)
		{
			return;
		}

		// The flag is never cleared before the object is destroyed, so clicks during the
		// five-second fade are ignored.
		isCloseClick = true;

		Singleton<AnalyticManager>.Instance.SendGoogleEvent_EndResultScreen();

		TSRootBehaviour<UIRootController>.Instance.FadeToBlack(true, 5.0f, () => {

			// The callback runs before the object is destroyed.
			if(closeBtnCallback != null)
				closeBtnCallback();
			Destroy(gameObject);
		}, true);

	}
}
