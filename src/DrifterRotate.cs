/*
 * Spins the object endlessly around its local Z axis, one full turn per 360-second loop.
 */
using UnityEngine;
using DG.Tweening;

public class DrifterRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
        transform.DORotate(new Vector3(0f, 0f, 360f), 360f, RotateMode.LocalAxisAdd).SetLoops(-1);
    }
}
