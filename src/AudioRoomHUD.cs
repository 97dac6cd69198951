/*
 * Names the room HUD's button sound cues and pairs each with a clip as the audio base's entry
 * type.
 */
using SolvoVik.Utilities.Audio;
using UnityEngine;

public class AudioRoomHUD : AudioDataBase<AudioRoomHUD.AudioData>
{
    public enum AudioCallType
    {
        BtnSpace,
        BtnOptions,
        BtnIAP
    }

    [System.Serializable]
    public struct AudioData
    {
        public AudioCallType type;
        public AudioClip clip;
    }
}
