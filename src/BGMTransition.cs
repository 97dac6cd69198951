/// <summary>
/// BGM 轉場設定
/// </summary>
[System.Serializable]
public class BGMTransition
{
    public AudioBGM.AudioCallType type;
    public float fadeToMute;       //BGM MUTE, FadingTime
    public float delayToPlay;      //bgmFade Duration + Delay = bgmPlay Before Snapshot Change Duration
    public float fadeFromMute;     //BGM Play
}
