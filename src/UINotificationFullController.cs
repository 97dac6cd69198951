/*
 * A confirm dialog that shows a title, a message and up to two buttons (OK and No), then closes
 * itself after one answer. Show fills in the texts and stores the callbacks from a Setting.
 * Clicks, submit events, the global submit and back keys, and the Android back button all lead to
 * OnBtnOkClick or OnBtnNoClick. Each of these plays a sound, runs the stored callback and calls
 * End. End restores the cursor and the previous UI selection, runs the end callback and destroys
 * the dialog, so each instance answers only once.
 */
using System;
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class UINotificationFullController : MonoBehaviour
{

	public GameObject btnOk;

	public GameObject btnNo;

	public Text titleText;

	public Text messageText;

	public Text okText;

	public Text noText;

	private Action okCallback;

	private Action noCallback;

	private Action endCallback;

	/// <summary>
	/// Cursor visibility captured in JoystickStart and given back in JoystickEnd.
	/// </summary>
	private bool cursorAct;

	/// <summary>
	/// An empty OkLocalKey or NoLocalKey hides that button. When EnableLocalKey is false, each key
	/// is shown as literal text. The delegates default to empty lambdas, so ShowCallback and
	/// EndCallback can be called without null checks.
	/// </summary>
	public class Setting
	{
		public string TitleLocalKey = string.Empty;
		public string MessageLocalKey = string.Empty;
		public string OkLocalKey = string.Empty;
		public string NoLocalKey = string.Empty;
		public bool EnableLocalKey = true;
		public Action OnOkClick = delegate { };
		public Action OnNoClick = delegate { };
		public Action ShowCallback = delegate { };
		public Action EndCallback = delegate { };
	}

	#region MonoBehaviour Function

	private void Awake()
	{
		// Click and submit share the same handlers, so pointer and keyboard activation act the
		// same.
		SolvoVik.Utilities.EventTriggerListener.Get(btnOk).onClick = OnBtnOkClick;
		SolvoVik.Utilities.EventTriggerListener.Get(btnNo).onClick = OnBtnNoClick;
		SolvoVik.Utilities.EventTriggerListener.Get(btnOk).onSubmit = OnBtnOkClick;
		SolvoVik.Utilities.EventTriggerListener.Get(btnNo).onSubmit = OnBtnNoClick;
	}

	private void OnEnable()
	{
		// Except under joystick control, the global submit key means OK and the back key means No,
		// whichever button is selected.
		if (Singleton<PlatformControllerManager>.Instance.nowControl != EnumPlatformControl.JOYSTICK)
		{
			Singleton<PlatformControllerManager>.Instance.RegisterOnSubmit(OnEnterDown);
			Singleton<PlatformControllerManager>.Instance.RegisterOnBackDown(OnBack);
		}
		Singleton<PlatformControllerManager>.Instance.onAnyUiNavigationKeyDown += _RestoreUiSelectionIfNone;
	}
	/// <summary>
	/// After any navigation key, if nothing is selected (for example after a pointer click cleared
	/// the selection), OK is selected again so keyboard navigation still works.
	/// </summary>
	void _RestoreUiSelectionIfNone()
	{
		if (Singleton<PlatformControllerManager>.Instance.eventSystem.currentSelectedGameObject == null)
		{
			Singleton<PlatformControllerManager>.Instance.SetSelectObject(btnOk);
		}
	}
	private void OnDisable()
	{
		if (Singleton<PlatformControllerManager>.applicationIsInstance)
		{
			Singleton<PlatformControllerManager>.Instance.DeregisterOnSubmit(OnEnterDown);
			Singleton<PlatformControllerManager>.Instance.DeregisterOnBackDown(OnBack);
		}
		Singleton<PlatformControllerManager>.Instance.onAnyUiNavigationKeyDown -= _RestoreUiSelectionIfNone;
	}

	/// <summary>
	/// isDown is ignored, so every submit event this handler receives closes the dialog as OK.
	/// </summary>
	private void OnEnterDown(bool isDown)
	{
		OnBtnOkClick(btnOk);
	}

	private void OnBack(bool isDown)
	{
		OnBtnNoClick(btnNo);
	}
	private void FixedUpdate()
	{

		// Polled every physics step; an Android back press acts as No.
		if (Singleton<PlatformControllerManager>.Instance.AndroidBackBtnDown())
		{
			OnBtnNoClick(btnNo);
		}
	}
	#endregion

	#region Public

	/// <summary>
	/// 顯示通知
	/// </summary>
	/// <param name="setting">通知設定</param>
	public void Show(Setting setting)
	{
		// Enable Animation
		gameObject.SetActive(true);
		FixUnityAnimatorBug.SkipAnimatorFirstFrame(gameObject.GetComponent<Animator>());
		// Pushes the current selection before btnOk takes it, so JoystickEnd can pop the earlier
		// selection back.
		JoystickStart();
		Singleton<PlatformControllerManager>.Instance.SetSelectObject(btnOk);
		// Title 
		if (!string.IsNullOrEmpty(setting.TitleLocalKey))
		{
			if (setting.EnableLocalKey)
				titleText.SetLocalText(setting.TitleLocalKey);
			else
				titleText.text = setting.TitleLocalKey;
		}
		else
		{
			// An empty title falls back to a fixed constant.
			titleText.text = ConstValue.DORRARIA;
		}

		// Message
		if (!string.IsNullOrEmpty(setting.MessageLocalKey))
		{
			// An empty message leaves the text component as it was.
			if (setting.EnableLocalKey)
				messageText.SetLocalText(setting.MessageLocalKey);
			else
				messageText.text = setting.MessageLocalKey;
		}

		// Buttons Ok
		if (string.IsNullOrEmpty(setting.OkLocalKey))
		{
			// OK is hidden and okCallback is not set here, yet OnEnterDown can still close the
			// dialog through OnBtnOkClick without any OK callback.
			btnOk.GetComponent<Selectable>().enabled = false;
			okText.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			btnOk.GetComponent<Selectable>().enabled = true;
			okText.transform.parent.gameObject.SetActive(true);
			if (setting.EnableLocalKey)
				okText.SetLocalText(setting.OkLocalKey);
			else
				okText.text = setting.OkLocalKey;
			okCallback = setting.OnOkClick;
		}
		// Buttons No
		if (string.IsNullOrEmpty(setting.NoLocalKey))
		{
			btnNo.GetComponent<Selectable>().enabled = false;
			noText.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			btnNo.GetComponent<Selectable>().enabled = true;
			noText.transform.parent.gameObject.SetActive(true);
			if (setting.EnableLocalKey)
				noText.SetLocalText(setting.NoLocalKey);
			else
				noText.text = setting.NoLocalKey;
			noCallback = setting.OnNoClick;
		}
		// Stored unconditionally, because End always invokes it.
		endCallback = setting.EndCallback;
		setting.ShowCallback();
	}
	#endregion

	#region Private

	/// <summary>
	/// Order matters: cursor and selection are restored before the end callback runs, then the
	/// object is destroyed.
	/// </summary>
	private void End()
	{
		JoystickEnd();
		endCallback();
		Destroy(gameObject);
	}
	private void JoystickStart()
	{
		cursorAct = TSRootBehaviour<MainController>.Instance.cursorCtrl.GetAndDisableCursorActive();
		Singleton<PlatformControllerManager>.Instance.PushSelectObject();
	}

	private void JoystickEnd()
	{
		TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive(cursorAct);
		Singleton<PlatformControllerManager>.Instance.PopSelectObject();
	}
	#endregion

	#region Events

	/// <summary>
	/// On ok click
	/// </summary>
	/// <param name="obj">Object.</param>
	private void OnBtnOkClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioNotification(AudioNotification.AudioCallType.Confirm_BtnYes);
		// okCallback is only assigned when OK had a label, hence the null check.
		if (null != okCallback)
			okCallback();
		End();
	}

	/// <summary>
	/// On no click.
	/// </summary>
	/// <param name="obj">Object.</param>
	private void OnBtnNoClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioNotification(AudioNotification.AudioCallType.Confirm_BtnNo);
		if (null != noCallback)
			noCallback();
		End();
	}

	#endregion
}
