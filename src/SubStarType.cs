/// <summary>
/// Enum of sub-types, with NONE as the default zero value.
/// </summary>
public enum SubStarType
{
    NONE,
    GOOD,
    NORMAL,
    BAD,
    SOLAR_PLANET,
    LISA_STAR
}
