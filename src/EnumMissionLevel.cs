/// <summary>
/// Mission levels M1 to M5; GameController uses their int values as mission tab indexes.
/// </summary>
public enum EnumMissionLevel
{
    M1,
    M2,
    M3,
    M4,
    M5
}
