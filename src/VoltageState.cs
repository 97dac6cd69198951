/// <summary>
/// Six named voltage states, numbered 0 (BLACKOUT) to 5 (MEMORY).
/// </summary>
public enum VoltageState
{
    BLACKOUT,
    UNSTABLE,
    WEAK,
    NORMAL,
    ALERT,
    MEMORY
}
