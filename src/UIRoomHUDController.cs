/*
 * Drives the room screen's HUD buttons, which can be pressed with a pointer or through
 * PlatformControllerManager events. Both paths end in the same click handlers. Most handlers that
 * open a panel follow one pattern: they turn room interaction off, hide the HUD with Show(false,
 * false), and then open the panel. The panel's close callback turns interaction back on and calls
 * Show(true, ...) again. Show also resets the glitch effect, the new-collection badge and the
 * tutorial hints from SaveInfoManager progress flags each time it runs. Going to space first
 * clears the tutorial flags, then either opens the paywall or enters space.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using SolvoVik.Utilities;

public class UIRoomHUDController : TSBaseBehaviour
{

	public GameObject goToSpaceBtn;
	public GameObject iapBtn;

	public GameObject steamIAPBtn;
	public GameObject steamIAPHint;

	public GameObject optionsBtn;
	public GameObject optionsBtnSwitch;
	public GameObject databaseBtn;
	public GameObject gamecenterBtn;
	public GameObject AboutUsBtn;
	public Animator   databaseBtnAni;
	public UI_RoomHUD_DatabaseStatus databaseBtnEffect;

	public GameObject spaceBtnInstructor;

	[HideInInspector]
	public HUDGlitch hudGlitch;
	/// <summary>
	/// Tracks whether the leaderboard and achievement sub-buttons are open. It is flipped only by
	/// OnGooglePlayBtnClick and does not follow the buttons when Show or Awake deactivates them.
	/// </summary>
	private bool showSubGameCenter = false;

	public GameObject googleplayBtn;
	public GameObject leaderboardBtn;
	public GameObject achievementBtn;
	public GameObject stickLeaderboardBtn;
	public GameObject stickAchievementBtn;

	public GameObject tutorialMoveKeyboard;
	public GameObject tutorialMoveJoystick;
	public GameObject tutorialProp;
	public GameObject tutorialPropJoystick;

	public GameObject databaseNewHint;
	public Text databaseNewCnt;
	
	private void Awake()
	{
		// The stick leaderboard and achievement buttons share handlers with their regular
		// counterparts, and both options buttons share one handler, so pointer and controller
		// input behave the same.
		EventTriggerListener.Get (goToSpaceBtn).onClick = OnGotoSpaceBtnClick;
		EventTriggerListener.Get (iapBtn).onClick = OnIAPBtnClick;
		EventTriggerListener.Get (steamIAPBtn).onClick = OnSteamIAPClick;
		EventTriggerListener.Get (optionsBtn).onClick = OnOptionsBtnClick;
		EventTriggerListener.Get (optionsBtnSwitch).onClick = OnOptionsBtnClick;
		EventTriggerListener.Get (databaseBtn).onClick = OnDatabaseBtnClick;
		EventTriggerListener.Get (gamecenterBtn).onClick = OnGameCenterBtnClick;
		EventTriggerListener.Get (AboutUsBtn).onClick =	OnAboutUsBtnClick;
		EventTriggerListener.Get (googleplayBtn).onClick = OnGooglePlayBtnClick;
		EventTriggerListener.Get (leaderboardBtn).onClick = OnLeaderboardBtnClick;
		EventTriggerListener.Get (achievementBtn).onClick = OnAchievementBtnClick;
		EventTriggerListener.Get (stickLeaderboardBtn).onClick = OnLeaderboardBtnClick;
		EventTriggerListener.Get (stickAchievementBtn).onClick = OnAchievementBtnClick;
		
		hudGlitch = GetComponent<HUDGlitch>();
		
		// Sets the starting visibility: the social-platform buttons start hidden and Show hides
		// them again on every call.
		AboutUsBtn.SetActive(true);
		iapBtn.SetActive(true);
		gamecenterBtn.SetActive(false);
		googleplayBtn.SetActive (false);
		leaderboardBtn.SetActive(false);
		achievementBtn.SetActive(false);
		stickLeaderboardBtn.SetActive(false);
		stickAchievementBtn.SetActive(false);
	}
	
	private void OnEnable()
	{
		// Subscriptions are made in OnEnable and removed in OnDisable, so controller input reaches
		// this HUD only while it is enabled.
		PlatformControllerManager.Instance.onGoToSpaceDown += OnSpaceDown;
		PlatformControllerManager.Instance.onDatabaseDown += OnDatabaseDown;
		PlatformControllerManager.Instance.onSettingDown += OnSettingDown;
		PlatformControllerManager.Instance.onShopDown += OnShopDown;
		PlatformControllerManager.Instance.onAboutUsDown += OnAboutUsDown;
		PlatformControllerManager.Instance.onLeaderboard += OnStickLeaderboard;
		PlatformControllerManager.Instance.onAchievement += OnStickAchievement;
		PlatformControllerManager.Instance.onSteamIAPDown += OnSteamIAPDown;
		PlatformControllerManager.Instance.onGameCenter += OnGameCenterDown;
	}
	
	private void OnDisable()
	{
		// Each removal checks applicationIsInstance first, so Instance is only accessed while that
		// flag is set.
		if(PlatformControllerManager.applicationIsInstance) {
			PlatformControllerManager.Instance.onGoToSpaceDown -= OnSpaceDown;
		}
		if(PlatformControllerManager.applicationIsInstance) {
			PlatformControllerManager.Instance.onDatabaseDown -= OnDatabaseDown;
		}
		if(PlatformControllerManager.applicationIsInstance) {
			PlatformControllerManager.Instance.onSettingDown -= OnSettingDown;
		}
		if(PlatformControllerManager.applicationIsInstance) {
			PlatformControllerManager.Instance.onShopDown -= OnShopDown;
		}
		if(PlatformControllerManager.applicationIsInstance) {
			PlatformControllerManager.Instance.onAboutUsDown -= OnAboutUsDown;
		}
		if(PlatformControllerManager.applicationIsInstance) {
			PlatformControllerManager.Instance.onLeaderboard -= OnStickLeaderboard;
		}
		if(PlatformControllerManager.applicationIsInstance) {
			PlatformControllerManager.Instance.onAchievement -= OnStickAchievement;
		}
		if(PlatformControllerManager.applicationIsInstance) {
			PlatformControllerManager.Instance.onSteamIAPDown -= OnSteamIAPDown;
		}
		if(PlatformControllerManager.applicationIsInstance) {
			PlatformControllerManager.Instance.onGameCenter -= OnGameCenterDown;
		}
	}
	
	/// <summary>
	/// Like the other controller handlers below, this ignores isDown. It acts only while the room
	/// camera can move and the matching button is active in the hierarchy, so a hidden HUD or a
	/// locked room swallows the input.
	/// </summary>
	private void OnSpaceDown(bool isDown)
	{
		if(TSRootBehaviour<GameController>.Instance.roomCtrl.CanMoveCamera && goToSpaceBtn.activeInHierarchy) {
			OnGotoSpaceBtnClick(goToSpaceBtn);
		}
	}
	
	private void OnDatabaseDown(bool isDown)
	{
		if(TSRootBehaviour<GameController>.Instance.roomCtrl.CanMoveCamera && databaseBtn.activeInHierarchy) {
			OnDatabaseBtnClick(databaseBtn);
		}
	}
	
	private void OnSettingDown(bool isDown)
	{
		// Each options button is checked on its own. If both are active in the hierarchy, the
		// handler runs once for each.
		if(TSRootBehaviour<GameController>.Instance.roomCtrl.CanMoveCamera) {
			if(optionsBtn.activeInHierarchy) {
				OnOptionsBtnClick(optionsBtn);
			}
			if(optionsBtnSwitch.activeInHierarchy) {
				OnOptionsBtnClick(optionsBtnSwitch);
			}
		}
	}
	
	private void OnShopDown(bool isDown)
	{
		if(TSRootBehaviour<GameController>.Instance.roomCtrl.CanMoveCamera && iapBtn.activeInHierarchy) {
			OnIAPBtnClick(iapBtn);
		}
	}
	
	private void OnAboutUsDown(bool isDown)
	{
		if(TSRootBehaviour<GameController>.Instance.roomCtrl.CanMoveCamera && AboutUsBtn.activeInHierarchy) {
			OnAboutUsBtnClick(AboutUsBtn);
		}
	}
	
	private void OnStickLeaderboard(bool isDown)
	{
		if(TSRootBehaviour<GameController>.Instance.roomCtrl.CanMoveCamera && stickLeaderboardBtn.activeInHierarchy) {
			OnLeaderboardBtnClick(stickLeaderboardBtn);
		}
	}
	
	private void OnStickAchievement(bool isDown)
	{
		if(TSRootBehaviour<GameController>.Instance.roomCtrl.CanMoveCamera && stickAchievementBtn.activeInHierarchy) {
			OnAchievementBtnClick(stickAchievementBtn);
		}
	}
	
	private void OnSteamIAPDown(bool isDown)
	{
		if(TSRootBehaviour<GameController>.Instance.roomCtrl.CanMoveCamera && steamIAPBtn.activeInHierarchy) {
			OnSteamIAPClick(steamIAPBtn);
		}
	}
	
	private void OnGameCenterDown(bool isDown)
	{
		if(TSRootBehaviour<GameController>.Instance.roomCtrl.CanMoveCamera && gamecenterBtn.activeInHierarchy) {
			OnGameCenterBtnClick(gamecenterBtn);
		}
	}

	#region public func

	/// <summary>
	/// isShow toggles the whole HUD. haveNewColle drives the database badge, and btnSpaceShowNew
	/// fires the space button's NEW animation trigger. Calls with isShow false still run the resets
	/// below.
	/// </summary>
	public void Show(bool isShow, bool haveNewColle, bool btnSpaceShowNew = false)
	{
		cacheGameObj.SetActive(isShow);
		// The space-button instructor stays visible for as long as the TUTORIAL_ROOMHUD progress
		// flag is set.
		spaceBtnInstructor.SetActive(SaveInfoManager.Instance.CheckProgress(EnumGameProgress.TUTORIAL_ROOMHUD));
		
		if(isShow) {
			// The badge is refreshed only when showing. Hiding leaves the previous badge state on
			// the inactive objects.
			SetDatabaseNew(haveNewColle);
		}
		
		// control glitch
		if(isShow && SaveInfoManager.Instance.CheckProgress(EnumGameProgress.ENABLE_BLACKOUT)) {
			
			// The glitch starts only if showing, the blackout flag is set, and the object itself
			// is active. Every other case, including showing without the blackout flag, stops it.
			if(cacheGameObj.activeSelf) {
				hudGlitch.ExecuteGlitch(true);
			}
		} else {
			hudGlitch.ExecuteGlitch(false);
		}
		
		if(btnSpaceShowNew) {
			goToSpaceBtn.GetComponent<Animator>().SetTrigger("NEW");
		}
		
		// These buttons are hidden on every Show call, including when the HUD is shown.
		gamecenterBtn.SetActive(false);
		googleplayBtn.SetActive(false);

		stickLeaderboardBtn.SetActive(false);
		stickAchievementBtn.SetActive(false);

		steamIAPBtn.SetActive(false);
		steamIAPHint.SetActive(false);

		tutorialMoveKeyboard.SetActive(false);
		tutorialMoveJoystick.SetActive(false);
		// The tutorial hints are deactivated first and then passed through the reset methods,
		// which choose the hint from progress flags and the current control scheme.
		ResetTutorialRoomMoveKeyboard();
		
		tutorialProp.SetActive(false);
		tutorialPropJoystick.SetActive(false);
		ResetTutorialRoomProp();
	}

	/// <summary>
	/// When the target is active in the hierarchy, has a CanvasGroup and is fully opaque, it fades
	/// to zero over 0.5 s and is deactivated when the tween completes. Otherwise it is deactivated
	/// at once.
	/// </summary>
	void ShowRoomPCTutorial(GameObject target, bool isShow) {
		isShow = false;

		var group = target.GetComponent<CanvasGroup>();
		if(!isShow) {
			if(target.activeInHierarchy && null != group && group.alpha == 1.0f) {
				group.DOFade(0, 0.5f).OnComplete(()=>{
					target.SetActive(false);
				});
			} else {
				target.SetActive(false);
			}
		} else {
			if(null != group) {
				group.alpha = 1.0f;
			}
			target.SetActive(isShow);
		}
	}

	private void SetDatabaseNew(bool haveNew)
	{
		databaseBtnEffect.DataNew(haveNew);
		databaseBtnAni.SetBool("NEW", haveNew);
		databaseNewHint.SetActive(haveNew);
		// The count text is rewritten even when haveNew is false, so it always reflects the saved
		// collection count.
		databaseNewCnt.text = SaveInfoManager.Instance.GetCollectionNewCount().ToString();
	}
	
	/// <summary>
	/// While the keyboard-move tutorial flag is set, the joystick or keyboard hint is chosen from
	/// PlatformControllerManager.nowControl. Once the flag is cleared, both hints are handled.
	/// </summary>
	public void ResetTutorialRoomMoveKeyboard()
	{
		if(SaveInfoManager.Instance.CheckProgress(EnumGameProgress.TUTORIAL_ROOMMOVE_KEYBOARD))
		{
			if(PlatformControllerManager.Instance.nowControl == EnumPlatformControl.JOYSTICK){
				ShowRoomPCTutorial(tutorialMoveJoystick, true);
			}else{
				ShowRoomPCTutorial(tutorialMoveKeyboard, true);
			}
		}
		else 
		{
			ShowRoomPCTutorial(tutorialMoveKeyboard, false);
			ShowRoomPCTutorial(tutorialMoveJoystick, false);
		}
	}
	
	public void ResetTutorialRoomProp()
	{
		// Uses the same selection as the move tutorial, but driven by the TUTORIAL_ROOMPROP flag
		// and the prop hints.
		if(SaveInfoManager.Instance.CheckProgress(EnumGameProgress.TUTORIAL_ROOMPROP))
		{
			if(PlatformControllerManager.Instance.nowControl == EnumPlatformControl.JOYSTICK){
				ShowRoomPCTutorial(tutorialPropJoystick, true);
			}else{
				ShowRoomPCTutorial(tutorialProp, true);}
		}
		else 
		{
			ShowRoomPCTutorial(tutorialProp, false);
			ShowRoomPCTutorial(tutorialPropJoystick, false);
		}
	}

	#endregion

	#region private func

	private void ShowSubGameCenterIcons(bool isShow)
	{
		leaderboardBtn.SetActive(isShow);
		achievementBtn.SetActive(isShow);
		
		if(isShow) {
			// DOLocalMoveX(0).From() starts each button at local x = 0 and tweens it back to its
			// set position over 0.2 s, so the icons slide out from the origin.
			leaderboardBtn.transform.DOLocalMoveX(0, 0.2f).From();
			achievementBtn.transform.DOLocalMoveX(0, 0.2f).From();
		}
	}

	#endregion

	#region on click

	private void OnGotoSpaceBtnClick(GameObject obj)
	{
		// Leaving the room ends both room tutorials. The game is saved only when RemoveProgress
		// reports that it actually removed the flag, so repeat presses don't write the save again.
		if(SaveInfoManager.Instance.CheckProgress(EnumGameProgress.TUTORIAL_ROOMMOVE_KEYBOARD))
		{
			if(SaveInfoManager.Instance.RemoveProgress(EnumGameProgress.TUTORIAL_ROOMMOVE_KEYBOARD)) {
				SaveInfoManager.Instance.SaveGame();
			}
		}
		if(SaveInfoManager.Instance.CheckProgress(EnumGameProgress.TUTORIAL_ROOMPROP) )
		{
			if(SaveInfoManager.Instance.RemoveProgress(EnumGameProgress.TUTORIAL_ROOMPROP)) {
				SaveInfoManager.Instance.SaveGame();
			}
		}

		ProcessPaywall();
	}

	/// <summary>
	/// MustShowPaywall decides the branch. With the paywall, the HUD hides and the paywall's close
	/// callback restores it; space is not entered on that path. Otherwise the button sound plays,
	/// the room-up analytic is sent, and the game enters space.
	/// </summary>
	private void ProcessPaywall()
	{
		// paywall
		if(MustShowPaywall()) {
			TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(false);
			Show(false, false);
			TSRootBehaviour<UIRootController>.Instance.paywallCtrl.Show(delegate {
				TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(true);
				Show(true, SaveInfoManager.Instance.CheckCollectionNew());
			});
		} else {
			// log fb first purchase
			if(CheckPaywallProgress()) {
				AnalyticManager.Instance.LogFbEventPurchased();
			}
			
			TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnSpace);
			AnalyticManager.Instance.SendRoomUp();

			TSRootBehaviour<GameController>.Instance.EnterSpace();
		}
	}

	/// <summary>
	/// Owning FULL_GAME always skips the paywall. Without it, the result is whatever
	/// CheckPaywallProgress returns.
	/// </summary>
	private bool MustShowPaywall()
	{
		if(SaveInfoManager.Instance.CheckProduct(EnumProduct.FULL_GAME)) {
			return false;
		}
		return CheckPaywallProgress();
	}

	/// <summary>
	/// True when the local PAYWALL flag is set, or when remote paywalls are enabled in
	/// GameSettingController and REMOTE_PAYWALL is set. REMOTE_PAYWALL alone counts for nothing
	/// while enableRemotePaywall is false.
	/// </summary>
	private bool CheckPaywallProgress()
	{
		if(
			SaveInfoManager.Instance.CheckProgress(EnumGameProgress.PAYWALL) || 
			(GameSettingController.Instance.enableRemotePaywall && SaveInfoManager.Instance.CheckProgress(EnumGameProgress.REMOTE_PAYWALL))
		) {
			return true;
		}
		return false;
	}
	
	private void OnIAPBtnClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
		
		TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(false);	
		Show(false, false);
		// The second argument to the shop's Show is passed as null. The first is the close
		// callback that restores room interaction and the HUD.
		TSRootBehaviour<UIRootController>.Instance.shopCtrl.Show(delegate {
			TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(true);
			Show(true, SaveInfoManager.Instance.CheckCollectionNew());
		}, null);
	}

	private void OnSteamIAPClick(GameObject obj)
	{
	}

	private void OnOptionsBtnClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);
		AnalyticManager.Instance.SendOptionBtn();
		
		TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(false);
		Show(false, false);
		TSRootBehaviour<UIRootController>.Instance.optionCtrl.Show(delegate {
			TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(true);
			Show(true, SaveInfoManager.Instance.CheckCollectionNew());
		});
	}
	
	/// <summary>
	/// The badge is cleared before opening, and the close callback re-shows with haveNewColle false
	/// rather than re-reading CheckCollectionNew. The collection is treated as seen once the
	/// database has been opened.
	/// </summary>
	private void OnDatabaseBtnClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);
		// Sends lastStoryId from the saved player info with the database analytic event.
		AnalyticManager.Instance.SendDatabaseBtn(SaveInfoManager.Instance.playerInfo.lastStoryId);
		SetDatabaseNew(false);
		
		TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(false);
		Show(false, false);
		
		TSRootBehaviour<UIRootController>.Instance.databaseCtrl.Show(true, true, delegate {
			TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(true);
			Show(true, false);
		});
	}
	
	private void OnGameCenterBtnClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);
		
		SocialController.Instance.ShowLeaderboardUI();
	}
	
	private void OnGooglePlayBtnClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);

		// When the user is authenticated, each press toggles the sub-buttons open or closed. When
		// not, the press starts authentication and leaves the sub-buttons unchanged.
		if(SocialController.Instance.localUser.authenticated) {
			showSubGameCenter = !showSubGameCenter;
			ShowSubGameCenterIcons(showSubGameCenter);
		} else {
			SocialController.Instance.localUser.Authenticate(delegate(bool success) {

			});
		}
	}
	
	private void OnLeaderboardBtnClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);

		SocialController.Instance.ShowLeaderboardUI();
	}
	
	private void OnAchievementBtnClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);

		SocialController.Instance.ShowAchievementUI();
	}
	
	private void OnAboutUsBtnClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);
		
		AnalyticManager.Instance.SendAboutUsBtn();

		TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(false);
		Show(false, false);
		TSRootBehaviour<UIRootController>.Instance.aboutUsCtrl.Show(true, delegate {
			TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(true);
			Show(true, SaveInfoManager.Instance.CheckCollectionNew());
		});
	}

	#endregion
}
