/*
 * One star's sheet key and space position, plus its pooled object while it is shown.
 */
using UnityEngine;

/// <summary>
/// 星星的配置資料
/// </summary>
[System.Serializable]
public class StarBaseData
{
    public int starKey;
    public Vector3 worldPos;
    public StarBase starBase;
}
