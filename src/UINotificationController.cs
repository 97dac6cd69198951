using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;
using System.Collections;
using System;
using static AudioNotification;

/// <summary>
/// UI 對話視窗控制器
/// </summary>
public class UINotificationController : TSBaseBehaviour
{
    /// <summary>
    /// 關閉鈕
    /// </summary>
    public GameObject closeBtn = null;

    [Header("Notification")]
    /// <summary>
    /// 通知訊息視窗
    /// </summary>
    public GameObject notificationObj = null;

    /// <summary>
    /// 通知訊息視窗的頭像
    /// </summary>
    public Image notificationAvatarImg = null;

    /// <summary>
    /// 通知訊息視窗的名稱
    /// </summary>
    public Text notificationAvatarName = null;

    /// <summary>
    /// 通知訊息內容
    /// </summary>
    public Text notificationMsgText = null;

    [Header("Confirm")]
    /// <summary>
    /// 確認訊息視窗
    /// </summary>
    public GameObject confirmObj = null;

    /// <summary>
    /// 確認訊息視窗的頭像
    /// </summary>
    public Image confirmAvatarImg = null;

    /// <summary>
    /// 確認訊息視窗的名稱
    /// </summary>
    public Text confirmAvatarName = null;

    /// <summary>
    /// 確認訊息內容
    /// </summary>
    public Text confirmMsgText = null;

    /// <summary>
    /// 確認訊息內容NO
    /// </summary>
    public GameObject confirmBtnNo = null;

    /// <summary>
    /// 確認訊息內容YES
    /// </summary>
    public GameObject confirmBtnYes = null;

    /// <summary>
    /// 確認是否教學訊息
    /// </summary>
    public GameObject confirmTutorial = null;

    [Header("ConfirmName")]
    /// <summary>
    /// 確認訊息視窗(名稱)
    /// </summary>
    public GameObject confirmNameObj = null;

    /// <summary>
    /// 確認訊息視窗(名稱)的頭像
    /// </summary>
    public Image confirmNameAvatarImg = null;

    /// <summary>
    /// 確認訊息視窗(名稱)的名稱
    /// </summary>
    public Text confirmNameAvatarName = null;

    /// <summary>
    /// 確認訊息內容(名稱)
    /// </summary>
    public Text confirmNameMsgText = null;

    /// <summary>
    /// 詢問是否確認的名稱
    /// </summary>
    public Text confirmName = null;

    /// <summary>
    /// 詢問是否確認(名稱)視窗NO
    /// </summary>
    public GameObject confirmNameBtnNo = null;

    /// <summary>
    /// 詢問是否確認(名稱)視窗YES
    /// </summary>
    public GameObject confirmNameBtnYes = null;

    [Header("ConfirmInput")]
    /// <summary>
    /// 確認輸入視窗
    /// </summary>
    public GameObject confirmInputObj = null;

    /// <summary>
    /// 確認輸入視窗的頭像
    /// </summary>
    public Image confirmInputAvatarImg = null;

    /// <summary>
    /// 確認輸入視窗的名稱
    /// </summary>
    public Text confirmInputAvatarName = null;

    /// <summary>
    /// 確認輸入視窗(輸入)NO
    /// </summary>
    public GameObject confirmInputBtnNo = null;

    /// <summary>
    /// 確認輸入視窗(輸入)YES
    /// </summary>
    public GameObject confirmInputBtnYes = null;

    /// <summary>
    /// 確認輸入視窗(輸入)的內容
    /// </summary>
    public Text confirmInputText = null;

    /// <summary>
    /// 確認輸入視窗的值
    /// </summary>
    public InputField confirmInputValue = null;

    //---Callback
    /// <summary>
    /// closeBtn的callback
    /// </summary>
    private Action closeCallback;

    /// <summary>
    /// 確認訊息contentBtnNo/YES的callback
    /// </summary>
    private Action<bool> confirmCallback;

    /// <summary>
    /// 確認輸入視窗(輸入)的callback
    /// </summary>
    private Action<bool, string> inputCallback;

    /// <summary>
    /// 判斷目前是否為教學
    /// </summary>
    private bool isTutorial = false;

    /// <summary>
    /// 解決android back btn問題的開關
    /// </summary>
    private bool enableAndroidBackBtn = false;

    /// <summary>
    /// 目前鼠標游標的活動狀態
    /// </summary>
    private bool cursorAct = false;

    /// <summary>
    /// 讓所有按鈕不再具備鼠標點擊的開關
    /// </summary>
    private bool enablePlayCtrl = false;

    /// <summary>
    /// 啒動保底機制的開關
    /// </summary>
    private bool checkTimer = false;

    /// <summary>
    /// 倒數秒數
    /// </summary>
    private float checkTime = 0f;

    /// <summary>
    /// 倒數秒數的callback
    /// </summary>
    private Action<float> onFixedUpdateCheckTime;

    #region UNITY
    private void Awake()
    {
        // The three dialogs share the same No and Yes handlers. Which callback fires depends on
        // confirmCallback and inputCallback, not on which button was pressed.
        EventTriggerListener.AssignClickAndSubmit(closeBtn, OnCloseClick);
        EventTriggerListener.AssignClickAndSubmit(confirmBtnNo, OnBtnNoClick);
        EventTriggerListener.AssignClickAndSubmit(confirmBtnYes, OnBtnYesClick);
        EventTriggerListener.AssignClickAndSubmit(confirmNameBtnNo, OnBtnNoClick);
        EventTriggerListener.AssignClickAndSubmit(confirmNameBtnYes, OnBtnYesClick);
        EventTriggerListener.AssignClickAndSubmit(confirmInputBtnNo, OnBtnNoClick);
        EventTriggerListener.AssignClickAndSubmit(confirmInputBtnYes, OnBtnYesClick);
        confirmInputValue.onEndEdit.AddListener(OnInputFieldEndEditor);

    }

    private void OnEnable()
    {
        // With a joystick, submit is not routed to OnEnterDown, which always picks Yes. It reaches
        // only the selected button, which may be No.
        if (Singleton<PlatformControllerManager>.Instance.nowControl != EnumPlatformControl.JOYSTICK)
        {
            Singleton<PlatformControllerManager>.Instance.RegisterOnSubmit(OnEnterDown);
        }
        Singleton<PlatformControllerManager>.Instance.RegisterOnBackDown(OnBackDown);
        // Arrow or navigation keys re-select a default button when a mouse or touch input has
        // cleared the selection.
        Singleton<PlatformControllerManager>.Instance.onAnyUiNavigationKeyDown += _RestoreUiSelectionIfNone;
    }

    private void _RestoreUiSelectionIfNone()
    {
        // Restore UI selection if deselected because mouse click (or touch screen, or a bug).
        if (Singleton<PlatformControllerManager>.Instance.eventSystem.currentSelectedGameObject == null)
        {
            Singleton<PlatformControllerManager>.Instance.SetSelectObject(_GetDefaultSelectionGameObject());
        }
    }

    /// <summary>
    /// Order matters: the first active object wins, and the checks follow drawing order. The
    /// tutorial overlay sits over the confirm dialog, so it is tested first and maps to Yes,
    /// because No is disabled in tutorial mode.
    /// </summary>
    private GameObject _GetDefaultSelectionGameObject()
    {
        // Criticaly important order, matching rendering order.
        if (confirmTutorial.activeInHierarchy)
        {
            return confirmBtnYes;
        }
        if (confirmObj.activeInHierarchy)
        {
            return confirmBtnNo;
        }
        if (confirmNameObj.activeInHierarchy)
        {
            return confirmNameBtnNo;
        }
        if (confirmInputObj.activeInHierarchy)
        {
            return confirmInputBtnNo;
        }
        if (closeBtn.activeInHierarchy)
        {
            return closeBtn;
        }
        return null;
    }

    private void OnDisable()
    {
        // The callbacks are deregistered only while the manager instance exists.
        if (Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            Singleton<PlatformControllerManager>.Instance.onAnyUiNavigationKeyDown -= _RestoreUiSelectionIfNone;
            Singleton<PlatformControllerManager>.Instance.DeregisterOnBackDown(OnBackDown);
            Singleton<PlatformControllerManager>.Instance.DeregisterOnSubmit(OnEnterDown);
        }
    }

    private void OnEnterDown(bool isDown)
    {
        // Enter precedence is notification, then confirm, then name, then input. Submit answers
        // Yes and back answers No on whichever dialog is active.
        if (notificationObj.activeInHierarchy)
        {
            OnCloseClick(closeBtn);
        }
        else if (confirmObj.activeInHierarchy)
        {
            OnBtnYesClick(confirmBtnYes);
        }
        else if (confirmNameObj.activeInHierarchy)
        {
            OnBtnYesClick(confirmNameBtnYes);
        }
        else if (confirmInputObj.activeInHierarchy)
        {
            OnBtnYesClick(confirmInputBtnYes);
        }
    }

    private void OnBackDown(bool isDown)
    {
        if (notificationObj.activeInHierarchy)
        {
            OnCloseClick(closeBtn);
        }
        else if (confirmObj.activeInHierarchy)
        {
            OnBtnNoClick(confirmBtnNo);
        }
        else if (confirmNameObj.activeInHierarchy)
        {
            OnBtnNoClick(confirmNameBtnNo);
        }
        else if (confirmInputObj.activeInHierarchy)
        {
            OnBtnNoClick(confirmInputBtnNo);
        }
    }

    private void OnInputFieldEndEditor(string str)
    {
        // Once editing ends, selection moves to Yes after 0.2 s, so a following submit confirms
        // the input.
        StartCoroutine(TSUtil.WaitForSeconds(0.2f, () =>
        {
            Singleton<PlatformControllerManager>.Instance.SetSelectObject(confirmInputBtnYes);
        }));
    }

    private void FixedUpdate()
    {
        _CheckBackButton();
        if (checkTimer == true)
        {
            checkTime -= Time.fixedDeltaTime;
            if (onFixedUpdateCheckTime != null)
            {
                onFixedUpdateCheckTime(checkTime);
            }
            if (checkTime <= 0f)
            {
                checkTimer = false;
                // When the countdown expires, it answers No as if the No button had been pressed.
                // That still goes through the enablePlayCtrl and tutorial checks.
                OnBtnNoClick(confirmBtnNo);
            }
        }
    }

    private void _CheckBackButton()
    {
        if (enableAndroidBackBtn == true && Singleton<PlatformControllerManager>.Instance.AndroidBackBtnDown() == true)
        {
            if (closeBtn.activeInHierarchy)
            {
                OnCloseClick(closeBtn);
            }
            else
            {
                // The handler ignores its argument, so passing this object is enough.
                OnBtnNoClick(gameObject);
            }
        }
    }
    #endregion UNITY

    #region 顯示UI
    /// <summary>
    /// 重置UI
    /// </summary>
    private void ResetDialog()
    {
        // Every handler ignores input until the end of this frame. A click or submit in the frame
        // that opens the dialog therefore cannot answer it at once.
        enablePlayCtrl = false;
        isTutorial = false;
        // This object is reactivated on every open. Each close path deactivates it again at the
        // end of the frame.
        cacheGameObj.SetActive(true);
        notificationObj.SetActive(false);
        closeBtn.SetActive(false);
        confirmObj.SetActive(false);
        confirmNameObj.SetActive(false);
        confirmInputObj.SetActive(false);

        checkTimer = false;
        // The input field starts empty every time any dialog opens.
        confirmInputValue.text = string.Empty;

        // The back button is ignored for 0.1 s after a dialog opens, so one back press cannot open
        // the dialog and also close it.
        enableAndroidBackBtn = false;
        StartCoroutine(TSUtil.WaitForSeconds(0.1f, () =>
        {
            enableAndroidBackBtn = true;
        }));
        StartCoroutine(TSUtil.WaitForEndOfFrame(() =>
        {
            enablePlayCtrl = true;
        }));
    }

    /// <summary>
    /// Joystick開始時的執行動作
    /// </summary>
    private void JoystickStart()
    {
        // The cursor state saved here is restored in JoystickEnd. PushSelectObject is paired with
        // PopSelectObject on every path that closes the dialog, so the earlier UI selection comes
        // back.
        cursorAct = TSRootBehaviour<MainController>.Instance.cursorCtrl.GetAndDisableCursorActive();
        Singleton<PlatformControllerManager>.Instance.PushSelectObject();
    }

    /// <summary>
    /// Joystick結束時的執行動作
    /// </summary>
    private void JoystickEnd()
    {
        TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive(cursorAct);
        Singleton<PlatformControllerManager>.Instance.PopSelectObject();
    }

    /// <summary>
    /// 顯示提示訊息
    /// </summary>
    /// <param name="avatarStr">頭像名</param>
    /// <param name="avatarNameLockey">角色名稱LocKEY</param>
    /// <param name="showText">顯示訊息內容</param>
    /// <param name="callback">callback(可選)</param>
    public void ShowNotification(string avatarStr, string avatarNameLockey, string showText, Action callback)
    {
        ResetDialog();
        JoystickStart();

        Singleton<PlatformControllerManager>.Instance.SetSelectObject(closeBtn);

        notificationObj.SetActive(true);
        FixUnityAnimatorBug.SkipAnimatorFirstFrame(notificationObj.GetComponent<Animator>());
        // The close button is shown only when a callback is given. Without one, Enter and back
        // still close the dialog through OnCloseClick.
        closeBtn.SetActive(false);
        if (callback != null)
        {
            closeBtn.SetActive(true);
            closeCallback = callback;
        }

        Image iconImg = notificationAvatarImg;
        Text iconName = notificationAvatarName;
        Text msg = notificationMsgText;

        Sprite s = Singleton<ResourceManager>.Instance.GetAvatarImg(avatarStr);
        if (null != s)
        {
            iconImg.sprite = s;
            iconImg.SetNativeSize();
        }
        iconName.text = string.Format("{0}", TSSingleton<LocalizationManager>.Instance.GetLocalizationString(avatarNameLockey));
        msg.text = string.Format("{0}", showText);
    }

    /// <summary>
    /// 顯示確認訊息
    /// </summary>
    /// <param name="textLocKey">顯示的文字LocKEY</param>
    /// <param name="avatarStr">頭像名</param>
    /// <param name="avatarNameLockey">角色名稱LocKEY</param>
    /// <param name="callback">callback</param>
    /// <param name="isTutorialDialogue">是否為教學訊息</param>
    /// <param name="selectYes">是否自動選擇Yes(可選)</param>
    /// <param name="setCheckTime">設定倒數(可選)</param>
    public void ShowConfirm(string textLocKey, string avatarStr, string avatarNameLockey, Action<bool> callback, bool isTutorialDialogue = false, bool selectYes = true, int setCheckTime = 0)
    {
        ResetDialog();
        JoystickStart();

        GameObject needSelectObj = (selectYes == true) ? confirmBtnYes : confirmBtnNo;
        // Selection is set one frame later, after this method has finished activating confirmObj
        // and the tutorial overlay.
        StartCoroutine(_DelaySelectProcess(needSelectObj));

        isTutorial = isTutorialDialogue;

        confirmMsgText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(textLocKey);

        confirmObj.SetActive(true);
        FixUnityAnimatorBug.SkipAnimatorFirstFrame(confirmObj.GetComponent<Animator>());
        confirmCallback = callback;

        Image iconImg = confirmAvatarImg;
        Text iconName = confirmAvatarName;

        Sprite s = Singleton<ResourceManager>.Instance.GetAvatarImg(avatarStr);
        if (null != s)
        {
            iconImg.sprite = s;
            iconImg.SetNativeSize();
        }

        iconName.text = string.Format("{0}", TSSingleton<LocalizationManager>.Instance.GetLocalizationString(avatarNameLockey));

        confirmTutorial.SetActive(isTutorial);
        // Disabling No's Selectable keeps navigation on Yes while the tutorial overlay is shown.
        confirmBtnNo.GetComponent<Selectable>().enabled = !isTutorial;

        checkTimer = false;
        // Any nonzero value starts the countdown. A negative value expires on the first fixed
        // step.
        if (setCheckTime != 0)
        {
            checkTime = setCheckTime;
            checkTimer = true;
            // The countdown is shown truncated to whole seconds. For example, with a
            // fixedDeltaTime of 0.02, a start of 5 becomes 4.98 after one step and shows as "[4]".
            confirmMsgText.text = string.Format("{0}  [{1}]", TSSingleton<LocalizationManager>.Instance.GetLocalizationString(textLocKey), (int)checkTime);
            onFixedUpdateCheckTime = (showTime) =>
            {
                confirmMsgText.text = string.Format("{0}  [{1}]", TSSingleton<LocalizationManager>.Instance.GetLocalizationString(textLocKey), (int)showTime);
            };
        }

        // Drawn last among its siblings, so the dialog renders above them.
        transform.SetAsLastSibling();
    }

    #region 時間差
    /// <summary>
    /// 稍微delay一段時間才執行
    /// </summary>
    private IEnumerator _DelaySelectProcess(GameObject target)
    {
        yield return null;
        Singleton<PlatformControllerManager>.Instance.SetSelectObject(target);
    }
    #endregion 時間差

    /// <summary>
    /// 顯示確認訊息(名稱)
    /// </summary>
    /// <param name="avatarStr">頭像名</param>
    /// <param name="avatarNameLockey">角色名稱LocKEY</param>
    /// <param name="confirmNameStr">確認名稱內容</param>
    /// <param name="callback">callback</param>
    public void ShowConfirmName(string avatarStr, string avatarNameLockey, string confirmNameStr, Action<bool> callback)
    {
        ResetDialog();
        JoystickStart();
        Singleton<PlatformControllerManager>.Instance.SetSelectObject(confirmNameBtnYes);

        confirmNameObj.SetActive(true);
        FixUnityAnimatorBug.SkipAnimatorFirstFrame(confirmNameObj.GetComponent<Animator>());
        confirmCallback = callback;

        Image iconImg = confirmNameAvatarImg;
        Text iconName = confirmNameAvatarName;

        Sprite s = Singleton<ResourceManager>.Instance.GetAvatarImg(avatarStr);
        if (null != s)
        {
            iconImg.sprite = s;
            iconImg.SetNativeSize();
        }
        iconName.text = string.Format("{0}", TSSingleton<LocalizationManager>.Instance.GetLocalizationString(avatarNameLockey));
        confirmName.text = string.Format("{0}", confirmNameStr);
    }

    /// <summary>
    /// 顯示確認訊息(輸入)
    /// </summary>
    /// <param name="avatarStr">頭像名</param>
    /// <param name="avatarNameLockey">角色名稱LocKEY</param>
    /// <param name="confirmTextLockey">確認輸入內容LocKEY</param>
    /// <param name="callback">callback</param>
    public void ShowConfirmInput(string avatarStr, string avatarNameLockey, string confirmTextLockey, Action<bool, string> callback)
    {
        ResetDialog();
        JoystickStart();

        confirmInputObj.SetActive(true);
        FixUnityAnimatorBug.SkipAnimatorFirstFrame(confirmInputObj.GetComponent<Animator>());
        inputCallback = callback;
        // The No and Yes handlers check confirmCallback before inputCallback. It is cleared here
        // so this dialog's answer goes to inputCallback together with the typed text.
        confirmCallback = null;

        Image iconImg = confirmInputAvatarImg;
        Text iconName = confirmInputAvatarName;

        Sprite s = Singleton<ResourceManager>.Instance.GetAvatarImg(avatarStr);
        if (null != s)
        {
            iconImg.sprite = s;
            iconImg.SetNativeSize();
        }
        iconName.text = string.Format("{0}", TSSingleton<LocalizationManager>.Instance.GetLocalizationString(avatarNameLockey));
        confirmInputText.text = string.Format("{0}", TSSingleton<LocalizationManager>.Instance.GetLocalizationString(confirmTextLockey));
    }
    #endregion 顯示UI

    #region Btn Event
    /// <summary>
    /// 當按下關閉按鈕
    /// </summary>
    private void OnCloseClick(GameObject obj)
    {
        if (enablePlayCtrl == false)
        {
            return;
        }

        TSRootBehaviour<AudioController>.Instance.PlayAudioNotification(AudioCallType.BtnClose);
        JoystickEnd();
        enablePlayCtrl = false;
        // Hiding and the callback wait until the end of the frame. The object is deactivated
        // before the callback runs, and the callback is cleared after one use.
        TSRootBehaviour<MainController>.Instance.StartWaitForEndOfFrame(() =>
        {
            cacheGameObj.SetActive(false);
            if (closeCallback != null)
            {
                closeCallback();
                closeCallback = null;
            }
        });
    }

    /// <summary>
    /// 當按下NO按鈕
    /// </summary>
    private void OnBtnNoClick(GameObject obj)
    {
        if (enablePlayCtrl == false)
        {
            return;
        }

        TSRootBehaviour<AudioController>.Instance.PlayAudioNotification(AudioCallType.Confirm_BtnNo);
        // In tutorial mode the No sound plays, but the dialog stays open and no callback fires.
        // Only Yes can close it.
        if (isTutorial == true)
        {
            return;
        }
        JoystickEnd();
        enablePlayCtrl = false;
        // Only one of the two callbacks fires. confirmCallback takes precedence, and No reports an
        // empty string to inputCallback.
        TSRootBehaviour<MainController>.Instance.StartWaitForEndOfFrame(() =>
        {
            cacheGameObj.SetActive(false);
            if (confirmCallback != null)
            {
                confirmCallback(false);
                confirmCallback = null;
            }
            else if (inputCallback != null)
            {
                inputCallback(false, string.Empty);
                inputCallback = null;
            }
        });
    }

    /// <summary>
    /// 當按下YES按鈕
    /// </summary>
    private void OnBtnYesClick(GameObject obj)
    {
        if (enablePlayCtrl == false)
        {
            return;
        }

        TSRootBehaviour<AudioController>.Instance.PlayAudioNotification(AudioCallType.Confirm_BtnYes);
        JoystickEnd();
        enablePlayCtrl = false;
        TSRootBehaviour<MainController>.Instance.StartWaitForEndOfFrame(() =>
        {
            cacheGameObj.SetActive(false);
            if (confirmCallback != null)
            {
                confirmCallback(true);
                confirmCallback = null;
            }
            else if (inputCallback != null)
            {
                // The text is read at the end of the frame, when the button is handled, not when
                // editing ended.
                inputCallback(true, confirmInputValue.text);
                inputCallback = null;
            }
        });

    }
    #endregion Btn Event
}
