/// <summary>
/// Room cutscenes passed to the room's PlayRoomCutscene; it holds one value.
/// </summary>
public enum EnumRoomCutscene
{
    INTRO_CUTSCENE
}
