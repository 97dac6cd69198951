/*
 * Runs two separate, self-repeating DOTween loops for a HUD glitch: a short particle flicker, and
 * a rarer camera glitch with a sound. ExecuteGlitch(true) picks turbo mode from the saved story
 * report ids and starts whichever loop is not already running. ExecuteGlitch(false) kills both
 * loops and clears their handles so a later start works. It also hides the particles and turns the
 * camera glitch off. Each loop re-reads the turbo flag when it schedules its next cycle, so a
 * changed flag takes effect without a restart.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using DG.Tweening;
using DG.Tweening.Core;
using SolvoVik.Utilities;


public class HUDGlitch : MonoBehaviour
{
    public Animator HUDRoot;

    [Header("Glicth Particle")]
    public GameObject staticParticles;

    [Header("Glicth Particle Turbo")]
    public GameObject turboParticle;
    /// <summary>
    /// Set only in ExecuteGlitch; read by GlitchEffect, EffectEnable and GlitchMax.
    /// </summary>
    bool glitchTurbo = false;


    public AudioClip glitchsfx;

    private Sequence glitchSeq;
    private Sequence glitchMaxSeq;

    /// <summary>
    /// Non-turbo particle timing, in seconds: a wait of 1.5–3 between flickers, each flicker
    /// lasting 0.1–0.3.
    /// </summary>
    public float waitTimeMin = 1.5f;
    public float waitTimeMax = 3f;

    public float glitchTimeMin = 0.1f;
    public float glitchTimeMax = 0.3f;

    public float waitParticleTurboTimeMin = 1f;
    public float waitParticleTurboTimeMax = 2f;

    /// <summary>
    /// Min and max are both 1 by default, so each turbo flicker lasts exactly 1 second.
    /// </summary>
    public float glitchParticleTurboTimeMin = 1f;
    public float glitchParticleTurboTimeMax = 1f;

    [Header("Glicth")]
    public float glitchMaxWaitTimeMin = 8f;
    public float glitchMaxWaitTimeMax = 13f;
    public float glitchMaxTimeMin = 0.5f;
    public float glitchMaxTimeMax = 1f;

    [Header("Glicth Turbo")]
    public float glitchTurboWaitTimeMin = 2f;
    public float glitchTurboWaitTimeMax = 5f;
    public float glitchTurboTimeMin = 0.5f;
    public float glitchTurboTimeMax = 1f;

    public void ExecuteGlitch(bool isExecute)
    {
        if (isExecute)
        {
            if (SaveInfoManager.Instance.playerInfo.storyReportIds.Contains(ConstValue.GLITCH_TURBO_STORYID))
            {
                glitchTurbo = true;
            }
            else
            {
                glitchTurbo = false;
            }

            StartGlitch();
        }
        else
        {
            StopGlitch();
        }
    }

    [ContextMenu("TEST")]
    void StartGlitch()
    {
        // A null handle means that loop is not running; these checks stop a second call from
        // starting a duplicate loop.
        if (glitchSeq == null)
        {
            GlitchEffect();
        }

        if (glitchMaxSeq == null)
        {
            GlitchMax();
        }
    }

    void StopGlitch()
    {
        if (glitchSeq != null)
        {
            glitchSeq.Kill();
            // Cleared after Kill so StartGlitch sees the loop as stopped and can build it again.
            glitchSeq = null;
        }

        if (glitchMaxSeq != null)
        {
            glitchMaxSeq.Kill();
            glitchMaxSeq = null;
        }

        EffectDisable(); //Make it false first to remove wrongly placed particles

        TSRootBehaviour<CameraGroupController>.Instance.EnableGlitch(false);
    }

    void GlitchEffect()
    {
        float glitchWaitTime = waitTimeMin;
        float glitchEffectTime = glitchTimeMin;
        if (glitchTurbo)
        {
            glitchWaitTime = UnityEngine.Random.Range(waitParticleTurboTimeMin, waitParticleTurboTimeMax);
            glitchEffectTime = UnityEngine.Random.Range(glitchParticleTurboTimeMin, glitchParticleTurboTimeMax);
        }
        else
        {
            glitchWaitTime = UnityEngine.Random.Range(waitTimeMin, waitTimeMax);
            glitchEffectTime = UnityEngine.Random.Range(glitchTimeMin, glitchTimeMax);
        }

        glitchSeq = DOTween.Sequence();
        // Shows the particles for glitchEffectTime, hides them, waits glitchWaitTime, then calls
        // GlitchEffect again. That call builds a fresh sequence with new random times, for example
        // 0.2 s on and then 2 s off in non-turbo mode.
        glitchSeq.AppendCallback(() => { EffectEnable(); })
            .AppendInterval(glitchEffectTime)
            .AppendCallback(() => { EffectDisable(); })
            .AppendInterval(glitchWaitTime)
            .AppendCallback(() => { GlitchEffect(); });
    }

    void EffectEnable()
    {
        //If not upgraded to use turbo glitch
        if (!glitchTurbo)
        {
            staticParticles.SetActive(true);
            turboParticle.SetActive(false);
        }
        //if upgraded
        else
        {
            staticParticles.SetActive(false);
            turboParticle.SetActive(true);
        }
    }

    void EffectDisable()
    {
        staticParticles.SetActive(false);
        turboParticle.SetActive(false);
    }

    void GlitchMax()
    {
        float glitchWaitTime = glitchMaxWaitTimeMin;
        float glitchEffectTime = glitchMaxTimeMin;

        // The strength is set when the cycle is scheduled, before the enable callback runs: turbo
        // uses 2 with 2–5 s waits, normal uses 1.5 with 8–13 s waits.
        if (glitchTurbo)
        {
            //Camera Glitch value adjusted for glitch turbo
            TSRootBehaviour<CameraGroupController>.Instance.SetGlitch(2f);

            glitchWaitTime = UnityEngine.Random.Range(glitchTurboWaitTimeMin, glitchTurboWaitTimeMax);
            glitchEffectTime = UnityEngine.Random.Range(glitchTurboTimeMin, glitchTurboTimeMax);
        }
        else
        {
            TSRootBehaviour<CameraGroupController>.Instance.SetGlitch(1.5f);

            glitchWaitTime = UnityEngine.Random.Range(glitchMaxWaitTimeMin, glitchMaxWaitTimeMax);
            glitchEffectTime = UnityEngine.Random.Range(glitchMaxTimeMin, glitchMaxTimeMax);
        }

        glitchMaxSeq = DOTween.Sequence();
        // Same shape as the particle loop, but it toggles the camera glitch and plays glitchsfx at
        // each start.
        glitchMaxSeq.AppendCallback(() => { GlitchMaxEnable(); })
           .AppendInterval(glitchEffectTime)
           .AppendCallback(() => { GlitchMaxDisable(); })
           .AppendInterval(glitchWaitTime)
           .AppendCallback(() => { GlitchMax(); });
    }

    void GlitchMaxEnable()
    {
        TSRootBehaviour<CameraGroupController>.Instance.EnableGlitch(true);
        // Needs an AudioSource on this same object; PlayOneShot lets overlapping sounds play.
        GetComponent<AudioSource>().PlayOneShot(glitchsfx);
    }

    void GlitchMaxDisable()
    {
        TSRootBehaviour<CameraGroupController>.Instance.EnableGlitch(false);

    }
}
