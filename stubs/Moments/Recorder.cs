// Stand-in for the Moments GIF recorder (Moments.Recorder): counts recorded frames; Save writes a placeholder GIF under persistentDataPath.
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace Moments
{
    public enum RecorderState
    {
        Recording,
        Paused,
        PreProcessing
    }

    public sealed class Recorder : MonoBehaviour
    {
        // A 1x1 GIF89a image: header, screen descriptor, two-colour table, one image block, trailer.
        private static readonly byte[] _placeholderGif =
        {
            0x47, 0x49, 0x46, 0x38, 0x39, 0x61, 0x01, 0x00, 0x01, 0x00, 0x80, 0x00, 0x00,
            0xFF, 0xFF, 0xFF, 0x00, 0x00, 0x00,
            0x2C, 0x00, 0x00, 0x00, 0x00, 0x01, 0x00, 0x01, 0x00, 0x00, 0x02, 0x02, 0x44, 0x01, 0x00,
            0x3B
        };

        private static int _lastId;

        public Action OnPreProcessingDone;
        public Action<int, float> OnFileSaveProgress;
        public Action<int, string> OnFileSaved;

        public RecorderState State { get; private set; } = RecorderState.Paused;

        public int FrameCount { get; private set; }

        public Texture2D CurrentFrame { get; private set; }

        public void Record()
        {
            State = RecorderState.Recording;
        }

        public void Pause()
        {
            State = RecorderState.Paused;
        }

        public void Reset()
        {
            FlushMemory();
        }

        public void FlushMemory()
        {
            State = RecorderState.Paused;
            FrameCount = 0;
            CurrentFrame = null;
        }

        public void Save(Rect captureRect)
        {
            if (State == RecorderState.PreProcessing)
            {
                return;
            }
            State = RecorderState.PreProcessing;
            StartCoroutine(SaveRoutine(++_lastId, captureRect));
        }

        private void Update()
        {
            if (State == RecorderState.Recording)
            {
                // Counts a frame per Update without limit and captures nothing; Moments captures
                // camera images at its set rate into a buffer of bounded length.
                FrameCount++;
                if (CurrentFrame == null)
                {
                    CurrentFrame = new Texture2D(1, 1);
                }
            }
        }

        private IEnumerator SaveRoutine(int id, Rect captureRect)
        {
            yield return null;
            State = RecorderState.Paused;
            if (OnPreProcessingDone != null)
            {
                OnPreProcessingDone();
            }
            var path = Path.Combine(Application.persistentDataPath, "Moments_" + id + ".gif");
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllBytes(path, _placeholderGif);
            Debug.Log(string.Format("Moments: saved {0} frames ({1}x{2}) to {3}", FrameCount, captureRect.width, captureRect.height, path));
            yield return null;
            // Progress comes once, at 1, after the file is written; Moments reports it step by
            // step while encoding.
            if (OnFileSaveProgress != null)
            {
                OnFileSaveProgress(id, 1f);
            }
            if (OnFileSaved != null)
            {
                OnFileSaved(id, path);
            }
        }
    }
}
