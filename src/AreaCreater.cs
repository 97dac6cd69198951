/*
 * Holds two Transform references, minPoint and maxPoint, with no behaviour of its own.
 */
using UnityEngine;

public class AreaCreater : MonoBehaviour {

    public Transform minPoint;
    public Transform maxPoint;
}
