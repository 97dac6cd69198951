/*
 * Turns each frame's controller input into game events and manages UI selection for mouse-keyboard
 * and joystick modes. Awake creates the input source, and Update polls it through UpdateHotkey.
 * That method raises axis events, one-shot hotkey events and a throttled next event. Submit and
 * cancel presses reach only the most recently registered handler in their lists. Setting
 * nowControl reconfigures the event system and raises onSwitchControl. The input module reference
 * it keeps in joystick mode drives the cursor helpers and the room-edge scrolling.
 */
#define DEF_DISABLE_DEBUGLOG
using SolvoVik.Utilities;
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using SolvoVik.Utilities.MultiPlatform;

public class PlatformControllerManager : Singleton<PlatformControllerManager>
{
	public event Action<bool> onGoToSpaceDown;

	public event Action<bool> onDatabaseDown;

	public event Action<bool> onSettingDown;

	public event Action<bool> onShopDown;

	public event Action<bool> onSteamIAPDown;

	public event Action<bool> onAboutUsDown;

	public event Action<bool> onLeaderboard;

	public event Action<bool> onAchievement;

	public event Action<bool> onGameCenter;

	public event Action<bool> onGoToRoomDown;

	public event Action<bool> onScanDown;

	public event Action<bool> onMissionDown;

	public event Action<bool> onRepositionDown;

	public event Action<bool> onFilterDown;

	public event Action<bool> onHintDown;

	public event Action<bool> onMissionSwitchDown;

	public event Action<bool> onNextTab;

	public event Action<bool> onLastTab;

	public event Action<bool> onQuit;

	public event Action<float> onMouseScroll;

	public event Action<float> onRoomMove;

	public event Action<Vector3> onSpaceMoveWithAxis;

	public event Action<bool> onNextDown;

	public event Action onAnyUiNavigationKeyDown;

	/// <summary>
	/// Countdown timers in seconds. Each one drops by the frame time on every Update, and a press
	/// is accepted only once its timer is at or below zero.
	/// </summary>
	private float backDownCooldown = 0;
	private float submitCooldown = 0;
	private float nextDownTimer = 0;

	/// <summary>
	/// Handler stacks for cancel and submit. Only the last entry receives a press, and the Register
	/// methods reject duplicates.
	/// </summary>
	readonly List<Action<bool>> onBackDownList = new List<Action<bool>>();
	readonly List<Action<bool>> onSubmitList = new List<Action<bool>>();

	private IControllerInput _controllerInput;
	private TSStandaloneInputModule _tsStandaloneInputModule;
	public EventSystem eventSystem;
	/// <summary>
	/// Saved selections for restoring joystick focus. Entries are pushed and popped only in
	/// joystick mode.
	/// </summary>
	public Stack<GameObject> selectObjs = new Stack<GameObject>();

	private EnumPlatformControl _nowControl;
	public EnumPlatformControl nowControl
	{
		get { return _nowControl; }
		// Runs ResetControl on every assignment, even of the current value, so onSwitchControl
		// fires each time.
		set
		{
			_nowControl = value;
			ResetControl(_nowControl);
			
		}
	}

	public bool IsNotTouchOnlyPointerDevice
	{
		get
		{
			return false;
		}
		
	}

	public bool IsJoyStickMouseLocked
	{
		get
		{
			// False outside joystick mode, because the module reference is held only while that
			// mode is active. The setter is ignored then.
			return _tsStandaloneInputModule != null ? _tsStandaloneInputModule.enabled && _tsStandaloneInputModule.IsJoyStickMouseLocked : false;
		}
		set
		{
			if(_tsStandaloneInputModule != null)
			{
				_tsStandaloneInputModule.IsJoyStickMouseLocked = value;
			}
		}
	}


	public event Action<EnumPlatformControl> onSwitchControl;

	[ContextMenu("UseMouseKeyboard")]
	void UseMouseKeyboard()
	{
		nowControl = EnumPlatformControl.MOUSE_KEYBOARD;
	}

	[ContextMenu("UseJoystick")]
	void UseJoystick()
	{
		nowControl = EnumPlatformControl.JOYSTICK;
	}

	void Awake()
	{
		_controllerInput = new StandaloneControllerInput();
	}

	void Update()
	{
		UpdateHotkey();
	}

	private void UpdateHotkey()
	{
		var mouseScrollAxis = _controllerInput.GetMouseScrollAxis();
		if (!Mathf.Approximately(mouseScrollAxis, 0f))
		{
			onMouseScroll?.Invoke(mouseScrollAxis);
		}

		// The primary and alternative axes are added together, so two sources held the same way
		// add up, e.g. 1 + 1 gives 2.
		var xAxis = _controllerInput.GetHorizontalAxis() + _controllerInput.GetHorizontalAxisAlternative();
		var yAxis = _controllerInput.GetVerticalAxis() + _controllerInput.GetVerticalAxisAlternative();
		if(!Mathf.Approximately(xAxis, 0f) || !Mathf.Approximately(yAxis, 0f))
		{
			onAnyUiNavigationKeyDown?.Invoke();
		}
		// Raised every frame, so listeners also receive a zero vector when no axis is held.
		onSpaceMoveWithAxis?.Invoke(new Vector3(xAxis, yAxis, 0f));

		var yRoomMove = _controllerInput.GetRoomVerticalAxis();
		// The edge nudge applies only in joystick mode. When the cursor's normalized y is beyond
		// ±0.9, 0.08 is added per frame. E.g. a room axis of 0 and a cursor y of 0.95 give
		// yRoomMove 0.08, and onRoomMove receives -0.08.
		if(_tsStandaloneInputModule != null)
		{
			var joystickMouseYPos = _tsStandaloneInputModule.GetJoystickMouseNormalizedYPosition();
			if(joystickMouseYPos < -0.9)
			{
				yRoomMove -= 0.08f;
			}else if(0.9 < joystickMouseYPos)
			{
				yRoomMove += 0.08f;
			}
		}
		onRoomMove?.Invoke(-yRoomMove);

		// Most hotkeys fire on press, while tab switching and quit below fire on release.
		if (_controllerInput.IsGoToSpaceButtonDown())
			onGoToSpaceDown?.Invoke(true);
		if (_controllerInput.IsDatabaseButtonDown())
			onDatabaseDown?.Invoke(true);
		if (_controllerInput.IsSettingsButtonDown())
			onSettingDown?.Invoke(true);
		if (_controllerInput.IsShopButtonDown())
            onShopDown?.Invoke(true);
        if (_controllerInput.IsSteamIapButtonDown())
			onSteamIAPDown?.Invoke(true);
        if (_controllerInput.IsAboutUsButtonDown())
			onAboutUsDown?.Invoke(true);
        if (_controllerInput.IsLeaderBoardButtonDown())
			onLeaderboard?.Invoke(true);
		if (_controllerInput.IsAchievementButtonDown())
			onAchievement?.Invoke(true);
		if (_controllerInput.IsGameCenterButtonDown())
			onGameCenter?.Invoke(true);
		if (_controllerInput.IsGoToRoomButtonDown())
			onGoToRoomDown?.Invoke(true);
		if (_controllerInput.IsScanButtonDown())
			onScanDown?.Invoke(true);
		if (_controllerInput.IsMissionListButtonDown())
			onMissionDown?.Invoke(true);
		if (_controllerInput.IsResetPositionButtonDown())
			onRepositionDown?.Invoke(true);
		if (_controllerInput.IsFilterButtonDown())
			onFilterDown?.Invoke(true);
		if (_controllerInput.IsHintButtonDown())
			onHintDown?.Invoke(true);
		if (_controllerInput.IsMissionSwitchButtonDown())
			onMissionSwitchDown?.Invoke(true);
		if (_controllerInput.IsNextTabButtonUp())
            onNextTab?.Invoke(true);
        if (_controllerInput.IsLastTabButtonUp())
            onLastTab?.Invoke(true);
        if (_controllerInput.IsQuitButtonUp())
            onQuit?.Invoke(true);


        // Next presses are limited to one per 0.05 s. The timer keeps falling while idle, so a
        // press after a longer pause passes at once.
        nextDownTimer -= Time.deltaTime;
        if (_controllerInput.IsNextButtonUp() && nextDownTimer <= 0)
        {
            nextDownTimer = 0.05f;
            onNextDown?.Invoke(true);
        }

        submitCooldown -= Time.deltaTime;
        // A release with no registered handler is ignored and does not restart the cooldown. If a
        // menu and then a dialog registered, only the dialog's handler runs.
        if (_controllerInput.IsSubmitButtonUp() && submitCooldown <= 0 && onSubmitList.Count > 0)
        {
            submitCooldown = 0.1f;
            int targetIndex = onSubmitList.Count - 1;
            if (onSubmitList[targetIndex] != null)
            {
                onSubmitList[targetIndex].Invoke(true);
            }
        }

        backDownCooldown -= Time.deltaTime;
        if (_controllerInput.IsCancelButtonUp() && backDownCooldown <= 0 && onBackDownList.Count > 0)
        {
            backDownCooldown = 0.1f;
            int targetIndex = onBackDownList.Count - 1;
            if (onBackDownList[targetIndex] != null)
            {
                onBackDownList[targetIndex].Invoke(true);
            }
        }
    }

    /// <summary>
    /// A handler that is already present keeps its original position and is not moved to the top.
    /// </summary>
    public void RegisterOnSubmit(Action<bool> action)
    {
        if (!onSubmitList.Contains(action))
            onSubmitList.Add(action);
    }

    public void DeregisterOnSubmit(Action<bool> action)
    {
        onSubmitList.Remove(action);
    }

    public void RegisterOnBackDown(Action<bool> action)
    {
        if (!onBackDownList.Contains(action))
            onBackDownList.Add(action);
    }

    public void DeregisterOnBackDown(Action<bool> action)
    {
        onBackDownList.Remove(action);
    }

	public void ResetCursorPosition()
	{
		if (_tsStandaloneInputModule != null)
		{
			_tsStandaloneInputModule.ResetCursorPosition();
		}
	}

	/// <summary>
	/// True only on the frame the Escape key goes down. It reads Unity input directly, not the
	/// controller input object.
	/// </summary>
	public bool AndroidBackBtnDown()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}

	/// <summary>
	/// Requires eventSystem to be assigned and a TSStandaloneInputModule on its GameObject.
	/// Mouse-keyboard mode turns off navigation events and drops the module reference. Any other
	/// enum value changes nothing but still raises onSwitchControl.
	/// </summary>
	private void ResetControl(EnumPlatformControl ctrl)
	{
		switch (ctrl)
		{
			case EnumPlatformControl.MOUSE_KEYBOARD:
				eventSystem.sendNavigationEvents = false;
				eventSystem.gameObject.GetComponent<TSStandaloneInputModule>().IsUsingJoyStickMouse = false;
				_tsStandaloneInputModule = null;
				break;
			case EnumPlatformControl.JOYSTICK:
				eventSystem.sendNavigationEvents = true;
				_tsStandaloneInputModule = eventSystem.gameObject.GetComponent<TSStandaloneInputModule>();
				_tsStandaloneInputModule.IsUsingJoyStickMouse = true;
				break;

		}

		if (onSwitchControl != null)
		{
			onSwitchControl(nowControl);
		}
	}

	/// <summary>
	/// Ignored outside joystick mode. A null target clears the selection.
	/// </summary>
	public void SetSelectObject(GameObject target)
	{
		if (nowControl != EnumPlatformControl.JOYSTICK)
		{
			return;
		}

		Debug.Log("SetSelectObject: " + (target == null ? "NULL" : target.name));

		eventSystem.SetSelectedGameObject(target);
	}

	/// <summary>
	/// Saves the current selection for PopSelectObject to restore. Nothing is pushed when no object
	/// is selected.
	/// </summary>
	public void PushSelectObject()
	{
		if (nowControl != EnumPlatformControl.JOYSTICK)
		{
			return;
		}

		if (null == eventSystem.currentSelectedGameObject)
		{
			return;
		}

		Debug.Log("PushSelectObject: " + eventSystem.currentSelectedGameObject.name);

		selectObjs.Push(eventSystem.currentSelectedGameObject);
	}

	/// <summary>
	/// Restores the most recently saved selection. A popped entry that is null or destroyed is
	/// dropped without changing the selection.
	/// </summary>
	public void PopSelectObject()
	{
		if (nowControl != EnumPlatformControl.JOYSTICK)
		{
			return;
		}

		if (0 >= selectObjs.Count)
		{
			return;
		}

		GameObject popUI = selectObjs.Pop();
		if (null != popUI)
		{
			eventSystem.SetSelectedGameObject(popUI);
			Debug.Log("PopSelectObject: " + popUI.name);
		}
	}

	public void CleanSelectObj()
	{
		eventSystem.SetSelectedGameObject(null);
	}

	/// <summary>
	/// GetComponentsInChildren includes the target itself but skips inactive children, so
	/// Selectables under inactive objects keep their state.
	/// </summary>
	public void SetSelectTableInteractable(GameObject target, bool isInteractable)
	{

		Selectable[] selectables = target.GetComponentsInChildren<Selectable>();

		for (int ix = 0; ix < selectables.Length; ++ix)
		{
			selectables[ix].interactable = isInteractable;
		}
	}
}
