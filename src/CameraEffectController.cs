/*
 * Switches two image effects on the same camera object, an optimized blur and a radial blur, on
 * and off independently through public calls.
 */
using Colorful;
using UnityStandardAssets.ImageEffects;
using UnityEngine;

public class CameraEffectController : MonoBehaviour
{
    BlurOptimized blur;
    Colorful.RadialBlur radiaBlur;

    /// <summary>
    /// Both components must already be on this GameObject, because the toggles use these cached
    /// references.
    /// </summary>
    void Awake()
    {
        blur = GetComponent<BlurOptimized>();
        radiaBlur = GetComponent<Colorful.RadialBlur>();
    }

    public void EnableOptimizedBlur()
    {
        blur.enabled = true;
    }

    public void DisableOptimizedBlur()
    {
        blur.enabled = false;
    }

    public void EnableRadialBlur()
    {
        radiaBlur.enabled = true;
    }

    public void DisableRadialBlur()
    {
        radiaBlur.enabled = false;
    }
}
