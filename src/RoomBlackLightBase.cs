/*
 * Opens a room prop's story when it is clicked, using the alternate story id while the room's
 * voltage state is weak.
 */
using System.Collections.Generic;
using SolvoVik.Utilities;
using UnityEngine;

public class RoomBlackLightBase : MonoBehaviour 
{
	public string storyId;
	public string weekStoryId;

	void Awake()
	{
		SolvoVik.Utilities.EventTriggerListener.Get(gameObject).onClick = OnPropClick;
	}

	void OnPropClick(GameObject obj)
	{
		string targetStoryid = storyId;
		if (VoltageState.WEAK == Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState)
		{
			targetStoryid = weekStoryId;
		}
		List<StoryReportData> findData = Singleton<GoogleDataLinker>.Instance.storyReportDataView.GetDatas(targetStoryid);
		// The click does nothing when the chosen story has no report data or no room controller
		// exists.
		if (null == findData || findData.Count == 0)
		{
			return;
		}

		if (null == TSRootBehaviour<GameController>.Instance.roomCtrl)
		{
			return;
		}

		// The analytics event uses the GameObject's name. Room interaction stays off until the
		// story check calls back.
		Singleton<AnalyticManager>.Instance.SendRoomProp(name);
		TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(false);
		TSRootBehaviour<GameController>.Instance.CheckStoryProgress(targetStoryid,
			() =>
			{
				TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(true);
			}, false);
	}
}
