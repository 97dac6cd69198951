/*
 * PlayParticles starts every ParticleSystem on this object and its descendants.
 */
using UnityEngine;

/// <summary>
/// 播放底下全部的粒子
/// </summary>
public class PlayParticlesHelper : MonoBehaviour
{
    public void PlayParticles()
    {
        // Passing true includes systems on inactive children.
        ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].Play();
        }
    }
}
