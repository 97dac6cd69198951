// Stand-in for Cinema Director's Cutscene (a cutscene timeline): draws nothing; plays for Duration seconds of simulated time, then raises CutsceneFinished.
using System;
using UnityEngine;

namespace CinemaDirector
{
    public class CutsceneEventArgs : EventArgs
    {
    }

    public delegate void CutsceneHandler(object sender, CutsceneEventArgs e);

    public class Cutscene : MonoBehaviour
    {
        public enum CutsceneState
        {
            Inactive,
            Playing,
            PreviewPlaying,
            Scrubbing,
            Paused
        }

        [SerializeField]
        private float duration = 5f;

        private float runningTime;
        private CutsceneState state = CutsceneState.Inactive;

        public event CutsceneHandler CutsceneFinished;

        public float Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        public CutsceneState State
        {
            get { return state; }
        }

        public void Play()
        {
            if (state == CutsceneState.Inactive)
            {
                runningTime = 0f;
                state = CutsceneState.Playing;
            }
            else if (state == CutsceneState.Paused)
            {
                state = CutsceneState.Playing;
            }
        }

        public void Pause()
        {
            if (state == CutsceneState.Playing)
            {
                state = CutsceneState.Paused;
            }
        }

        public void Skip()
        {
            if (state != CutsceneState.Inactive)
            {
                runningTime = duration;
                Finish();
            }
        }

        public void Stop()
        {
            runningTime = 0f;
            state = CutsceneState.Inactive;
        }

        private void Update()
        {
            if (state != CutsceneState.Playing)
            {
                return;
            }
            runningTime += Time.deltaTime;
            if (runningTime >= duration)
            {
                runningTime = duration;
                Finish();
            }
        }

        private void Finish()
        {
            state = CutsceneState.Inactive;
            if (CutsceneFinished != null)
            {
                CutsceneFinished(this, new CutsceneEventArgs());
            }
        }
    }
}
