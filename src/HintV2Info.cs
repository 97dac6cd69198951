/*
 * Serializable state for one hint run: active flags, current star and state, timers and a start
 * tick count, with no behavior.
 */
using System;

[Serializable]
public class HintV2Info
{
    public bool isProcess;
    public bool hasNextState;
    public string nowStarId = string.Empty;
    public EnumHintV2State nowState;
    public float nextStateTimer;
    public float directTimer;
    public float lockTimer;
    public long startTicks;
}
