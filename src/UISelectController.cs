/*
 * Shows a choice dialog with free, unlock and redeem buttons, then reports the picked option and
 * destroys itself. Show stores the close callback, clears the processing flag, hides the redeem
 * button and moves controller focus to the unlock button. Every button handler is locked out while
 * processing is true. Free ends the dialog at once. Unlock and redeem first open another panel and
 * wait for its callback. End restores the earlier controller selection, runs the callback and
 * destroys the object.
 */
#define DEF_DISABLE_DEBUGLOG

using UnityEngine;
using DG.Tweening;
using SolvoVik.Utilities;

/// <summary>
/// UI select controller.
/// 對話框選項
/// </summary>
public class UISelectController : MonoBehaviour{
	public GameObject freeBtn;
	public GameObject unlockBtn;
	public GameObject redeemBtn;

	public GameObject connectBlock;

	/// <summary>
	/// Set by Show and run by End just before destruction; may be null.
	/// </summary>
	private System.Action closeCallback;

	/// <summary>
	/// Stops a second press while one choice is being handled; OnProcessed clears it when a
	/// sub-panel closes without ending the dialog, and Show resets it.
	/// </summary>
	private bool processing;

	/// <summary>
	/// Click and submit go to the same handler, so a pointer click and a controller confirm take
	/// the same path.
	/// </summary>
	void Awake(){
		EventTriggerListener.Get (freeBtn).onClick = OnFreeBtnClick;
		EventTriggerListener.Get (unlockBtn).onClick = OnUnlockBtnClick;
		EventTriggerListener.Get (redeemBtn).onClick = OnRedeemBtnClick;

		EventTriggerListener.Get (freeBtn).onSubmit = OnFreeBtnClick;
		EventTriggerListener.Get (unlockBtn).onSubmit = OnUnlockBtnClick;
		EventTriggerListener.Get (redeemBtn).onSubmit = OnRedeemBtnClick;
	}

	public void Show(System.Action callback){
		closeCallback = callback;
		processing = false;
		
		gameObject.SetActive (true);

		FixUnityAnimatorBug.SkipAnimatorFirstFrame (GetComponent<Animator> ());

		Singleton<AnalyticManager>.Instance.SendUISelectEnter ();

		ShowConnectBlock (false);

		// Hidden again on every Show, so only free and unlock can be reached unless other code
		// turns it back on.
		redeemBtn.SetActive(false);

		// Saves the current controller selection before unlock takes focus; End pops it, so each
		// Show must be matched by one End.
		Singleton<PlatformControllerManager>.Instance.PushSelectObject ();
		Singleton<PlatformControllerManager>.Instance.SetSelectObject (unlockBtn);
	}

	/// <summary>
	/// The selection is popped before the callback runs, so the caller reacts with its own focus
	/// already restored; destruction comes last.
	/// </summary>
	private void End(){
		Singleton<PlatformControllerManager>.Instance.PopSelectObject ();

		if (null != closeCallback)
			closeCallback ();

		GameObject.Destroy (gameObject);
	}

	private void ShowConnectBlock(bool isShow){
		connectBlock.SetActive (isShow);
	}

	private void OnRedeemBtnClick(GameObject obj){
		if (processing)
			return;
		processing = true;

		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD (AudioRoomHUD.AudioCallType.BtnIAP);

		Singleton<AnalyticManager>.Instance.SendSelectRedeemBtn ();

		// The notification panel's sibling order is saved and it is moved to the top, so the
		// prompt draws above this dialog; every exit path puts oldIndex back.
		int oldIndex = TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.GetSiblingIndex ();
		TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling ();

		// Controller navigation on this dialog is off while the prompt is open; the prompt
		// callback turns it back on.
		Singleton<PlatformControllerManager>.Instance.SetSelectTableInteractable (gameObject, false );
		TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowConfirmInput (
			ConstValue.SYSTEM_AVATAR_IMG, 
			ConstValue.SYSTEM_AVATAR_NAME_LOCKEY, 
			ConstValue.LOCKEY_INPUT_REDEEM,
			(bool isYes, string code)=>{
				Singleton<PlatformControllerManager>.Instance.SetSelectTableInteractable (gameObject, true);
				Singleton<AnalyticManager>.Instance.SendSelectRedeemConfirm (isYes);
				// A confirmed code is not checked here and goes straight to the retry notice,
				// which clears processing when dismissed; cancel restores the order and clears
				// processing directly.
				if(isYes){
					OnRedeemFailed(oldIndex);
				}else{
					TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex (oldIndex);
					OnProcessed ();
				}
			}
		);
	}

	/// <summary>
	/// Shows the retry notice on top, then on dismissal restores the saved sibling order and
	/// re-enables the choices.
	/// </summary>
	private void OnRedeemFailed(int oldIndex){
		ShowConnectBlock (false);
		Singleton<AnalyticManager>.Instance.SendSelectRedeemFailed();
		TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetAsLastSibling();			
		TSRootBehaviour<UIRootController>.Instance.notificationCtrl.ShowNotification(
			ConstValue.SYSTEM_AVATAR_IMG, 
			ConstValue.SYSTEM_AVATAR_NAME_LOCKEY, 
			TSSingleton<LocalizationManager>.Instance.GetLocalizationString(ConstValue.LOCKEY_REDEEM_INPUT_RETRY),
			()=>{
				TSRootBehaviour<UIRootController>.Instance.notificationCtrl.transform.SetSiblingIndex (oldIndex);
				OnProcessed ();
		});	
	}

	private void OnFreeBtnClick(GameObject obj){
		if (processing)
			return;
		processing = true;

		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD (AudioRoomHUD.AudioCallType.BtnIAP);

		Singleton<AnalyticManager>.Instance.SendUISelectFirstSelect (EnumUISelect.Free);
		// Free sends an empty result id and ends at once; processing stays set because the object
		// is destroyed.
		Singleton<AnalyticManager>.Instance.SendUISelectResult (string.Empty);
		End ();
	}

	private void OnUnlockBtnClick(GameObject obj){
		if (processing)
			return;
		processing = true;

		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD (AudioRoomHUD.AudioCallType.BtnIAP);

		Singleton<AnalyticManager>.Instance.SendUISelectFirstSelect (EnumUISelect.Unlock);

		Singleton<PlatformControllerManager>.Instance.SetSelectTableInteractable (gameObject, false);
		// OnProcessed acts as the shop's close callback, so leaving the shop re-enables the
		// choices; the second callback takes the purchase id, sends it and ends this dialog.
		TSRootBehaviour<UIRootController>.Instance.shopCtrl.Show (OnProcessed, (string iapID)=>{
			Singleton<PlatformControllerManager>.Instance.SetSelectTableInteractable (gameObject, true);
			Singleton<AnalyticManager>.Instance.SendUISelectResult (iapID);
			End ();
		});
	}
	
	private void OnProcessed(){
		processing = false;
	}
}
