/*
 * Switches this object's Animator between its PLAY and STOP triggers, looking up the Animator on
 * each call.
 */
using UnityEngine;

public class AnimatorListener : MonoBehaviour {

    Animator thisAnimator;

    [ContextMenu("TEST")]
    public void AniPlay()
    {
        thisAnimator = GetComponent<Animator>();

        // A trigger stays set until consumed, so clearing STOP first keeps an earlier stop from
        // firing after PLAY.
        thisAnimator.ResetTrigger("STOP");
        thisAnimator.SetTrigger("PLAY");
    }

    public void AniStop()
    {
        thisAnimator = GetComponent<Animator>();

        thisAnimator.ResetTrigger("PLAY");
        thisAnimator.SetTrigger("STOP");
    }

}
