/*
 * Plays a cutscene clip through the media player, fading the screen in at the start and out just
 * before the clip ends. PlayMovie stores the callback and starts a coroutine that loads the clip,
 * waits for the player to be ready and counts down the clip's duration. It then fades out and
 * calls End, which runs the callback and destroys this object.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;

[RequireComponent(typeof(RawImage))]
[RequireComponent(typeof(AudioSource))]
public class UICutscenePlayerController : MonoBehaviour
{
	private AudioSource audioSource;
	public MediaPlayerCtrl mediaPlayerCtrl;
	[SerializeField]
	private MeshRenderer _fmvQuadMeshRenderer;

	private Action onCtrlEnd;

	#region MonoBehaviour

	private void Awake()
	{
		audioSource = GetComponent<AudioSource>();
		// Player events are only logged; playback polls the player state instead of relying on
		// these callbacks.
		mediaPlayerCtrl.OnEnd = () => OnEasyMovieTextureEnd();
		mediaPlayerCtrl.OnReady = () => OnEasyMovieTextureReady();
		mediaPlayerCtrl.OnVideoError = (err, err2) => OnEasyMovieTextureVideoError(err, err2);
		mediaPlayerCtrl.OnVideoFirstFrameReady = () => OnEasyMovieTextureVideoFirstFrameReady();
	}

	#endregion

	#region Public

	public void PlayMovie(GameObject movieObj, Color transInColor, float transInTime, Color transOutColor, float transOutTime, float transOutPoint, Action callback)
	{
		onCtrlEnd = callback;
		TSRootBehaviour<UIRootController>.Instance.FadeToColor(transInColor, false, transInTime, null, true);

		StartCoroutine(PlayMovieCoroutine(movieObj, transOutColor, transOutTime, transOutPoint));
	}

	#endregion

	#region Internal

	private IEnumerator PlayMovieCoroutine(GameObject movieObj, Color transOutColor, float transOutTime, float transOutPoint)
	{
		// Raised for playback; End sets it back to 30.
		Application.targetFrameRate = 300;
		yield return StartCoroutine(_PlayWithEasyMovieTexture(movieObj.name, transOutColor, transOutTime, transOutPoint));
	}

	private IEnumerator _PlayWithEasyMovieTexture(string playingMovieName, Color transOutColor, float transOutTime, float transOutPoint)
	{
		// The clip file is the object's name plus .mp4, e.g. an object named Intro loads
		// Intro.mp4.
		var movieName = playingMovieName + ".mp4";
		Debug.Log("PlayMovieCoroutine Play: " + movieName);
		mediaPlayerCtrl.Load(movieName);
		Debug.Log("PlayMovieCoroutine Load");

		// If the player never reports READY within about 10 seconds, playback continues with
		// whatever duration the player reports.
		float maxPlayTime = 10.0f;
		while (maxPlayTime > 0)
		{
			Debug.Log("PlayMovieCoroutine Playing State: " + mediaPlayerCtrl.GetCurrentState().ToString());
			if (mediaPlayerCtrl.GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.READY)
				break;
			maxPlayTime -= Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}

		// Divided by 1000 to count down in seconds, e.g. 12000 gives 12.
		var playingTime = mediaPlayerCtrl.GetDuration() / 1000f;
		Debug.Log("PlayMovieCoroutine Play: " + playingTime);

		maxPlayTime = 30.0f;
		while (maxPlayTime > 0)
		{
			Debug.Log("PlayMovieCoroutine Playing State: " + mediaPlayerCtrl.GetCurrentState().ToString());
			maxPlayTime -= Time.deltaTime;
			playingTime -= Time.deltaTime;

			// The fade starts once the remaining time reaches the fade length, so a 12 s clip with
			// a 1 s fade starts fading about 11 s in. Clips longer than the 30 s cap end without a
			// fade.
			if (playingTime <= transOutTime)
			{
				TransitionOutStart(transOutColor, transOutTime);
				yield return new WaitForSeconds(transOutTime);
				break;
			}

			yield return new WaitForEndOfFrame();
		}
		End();
	}

	private void TransitionOutStart(Color transOutColor, float transOutTime)
	{
		TSRootBehaviour<UIRootController>.Instance.FadeToColor(transOutColor, true, transOutTime, null, true);
	}

	private void End()
	{
		Application.targetFrameRate = 30;
		if (onCtrlEnd != null)
			onCtrlEnd();
		// Destroys this controller's object, so each instance plays only one movie.
		Destroy(gameObject);
	}

	private void OnEasyMovieTextureReady()
	{
		Debug.Log("OnEasyMovieTextureReady");
	}
	private void OnEasyMovieTextureEnd()
	{
		Debug.Log("OnEasyMovieTextureEnd");
	}
	private void OnEasyMovieTextureVideoError(MediaPlayerCtrl.MEDIAPLAYER_ERROR errorCode, MediaPlayerCtrl.MEDIAPLAYER_ERROR errorCodeExtra)
	{
		Debug.Log("OnEasyMovieTextureVideoError");
	}
	private void OnEasyMovieTextureVideoFirstFrameReady()
	{
		Debug.Log("OnEasyMovieTextureVideoFirstFrameReady");
	}

	#endregion
}
