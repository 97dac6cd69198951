using System.Collections.Generic;
using UnityEngine;

namespace SolvoVik.Utilities.Audio
{
    /// <summary>
    /// A table of audio entries (a call type and its clip), set up in the scene.
    /// </summary>
    public class AudioDataBase<T> : MonoBehaviour
    {
        public List<T> audioDatas = new List<T>();
    }
}
