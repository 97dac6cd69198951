/*
 * Plays a sound and a vertical punch on targetCam, either on demand from the context menu or
 * repeatedly while isLoop is set. The loop timer only counts while no shake tween is alive.
 * OnComplete clears tweener, so the next interval starts only after a shake ends.
 */
using UnityEngine;
using DG.Tweening;
using SolvoVik.Utilities.Attributes;

public class GlobalCameraShaker : MonoBehaviour {
    public Transform targetCam;
    public float duration;
	public float minStrength;
	public float maxStrength;
	public AudioClip shakesfx;

	[Header("Loop")]
	public bool isLoop;
	public float interval = 5f;
	[ReadOnly]
	public float intervalTimer;
	
	[Range (0f, 180f)]
	public float randomness = 90.0f;

    Tweener tweener;

	void Awake() {
		intervalTimer = interval;
	}

    void FixedUpdate() {
        if (isLoop && tweener == null) {
            intervalTimer -= Time.fixedDeltaTime;
            if (intervalTimer <= 0) {
                intervalTimer = interval;
                CameraShake();
            }
        }
    }

	[ContextMenu("CameraShake")]
	void CameraShake() {
		GetComponent<AudioSource>().PlayOneShot(shakesfx);

		if (tweener != null) {
			tweener.Kill(false);
		}
		
        float t_strength = Random.Range(minStrength, maxStrength);
        
        tweener = targetCam.DOPunchPosition(new Vector3(0, t_strength, 0), duration, 10, 1.0f, false).SetAutoKill(true).OnComplete(() => {
            tweener = null;
        });
	}

	/// <summary>
	/// Only sets the loop flag. With the default false it stops further loop shakes and starts
	/// none.
	/// </summary>
	public void StartCameraShake(bool setLoop = false) {
		isLoop = setLoop;
	}

    public void PauseCameraShake() {
		isLoop = false;
	}

	public bool CheckCameraShake() {
		return isLoop;
	}
}
