/*
 * The mission content panel. Show fills the texts from a mission's data and shows Yes only for
 * missions that are not done. Yes, a platform submit and No call the callbacks stored by Init.
 * While enabled, the panel listens for submit through the platform controller manager, and it
 * stops listening on disable. Init must run before the buttons are used, because clicks do nothing
 * while the callbacks are unset.
 */
using System;
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 任務內容面板
/// </summary>
public class UIMissionContentCtrl : TSBaseBehaviour
{
    //關閉No按鈕
    [HideInInspector]
    public bool isNoButtonDisabled = false;
    //擋住Submit
    [HideInInspector]
    public bool isButtonSubmitBlocked = false;

    public Text contentTitleText;
    public Text contentHeaderText;
    public Text contentDescriptionText;
    public Text contentCoordinateText;
    public GameObject contentBtnYes;
    public GameObject contentBtnNo;
    public GameObject contentDoneObj;

    private Action<MissionData, MissionInfo> yesCallback;
    private Action noCallback;
    private MissionData nowData;
    private MissionInfo nowInfo;

    void Awake()
    {
        EventTriggerListener.Get(contentBtnYes).onClick = OnYesBtnClick;
        EventTriggerListener.Get(contentBtnNo).onClick = OnNoBtnClick;
    }

    void OnEnable()
    {
        Singleton<PlatformControllerManager>.Instance.RegisterOnSubmit(OnSubmit);
    }

    void OnDisable()
    {
        // Deregisters only while applicationIsInstance is true, so the Instance getter is not
        // reached otherwise.
        if (Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            Singleton<PlatformControllerManager>.Instance.DeregisterOnSubmit(OnSubmit);
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(Action<MissionData, MissionInfo> setYesCallback, Action setNoCallback)
    {
        yesCallback = setYesCallback;
        noCallback = setNoCallback;
    }

    /// <summary>
    /// 顯示任務內容
    /// </summary>
    public void Show(MissionData data, MissionInfo info)
    {
        nowData = data;
        nowInfo = info;

        cacheGameObj.SetActive(true);
        contentTitleText.text = data.missionTitle;
        contentHeaderText.text = data.missionHeader;
        contentDescriptionText.text = data.missionDescription;
        // The localized section is followed by "X-Y", so coordinates 3 and 7 show as "<section>
        // 3-7".
        contentCoordinateText.text = string.Format("{0} {1}-{2}", data.missionSection.ToLocalText(), data.missionCoordinateX, data.missionCoordinateY);

        //完成的任務不用再接受
        contentDoneObj.SetActive(info.isDone);
        contentBtnYes.SetActive(!info.isDone);
        // isNoButtonDisabled is read only here, so it must be set before Show to affect the
        // button.
        contentBtnNo.SetActive(!isNoButtonDisabled);
    }

    /// <summary>
    /// 關閉任務內容
    /// </summary>
    public void ShowOff()
    {
        cacheGameObj.SetActive(false);
    }

    /// <summary>
    /// 選擇Yes按鈕
    /// </summary>
    public void SelectButtonYes()
    {
        Singleton<PlatformControllerManager>.Instance.SetSelectObject(contentBtnYes);
    }

    void OnSubmit(bool isDown)
    {
        // Submit is ignored while it is blocked or while Yes is hidden, so a completed mission
        // can't be accepted with the submit input.
        if (isButtonSubmitBlocked || !contentBtnYes.activeInHierarchy)
        {
            return;
        }
        OnYesBtnClick(contentBtnYes);
    }

    void OnYesBtnClick(GameObject obj)
    {
        if (null != yesCallback)
        {
            yesCallback(nowData, nowInfo);
        }
    }

    void OnNoBtnClick(GameObject obj)
    {
        // Clicks are also checked here, because the click listener stays attached even when the
        // button is hidden.
        if (isNoButtonDisabled)
        {
            return;
        }
        if (null != noCallback)
        {
            noCallback();
        }
    }
}
