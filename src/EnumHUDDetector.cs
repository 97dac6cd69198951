/// <summary>
/// Detector HUD states: tutorial entry, normal, close and idle.
/// </summary>
public enum EnumHUDDetector
{
    TUTORIALENTRY,
    NORMAL,
    CLOSE,
    IDLE
}
