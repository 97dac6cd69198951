// Stand-in for Unity's audio mixer (UnityEngine.Audio): exposed parameters and snapshots are stored values, no sound.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private readonly Dictionary<string, AudioMixerSnapshot> snapshots = new Dictionary<string, AudioMixerSnapshot>();

        // Stand-in hook: the name of the snapshot last transitioned to (null before any).
        public string currentSnapshotName { get; internal set; }

        /// <summary>
        /// Any name is stored and returns true. Unity returns false for a name the mixer doesn't
        /// expose.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            floats[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return floats.TryGetValue(name, out value);
        }

        public AudioMixerSnapshot FindSnapshot(string name)
        {
            if (!snapshots.TryGetValue(name, out AudioMixerSnapshot snapshot))
            {
                snapshot = new AudioMixerSnapshot(this) { name = name };
                snapshots[name] = snapshot;
            }
            return snapshot;
        }
    }

    public class AudioMixerSnapshot : Object
    {
        internal AudioMixerSnapshot(AudioMixer mixer)
        {
            audioMixer = mixer;
        }

        public AudioMixer audioMixer { get; private set; }

        /// <summary>
        /// timeToReach is ignored; Unity blends over it.
        /// </summary>
        public void TransitionTo(float timeToReach)
        {
            audioMixer.currentSnapshotName = name;
        }
    }
}
