/*
 * Sets the IDLETRANS animator float to a random value between zero and aniFloat.
 */
using UnityEngine;

public class AnimatorFloatRandomizer : MonoBehaviour {

    public Animator aniComponent;
    public float aniFloat;

    void FloatRandomizer()
    {
        aniComponent.SetFloat("IDLETRANS", UnityEngine.Random.Range(0f, aniFloat));
    }

}
