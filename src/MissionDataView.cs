/*
 * Looks up mission rows by id or group and counts sub-missions and completion missions.
 * MissionData turns its keys into localized text on every read, so the text follows the current
 * language.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SolvoVik.Utilities.GoogleData;

public class MissionDataView : GoogleDataBase<MissionData> {
    public MissionData GetMissionData(string missionId) {
        return datas.Find(t => { return t.missionId.Equals(missionId); });
    }

    /// <summary>
    /// Returns only the first row of the group in list order; GetMissionGroupDatas returns all of
    /// them.
    /// </summary>
    public MissionData GetMissionDataByGroup(string missionGroup) {
        return datas.Find(t => { return t.missionGroup.Equals(missionGroup); });
    }

    public List<MissionData> GetMissionGroupDatas(string missionGroup) {
        return datas.FindAll(t => t.missionGroup.Equals(missionGroup));
    }

    /// <summary>
    /// Counts rows whose group is Sub, scanning the whole list on each read and giving 0 when there
    /// are none.
    /// </summary>
    public int subMissionTotalCount {
        get {
            var all = datas.FindAll(t => {
                if (t.group == EnumStarGroup.Sub) {
                    return true;
                }
                return false;
            });

            if (all != null) {
                return all.Count;
            }

            return 0;
        }
    }

    public int completionMissionCount {
        get {
            var all = datas.FindAll(t => t.isCompletion == true);
            if (all != null) {
                return all.Count;
            }
            return 0;
        }
    }
}

[System.Serializable]
public class MissionData {
    public int preStars;
    public bool isCompletion;
    public EnumStarGroup group;

    /// <summary>
    /// The empty defaults keep the Equals calls in the lookups above from hitting null on rows
    /// where these are unset.
    /// </summary>
    public string missionId = string.Empty;
    public string missionGroup = string.Empty;
    public string missionSection = string.Empty;
    public string missionCoordinateX = string.Empty;
    public string missionCoordinateY = string.Empty;
    public string missionImage = string.Empty;
    public string preMission = string.Empty;
    public string series = string.Empty;
    public string starType = string.Empty;

    /// <summary>
    /// Uses starType itself as the localization key.
    /// </summary>
    public string missionTitle { 
        get { 
            return LocalizationManager.Instance.GetLocalizationString(starType); 
        } 
    }

    /// <summary>
    /// The key is LOCKEY_MISSIONHEADER followed by missionId; the description below uses
    /// LOCKEY_MISSIONDESCRIPTION the same way.
    /// </summary>
    public string missionHeader { 
        get { 
            return LocalizationManager.Instance.GetLocalizationString(ConstValue.LOCKEY_MISSIONHEADER + missionId); 
        } 
    }

    public string missionDescription { 
        get { 
            return LocalizationManager.Instance.GetLocalizationString(ConstValue.LOCKEY_MISSIONDESCRIPTION + missionId); 
        } 
    }
}
