/*
 * Fires trigger childTrigger[i] on animator childAni[i]; both arrays share one index.
 */
using UnityEngine;

public class AnimatorChildTrigger : MonoBehaviour {

    public Animator[] childAni;
    public string[] childTrigger;

    public void AniTrigger(int i)
    {
        childAni[i].SetTrigger(childTrigger[i]);
    }

}
