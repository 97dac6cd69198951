/// <summary>
/// Three numbered hint states, plus a separate state for launch.
/// </summary>
public enum EnumHintV2State
{
    STATE_1,
    STATE_2,
    STATE_3,
    STATE_FOR_LAUNCH
}
