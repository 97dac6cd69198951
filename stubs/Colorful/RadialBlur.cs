// Stand-in for Colorful FX's RadialBlur (a camera image effect): holds its setting and draws nothing.
using UnityEngine;

namespace Colorful
{
    public class RadialBlur : MonoBehaviour
    {
        public float Strength = 0.1f;
    }
}
