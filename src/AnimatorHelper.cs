/*
 * Forwards play or stop calls by index to the matching entry in aniListeners.
 */
using UnityEngine;

public class AnimatorHelper : MonoBehaviour {

    public AnimatorListener[] aniListeners;

    void callListenerPlay(int i)
    {
        aniListeners[i].AniPlay();
    }

    void callListenerStop(int i)
    {
        aniListeners[i].AniStop();
    }

}
