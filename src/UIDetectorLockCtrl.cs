/*
 * Plays the unlock particle effect on request, or stops it and clears it.
 */
using UnityEngine;
using UnityEngine.UI;

// Detector已解鎖
public class UIDetectorLockCtrl : MonoBehaviour
{
    public ParticleSystem particleSys;// 解鎖特效

    // 是否撥放
    public void PlayParticle(bool isShow)
    {
        if (isShow)
        {
            // The isPlaying check keeps repeated calls from restarting the effect.
            if (!particleSys.isPlaying)
            {
                particleSys.Play();
            }
        }
        else
        {
            particleSys.Stop();
            // Clear removes particles already emitted, so the effect vanishes at once.
            particleSys.Clear();
        }
    }
}
