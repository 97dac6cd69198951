public enum EnumRoomCutscene
{
}
