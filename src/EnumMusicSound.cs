/// <summary>
/// Separate on and off choices for music and for sound.
/// </summary>
public enum EnumMusicSound
{
    MusicOn,
    MusicOff,
    SoundOn,
    SoundOff
}
