/*
 * Holds references to three audio sources set in the inspector: one for music, one for effects and
 * one for looped effects.
 */
using UnityEngine;

/// <summary>
/// Audio Source(BGM,SFX)
/// </summary>
public class AudioManager : MonoBehaviour
{
    public AudioSource bgmAudioSource;
    public AudioSource sfxAudioSource;
    public AudioSource sfxLoopAudioSource;
}
