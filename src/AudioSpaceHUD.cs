/*
 * Names the space HUD's sound cues, covering its buttons, the blackout mask and navigation moves.
 * Each cue is paired with a clip in an entry that serves as the generic audio base's data type.
 */
using SolvoVik.Utilities.Audio;
using UnityEngine;

public class AudioSpaceHUD : AudioDataBase<AudioSpaceHUD.AudioData>
{
    public enum AudioCallType
    {
        BtnBack_Click,
        BtnScan_Click,
        BtnReposition_Click,
        BtnMissionList_Click,
        BtnReadarToggle_Click,
        AR_BlackOutOn_Mask,

        NavMovement_Click,
        NavMovement_Move,
        NavMovement_MoveBlockout,

        GuideArror
    }

    [System.Serializable]
    public struct AudioData
    {
        public AudioCallType type;
        public AudioClip clip;
    }
}
