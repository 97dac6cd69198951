/*
 * Moves the object forever along a smooth Catmull-Rom path in 2D sidescroller mode through the
 * local positions of wayPoints. Each lap takes orbitTime and restarts from the first point.
 */
using UnityEngine;
using DG.Tweening;

public class OrbitTweener : MonoBehaviour {

    public float orbitTime;

    public GameObject[] wayPoints;
    public Vector3[] wayPointsV3;

	// Use this for initialization
	void Start () {
        for (int i = 0; i < wayPoints.Length; i++)
        {
            // wayPointsV3 must already hold at least as many entries as wayPoints, because it is
            // filled by index and never resized.
            wayPointsV3[i] = wayPoints[i].transform.localPosition;

            Debug.Log(string.Format("wayPointsV3: [{0}][{1}]", i, wayPointsV3[i]));
        }

        transform.DOLocalPath(wayPointsV3, orbitTime, PathType.CatmullRom, PathMode.Sidescroller2D, 10, Color.red).SetLoops(-1, LoopType.Restart);
    }
}
