/*
 * Drives a second guide Animator from this object's Animator: entering the state UI_Select sets
 * the guide's SHOW bool to true, and entering UI_Idle sets it to false.
 */
using SolvoVik.Utilities;
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class UI_ControlGuideAnimatorController : MonoBehaviour
{
    public Animator controlGuideAni;

    Animator myAni;

    void Awake()
    {
        myAni = GetComponent<Animator>();
    }

    /// <summary>
    /// 부모 Animator의 StateMachine Behavior
    /// OnEnable 등록
    /// </summary>
    void OnEnable()
    {
        StandardStateMachine stateMachine = this.myAni.GetBehaviour<StandardStateMachine>();
        // Assignment replaces any earlier callback on that behaviour; by the time OnEnable runs,
        // Awake has already cached myAni.
        stateMachine.onStateEnter = OnStateMachineEnter;
    }

    void OnStateMachineEnter(AnimatorStateInfo info)
    {

        if (info.IsName("UI_Select"))
        {
            controlGuideAni.SetBool("SHOW", true);
        }

        else if (info.IsName("UI_Idle"))
        {
            controlGuideAni.SetBool("SHOW", false);
        }
    }
}
