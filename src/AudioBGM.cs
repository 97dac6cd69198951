/*
 * Lists the background-music cues and pairs each cue with an AudioClip in a serializable struct,
 * which AudioBGM passes to its generic AudioDataBase base as the entry type.
 */
using System;
using SolvoVik.Utilities.Audio;
using UnityEngine;

public class AudioBGM : AudioDataBase<AudioBGM.AudioData>
{
    public enum AudioCallType
    {
        BGM_MAINMENU,
        BGM_TUTORIAL,
        BGM_OP,
        BGM_STAGE_ONE,      //표본 수집실  Sampling
        BGM_STAGE_TWO,      //행성 두개방  Awnsering
        BGM_STAGE_THREE,    //분석실      Research
        BGM_STAGE_THREEROOM,//분석실 소리 없는방
        BGM_STAGE_FOUR,     //조종실      Station

        BGM_MEMORY,
        BGM_HERO_REVIVE,

        BGM_LAST,

        //====스텝업
        BGM_THE_DAY_WE_FOUND_EARTH,
        BGM_AFTER_FOUND_EARTH,
        BGM_AFTER_FOUND_EARTH_PRE,
        BGM_INTRO_1,
        BGM_MUTE,
        BGM_EARMOR_1,
        BGM_EARMOR_2,

        MAX
    }

    [System.Serializable]
    public struct AudioData
    {
        public AudioCallType type;
        public AudioClip clip;

        /// <summary>
        /// Leaves clip null so that an entry can be built from a cue alone and given its clip
        /// separately.
        /// </summary>
        public AudioData(AudioCallType setType)
        {
            this.type = setType;
            this.clip = null;
        }
    }
}
