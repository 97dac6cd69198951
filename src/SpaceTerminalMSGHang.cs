/*
 * Two public methods show or hide the assigned HangDialogue object, keeping no other state.
 */
using UnityEngine;

public class SpaceTerminalMSGHang : MonoBehaviour {

    public GameObject HangDialogue;

    public void turnMSGHangOn()
    {
        HangDialogue.SetActive(true);
    }

    public void turnMSGHangOff()
    {
        HangDialogue.SetActive(false);
    }

}
