/*
 * Plays a cutscene chosen by its index in the list and calls back when it finishes. The handler
 * removes itself first, so replaying the same cutscene fires only the newest callback.
 */
using System;
using System.Collections.Generic;
using CinemaDirector;
using UnityEngine;

/// <summary>
/// 過場動畫控制: 依編號播放Cutscene
/// </summary>
public class CutsceneController : MonoBehaviour
{
    public List<Cutscene> cutscenes = new List<Cutscene>();

    /// <summary>
    /// 播放編號的Cutscene, 結束後callback
    /// </summary>
    public void PlayCutscene(int cutsceneId, Action callback)
    {
        Cutscene cutscene = cutscenes[cutsceneId];
        CutsceneHandler onFinished = null;
        onFinished = (sender, e) =>
        {
            cutscene.CutsceneFinished -= onFinished;
            if (callback != null)
            {
                callback();
            }
        };
        cutscene.CutsceneFinished += onFinished;
        cutscene.Play();
    }
}
