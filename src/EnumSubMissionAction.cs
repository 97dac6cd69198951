/// <summary>
/// Sub-mission events: mission start, mission end, and all completed.
/// </summary>
public enum EnumSubMissionAction
{
    MissionStart,
    MissionEnd,
    TotalComleted
}
