/*
 * A tile of space that holds star data. When shown, it takes pooled star objects for any stars
 * that have none, and when hidden it returns them. Star positions are stored in space coordinates
 * and are placed under the tile by subtracting the tile's corner.
 */
using System.Collections.Generic;
using SolvoVik.Utilities;
using UnityEngine;

/// <summary>
/// 太空的區塊
/// </summary>
public class SpaceTileBase : TSBaseBehaviour
{
    //區塊左下角在太空中的位置
    [HideInInspector]
    public Vector3 tilePos;
    [HideInInspector]
    public float tileSize;
    //區塊中的星星
    [HideInInspector]
    public List<StarBaseData> starBaseDatas = new List<StarBaseData>();

    /// <summary>
    /// 取得星星目前的世界座標
    /// </summary>
    public Vector3 GetStarBaseDataNowWorldPos(StarBaseData starBaseData)
    {
        // Adds the star's offset inside the tile to the tile's current position: a star at
        // (12,5,0) in a tile cornered at (10,0,0), with the tile placed at (100,0,0), gives
        // (102,5,0).
        return cacheTrans.position + (starBaseData.worldPos - tilePos);
    }

    /// <summary>
    /// 鏡頭附近的區塊放出星星, 遠離的收回
    /// </summary>
    public void UpdateStars(bool isShow, bool isFilter)
    {
        var starPool = TSRootBehaviour<GameDataController>.Instance.starPool;
        for (int i = 0; i < starBaseDatas.Count; i++)
        {
            var starBaseData = starBaseDatas[i];
            if (isShow && null == starBaseData.starBase)
            {
                var starBase = starPool.GetPoolObject<StarBase>();
                starBase.transform.SetParent(cacheTrans, false);
                starBase.transform.localPosition = starBaseData.worldPos - tilePos;
                // The star's sheet row is looked up by its starKey.
                starBase.Init(starBaseData, Singleton<GoogleDataLinker>.Instance.starGoogleDataView.datas[starBaseData.starKey]);
                starBaseData.starBase = starBase;
            }
            else if (!isShow && null != starBaseData.starBase)
            {
                starPool.ReturnPoolObject(starBaseData.starBase.gameObject);
                starBaseData.starBase = null;
            }

            if (null != starBaseData.starBase)
            {
                starBaseData.starBase.ShowFilter(isFilter);
            }
        }
    }
}
