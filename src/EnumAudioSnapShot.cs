/// <summary>
/// Lists the audio snapshots; MAX equals the number of values before it.
/// </summary>
public enum EnumAudioSnapShot
{
    Room,
    Space,
    Slide,
    Silent,
    MAX
}
