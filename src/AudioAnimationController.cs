/*
 * Plays a sound on this object's AudioSource, chosen by an integer index into a private enum. The
 * index is turned into an enum member, and the clip in AudioClips whose asset name equals that
 * member's name is assigned and played. If no clip matches, nothing plays. If the conversion
 * throws, an error naming this GameObject is logged.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioAnimationController : MonoBehaviour
{
    /// <summary>
    /// Callers pass the member's position, so reordering or inserting members changes which clip a
    /// number plays; for example 3 is SFX_Scan_NoPlanet.
    /// </summary>
    private enum AnimationAudio
    {
        SFX_Scan_IndepthScan_1,
        SFX_Scan_IndepthScanOut_1,

        SFX_Scan_IndepthScan_2,
        SFX_Scan_NoPlanet,
        SFX_Scan_YesPlanet,
        SFX_StarReport_NewPlanet,

        SFX_StarReport_FlyIn,
        SFX_SpaceTerminal_Downloading,
        SFX_SpaceHUD_DetectFar_1,
        SFX_AmbRoom_Flicker,
        SFX_SpaceTerminal_PowerOn,

        SFX_SpaceHUD_DetectFar_2,
        Anim_Lisa_Dead,
        SFX_Window_NewMission,
        SFX_Window_SwitchPanel,

        SFX_Window_CameraShake,
        SFX_Anim_HeroOn,
        SFX_Anim_HeroineReboot,
        SFX_SpaceHUD_Loading,
        SFX_Window_ExpandPanel,

        SFX_Anim_HeroReboot,
        SFX_Anim_HeroDead,

        SFX_Scan_IndepthScanUnknown
    }

    public System.Collections.Generic.List<AudioClip> AudioClips = new System.Collections.Generic.List<AudioClip>();

    private void PlayAnimationAudioByEnum(int animationAudio)
    {
        try
        {
            // A number outside the defined members does not throw here: its name is just the
            // digits, so no clip matches.
            AnimationAudio _animationAudio = (AnimationAudio)System.Enum.Parse(typeof(AnimationAudio), animationAudio.ToString());

            foreach (var audio in AudioClips)
            {
                // Only the first clip with a matching name is played.
                if (audio.name == _animationAudio.ToString())
                {
                    GetComponent<AudioSource>().clip = audio;
                    GetComponent<AudioSource>().Play();
                    break;
                }
            }
        }
        catch
        {
            Debug.LogError("PlayAnimationAudioByEnum enum convert error: " + gameObject.name);
        }
    }
}
