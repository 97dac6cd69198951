// Replacement for Simple Waypoint System's PathManager: holds the waypoints; the game moves along them itself (DOLocalPath).
using UnityEngine;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        public Transform[] waypoints = new Transform[0];

        public virtual Vector3[] GetPathPoints(bool local = false)
        {
            var points = new Vector3[waypoints.Length];
            for (int i = 0; i < waypoints.Length; i++)
            {
                points[i] = local ? waypoints[i].localPosition : waypoints[i].position;
            }
            return points;
        }
    }
}
