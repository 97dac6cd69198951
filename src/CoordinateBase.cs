/*
 * Marks one coordinate area by two child points, its min and max corners.
 */
using UnityEngine;

/// <summary>
/// 座標區域的範圍
/// </summary>
public class CoordinateBase : MonoBehaviour
{
    public Transform minPoint;
    public Transform maxPoint;
}
