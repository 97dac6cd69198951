using SolvoVik.Utilities;
using UnityEngine;

/// <summary>
/// 太空的區塊
/// </summary>
public class SpaceTileBase : TSBaseBehaviour
{
    /// <summary>
    /// 取得星星目前的世界座標
    /// </summary>
    public Vector3 GetStarBaseDataNowWorldPos(StarBaseData starBaseData)
    {
        // TODO(issue 9): where the tile shows the star now (tiles move as the camera wraps around)
        return starBaseData.worldPos;
    }
}
