/*
 * Room prop whose click picks its story by the room's voltage state: in ALERT the id is the object
 * name plus "_Alert", otherwise the usual storyId, and that one id serves the data check, the
 * analytics and the inspection report.
 */
using System.Collections.Generic;
using SolvoVik.Utilities;
using UnityEngine;

public class RoomPropWithState : RoomPropBase {

    protected override void OnPropClick(GameObject obj)
    {
        List<StoryReportData> dataList;
        string storyId = this.storyId;
        if (Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState == VoltageState.ALERT)
        {
            // Built from the name, not storyId, so a custom _StoryId is not used here: a prop
            // named Lamp reads Lamp_Alert.
            storyId = this.name + "_Alert";

            dataList = GoogleDataLinker.Instance.storyReportDataView.GetDatas(storyId);
        }
        else
        {
            dataList = GoogleDataLinker.Instance.storyReportDataView.GetDatas(storyId);
        }

        // 目標不存在，則不繼續往下
        if (null == dataList || dataList.Count == 0)
        {
            return;
        }

        DoneRoomPropTutorial();

        Singleton<AnalyticManager>.Instance.SendRoomProp(storyId);
        GameController.Instance.SetRoomInteractionActive(false);


        GameController.Instance.CheckStoryProgress(storyId, () =>
        {
            GameController.Instance.SetRoomInteractionActive(true);

            // 回報已查看物件
            Singleton<SocialController>.Instance.ReportPropInspect(storyId);

        }, false);
    }
}
