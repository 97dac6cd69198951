/*
 * Replays msgText as a typewriter effect, with a looping sound that plays while it runs.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SolvoVik.Utilities;

/// <summary>
/// DoTween Text example
/// </summary>

public class UILoaderText : MonoBehaviour
{
    public Text msgText;
    Tweener msgTween;

    [Range( 0.01f,1f )]
    public float secOfChar = 0.1f;
    [Range( 0.01f,1f )]
    public float secOfCharForRealTime = 0.01f;

    [ContextMenu( "DO IT" )]
    public Tweener ShowMsg()
    {
        // Captures the current text and then clears it, so the tween types it back in from empty.
        string tarSt = this.msgText.text;
        this.msgText.text = string.Empty;

		// Duration is length times secOfChar: 20 characters at 0.1 seconds each gives 2 seconds.
		// The loop sound starts with the tween and stops when it completes.
		return this.msgText.DOText( tarSt, tarSt.Length * this.secOfChar, true, ScrambleMode.None ).OnStart(() => {TSRootBehaviour<AudioController>.Instance.PlayAudioDefaultLoop(AudioDefault.AudioCallType.MainMenuLoading_RunText );}).OnComplete(()=>{TSRootBehaviour<AudioController>.Instance.StopSfxLoopAudio();});
    }
}
