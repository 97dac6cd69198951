/*
 * Two public methods show or hide the assigned UpDialogue object, holding nothing else.
 */
using UnityEngine;


public class SpaceTerminalMSGUP : MonoBehaviour {

    public GameObject UpDialogue;

    public void turnMSGUpOn()
    {
        UpDialogue.SetActive(true);
    }

    public void turnMSGUpOff()
    {
        UpDialogue.SetActive(false);
    }
}
