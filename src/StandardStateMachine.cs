/*
 * Forwards an Animator state's enter and exit events to the assigned delegates, passing only the
 * AnimatorStateInfo. The Animator and layer index are dropped, and a delegate that is not assigned
 * is skipped.
 */
using System;
using UnityEngine;

/// <summary>
/// Animator狀態進出的通知
/// </summary>
public class StandardStateMachine : StateMachineBehaviour
{
    public Action<AnimatorStateInfo> onStateEnter;
    public Action<AnimatorStateInfo> onStateExit;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (null != onStateEnter)
        {
            onStateEnter(stateInfo);
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (null != onStateExit)
        {
            onStateExit(stateInfo);
        }
    }
}
