using System.Collections.Generic;
using SolvoVik.Utilities;
using UnityEngine;

public class RoomPropWithState : RoomPropBase {

    protected override void OnPropClick(GameObject obj)
    {
        List<StoryReportData> dataList;
        if (Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState == VoltageState.ALERT)
        {
            this.storyId = this.name + "_Alert";

            dataList = GoogleDataLinker.Instance.storyReportDataView.GetDatas(this.storyId);
        }
        else
        {
            dataList = GoogleDataLinker.Instance.storyReportDataView.GetDatas(this.storyId);
        }

        // 目標不存在，則不繼續往下
        if (null == dataList || dataList.Count == 0)
        {
            return;
        }

        DoneRoomPropTutorial();

        Singleton<AnalyticManager>.Instance.SendRoomProp(this.storyId);
        GameController.Instance.SetRoomInteractionActive(false);


        GameController.Instance.CheckStoryProgress(this.storyId, () =>
        {
            GameController.Instance.SetRoomInteractionActive(true);

            // 回報已查看物件
            Singleton<SocialController>.Instance.ReportPropInspect(this.storyId);

        }, false);
    }
}
