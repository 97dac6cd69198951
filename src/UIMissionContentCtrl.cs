using System;
using SolvoVik.Utilities;
using UnityEngine;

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

    private Action<MissionData, MissionInfo> yesCallback;
    private Action noCallback;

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
        // TODO(issue 9): the mission's content with its Yes/No buttons (which call yesCallback(data, info) / noCallback)
    }

    /// <summary>
    /// 關閉任務內容
    /// </summary>
    public void ShowOff()
    {
        // TODO(issue 9): hide the content
    }

    /// <summary>
    /// 選擇Yes按鈕
    /// </summary>
    public void SelectButtonYes()
    {
        // TODO(issue 9): select the Yes button
    }
}
