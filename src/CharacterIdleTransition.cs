/*
 * On each entry into the animator state, sets the IDLETRANS float to a fresh random value between
 * 0 and idleFloat inclusive.
 */
using System;
using UnityEngine;

public class CharacterIdleTransition : StateMachineBehaviour {

    public float idleFloat;

    [NonSerialized]
    public Action<AnimatorStateInfo> onStateEnter;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetFloat ("IDLETRANS", UnityEngine.Random.Range(0f, idleFloat));
    }
}
