/*
 * Names the mission panel's sound cues and pairs each with a clip in a serializable entry, which
 * serves as the generic audio base's data type.
 */
using SolvoVik.Utilities.Audio;
using UnityEngine;

public class AudioMission : AudioDataBase<AudioMission.AudioData>
{
    public enum AudioCallType
    {
        Mission_Tab,
        Mission_NewItem,
        Mission_BtnClose,
        MissionItem_Click,
        MissionItem_RunText,
        Content_BtnClose
    }

    [System.Serializable]
    public struct AudioData
    {
        public AudioCallType type;
        public AudioClip clip;
    }
}
