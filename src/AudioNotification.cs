/*
 * Names the notification dialog's close, yes and no sound cues, each paired with a clip as the
 * audio base's entry type.
 */
using SolvoVik.Utilities.Audio;
using UnityEngine;

public class AudioNotification : AudioDataBase<AudioNotification.AudioData>
{
    public enum AudioCallType
    {
        BtnClose,
        Confirm_BtnYes,
        Confirm_BtnNo
    }

    [System.Serializable]
    public struct AudioData
    {
        public AudioCallType type;
        public AudioClip clip;
    }
}
