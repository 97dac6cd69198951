/// <summary>
/// Mission and talk UI names first, then mission events, hints and two guides.
/// </summary>
public enum EnumMissionStartList
{
    Game_Mission,
    Game_Talk,
    Start,
    Found,
    End,
    HintSection,
    HintFail,
    Guide2,
    Guide3
}
