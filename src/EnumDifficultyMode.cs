/// <summary>
/// NONE means no mode has been chosen, so the main menu then offers a new game.
/// </summary>
public enum EnumDifficultyMode
{
    NONE,
    VERY_EASY,
    EASY,
    HARD,
    PC_2,
    PC_3
}
