/*
 * Queries progression rows by mission group, by story report id or by mission level. The level
 * query can drop rows whose mission is a sub-mission by consulting MissionDataView through
 * GoogleDataLinker.
 */
using System;
using System.Collections.Generic;
using SolvoVik.Utilities.GoogleData;
using UnityEngine;

public class ProgressionEditorView : GoogleDataBase<ProgressionEditor> {
	/// <summary>
	/// Returns the stored list itself, so any change the caller makes changes this view's data.
	/// </summary>
	public List<ProgressionEditor> GetProgressDatas() {
		return datas;
	}

	public List<ProgressionEditor> GetProgressDatas(string missionGroup) {
		return datas.FindAll(t => { return t.missionGroup.Equals(missionGroup); });
	}

	public ProgressionEditor GetProgressData(string storyId) {
		return datas.Find(t => { return t.storyReportId.Equals(storyId); });
	}

	/// <summary>
	/// With skipSub, a row is kept only if its tab equals lv and the first MissionData for its
	/// missionGroup is not Sub. Rows with no matching mission data are kept. For example, a row of
	/// group G whose mission row is Sub is dropped. Each row that passes the tab check costs one
	/// linear mission lookup.
	/// </summary>
	public List<ProgressionEditor> GetProgressDatas(EnumMissionLevel lv, bool skipSub = false) {
		if (skipSub) {
			return datas.FindAll(t => {
				if (t.missionTab.Equals(lv)) {
					if (skipSub) {
						MissionData mData = GoogleDataLinker.Instance.missionDataView.GetMissionDataByGroup(t.missionGroup);
						if (mData != null && mData.group == EnumStarGroup.Sub) {
							return false;
						}
					}
					return true;
				}
				return false;
			});
			
		}



		return datas.FindAll(t => { return t.missionTab.Equals(lv); });
	}
}

[System.Serializable]
public class ProgressionEditor {
	public EnumMissionLevel	missionTab;
	public int				numOfStars;
	public string			missionGroup = string.Empty;
	public string			storyReportId = string.Empty;
	public string			spaceStoryId = string.Empty;
	public string			randomTalkHero = string.Empty;
	public string			randomTalkLisa = string.Empty;
	public string			heroStayRoom = string.Empty;
	public string			notification1 = string.Empty;
	public string			notification2 = string.Empty;
}
