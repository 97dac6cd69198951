/// <summary>
/// Star kinds; GameController saves and offers naming by these, and never counts FoundSolar or
/// FoundLisa as scanned.
/// </summary>
public enum EnumStarType
{
    Unknown,
    Exoplanet,
    Dead,
    DeadWithPlanet,
    FoundSolar,
    FoundLisa
}
