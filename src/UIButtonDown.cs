/*
 * Plays the DOWN trigger on an Animator whenever the pointer presses this object, using this
 * object's own Animator if none is assigned.
 */
using UnityEngine;
using SolvoVik.Utilities;

public class UIButtonDown : MonoBehaviour
{
    public Animator buttonAni;

    void Awake()
    {
        if( null == buttonAni )
        {
            buttonAni = GetComponent<Animator>();
        }

        EventTriggerListener.Get( gameObject ).onDown = OnBtnDown;
    }

    void OnBtnDown( GameObject obj )
    {
		buttonAni.SetTrigger( "DOWN" );
	}
}
