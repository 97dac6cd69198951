// Stand-in for Unity Standard Assets' BlurOptimized (a camera image effect): only switched on and off; draws nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : MonoBehaviour
    {
    }
}
