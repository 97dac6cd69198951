/// <summary>
/// Two leaderboard ids, one for the total scans and one for the collection.
/// </summary>
public enum EnumGameCenterLeaderBoardId
{
    Leaderboard_TotalScan,
    Leaderboard_Collection
}
