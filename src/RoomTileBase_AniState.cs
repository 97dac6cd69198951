/*
 * On Awake, caches its Animator and the BoxCollider of a descendant named "BlackLight", then fires
 * Animator triggers by enum name or by raw string.
 */
using UnityEngine;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Extensions;
using SolvoVik.Utilities.Attributes;

public class RoomTileBase_AniState : MonoBehaviour 
{
    [ReadOnly]
    public Animator animator;


    [ReadOnly]
    public BoxCollider roomCollider; 

    private void Awake()
    {
        this.animator = GetComponent<Animator>();

        var blackLightTrans = this.transform.FindGrandChild("BlackLight");

        // If no "BlackLight" transform is found, roomCollider stays null.
        if (null != blackLightTrans)
        {
            this.roomCollider = blackLightTrans.GetComponent<BoxCollider>();
        }
    }
    
    // 方便外部引用
    public void ShowRoomAnimation(EnumRoomAni ani)
    {
        if (this.animator == null)
            return;
        // The enum member's name is used as the trigger name, so each EnumRoomAni member needs a
        // trigger parameter with the same name. Both overloads do nothing when there is no
        // Animator.
        this.animator.SetTrigger(ani.ToString());
    }

    public void ShowRoomAnimation(string animation)
    {
        if (this.animator == null)
            return;
        this.animator.SetTrigger(animation);
    }
}
