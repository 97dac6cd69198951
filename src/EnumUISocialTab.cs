/// <summary>
/// Social UI tabs: achievements and two leaderboards, scan and Colle.
/// </summary>
public enum EnumUISocialTab
{
    Achievement,
    Leaderboard_Scan,
    Leaderboard_Colle
}
