/*
 * Base behaviour for clickable room props: each instance hooks click and press handlers, a press
 * plays a short scale pop, and a click opens the story tied to the prop's story id. A click goes
 * ahead only when story data exists for that id and a room controller is present. It then
 * completes the room prop tutorial step, records analytics and locks room interaction until
 * CheckStoryProgress calls back, where interaction is unlocked and the inspection reported.
 */
using UnityEngine;
using SolvoVik.Utilities;
using DG.Tweening;
using System;

public class RoomPropBase : MonoBehaviour
{
    /// <summary>
    /// Counts how many times Init has run across all props.
    /// </summary>
    public static int totialCount = 0;
    protected void Awake()
    {
        Init();
    }

    protected virtual void Init()
    {
        totialCount += 1;
        EventTriggerListener.Get(this.gameObject).onClick = this.OnPropClick;

        EventTriggerListener.Get(this.gameObject).onDown = this.OnPropDown;
    }

    protected void DoneRoomPropTutorial()
    {
        if (null == GameController.Instance.roomCtrl)
            return;

        GameController.Instance.roomCtrl.DoneTutorialRoomProp();
    }

    protected void OnPropDown(GameObject obj)
    {
        if (!transform)
        {
            Debug.LogError("transform is null");

            return;
        }

        transform.DOKill(true);
        var scale = transform.localScale;

        var scaleTarget = scale * touchScaleRate;

        transform.DOScale(scaleTarget, 0.15f).From();
    }

    public string _StoryId = string.Empty;
    
    /// <summary>
    ///  相對應的檔案ID
    /// </summary>
    public string storyId
    {
        get
        {
            // An empty id falls back to the GameObject name and stores it, so a later rename is
            // not picked up; setting the id back to empty restores the fallback.
            if(this._StoryId.Equals(string.Empty))
            {
                this._StoryId = this.name;
            }

            return this._StoryId;
        }
        set
        {
            this._StoryId = value;
        }
    }

    /// <summary>
    ///  點擊時的縮放比例
    /// </summary>
    public float touchScaleRate = 1.1f;

    /// <summary>
    ///  物件被點擊
    /// </summary>
    /// <param name="obj"></param>
    protected virtual void OnPropClick(GameObject obj)
    {
        if (!transform)
        {
            Debug.LogError("transform is null");

            return;
        }

        // 目標不存在，則不繼續往下
        var dataList = GoogleDataLinker.Instance.storyReportDataView.GetDatas(this.storyId);
        if (null == dataList || dataList.Count == 0)
        {
            return;
        }

        // 目前未操作是在room時，也會收到點擊
        if(GameController.Instance.roomCtrl == null)
        {
            Debug.LogError("GameController.Instance.roomCtrl is null");
            
            return;
        }

        DoneRoomPropTutorial();

        Singleton<AnalyticManager>.Instance.SendRoomProp(this.name);
        // Interaction stays locked until CheckStoryProgress invokes the callback below.
        GameController.Instance.SetRoomInteractionActive(false);

        GameController.Instance.CheckStoryProgress(this.storyId, () =>
        {
            // 關閉鎖定
            GameController.Instance.SetRoomInteractionActive(true);

            // 回報已查看物件
            Singleton<SocialController>.Instance.ReportPropInspect(this.storyId);
        }, false);
    }
}
