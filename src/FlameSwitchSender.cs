/*
 * Calls flameOn on this object and its children, with no error if none defines it.
 */
using UnityEngine;

public class FlameSwitchSender : MonoBehaviour {


    [ContextMenu("TEST")]
    public void sendFlameMessageOn()
    {
        BroadcastMessage("flameOn", SendMessageOptions.DontRequireReceiver);
    }
}
