/*
 * Two public methods show or hide the assigned DownDialogue object, keeping no other state.
 */
using UnityEngine;

public class SpaceTerminalMSGDown : MonoBehaviour {

    public GameObject DownDialogue;

	public void turnMSGDownOn()
    {
        DownDialogue.SetActive(true);
    }

    public void turnMSGDownOff()
    {
        DownDialogue.SetActive(false);
    }

}
