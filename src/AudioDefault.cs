/*
 * Lists the default sound cues, covering the main menu, options, about page, dialogue and star
 * report. Each cue is paired with a clip in a serializable entry, and that entry is the data type
 * given to the generic audio base.
 */
using SolvoVik.Utilities.Audio;
using UnityEngine;

public class AudioDefault : AudioDataBase<AudioDefault.AudioData>
{
    public enum AudioCallType
    {
        MainMenu_BtnPlay,
        MainMenu_BtnReset,
        MainMenuLoading_RunText,

        Option_BtnClose,
        Option_MusicOn,
        Option_MusicOff,
        Option_SFXOn,
        Option_SFXOff,

        AboutUs_BtnLeft,
        AboutUs_BtnRight,
        AboutUs_BtnFB,
        AboutUs_BtnTwitter,
        AboutUs_BtnSite,
        AboutUs_Slide_Zip,

        Dialogue_DefRunText,
        SpaceDialog_Next,
        StarReport_BtnClose
    }

    [System.Serializable]
    public struct AudioData
    {
        public AudioCallType type;
        public AudioClip clip;
    }
}
