/// <summary>
/// Result of a distance check: close or far, with or without a section, or ERROR.
/// </summary>
public enum EnumCheckDistanceBySection
{
    NOSECTION_CLOSE,
    NOSECTION_FAR,
    SECTION_CLOSE,
    SECTION_FAR,
    ERROR
}
