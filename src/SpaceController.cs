using System;
using SolvoVik.Utilities;
using UnityEngine;

/// <summary>
/// 太空Controller: 星星的區塊, 座標, 偵測器與鏡頭
/// </summary>
public class SpaceController : TSBaseBehaviour
{
    #region public
    //座標Controller
    public CoordinateController coordiateCtrl;
    //鏡頭是否可以移動
    [HideInInspector]
    public bool canMoveCamera = false;
    #endregion

    #region Star
    /// <summary>
    /// 取得星星的配置資料
    /// </summary>
    public StarBaseData GetStarBaseData(string starId)
    {
        // TODO(issue 9): the placed star of starId
        return null;
    }

    /// <summary>
    /// 取得星星所在的區塊
    /// </summary>
    public SpaceTileBase GetSpaceTileBase(StarBaseData starBaseData)
    {
        // TODO(issue 9): the tile that holds the star
        return null;
    }

    /// <summary>
    /// 更新全部區塊
    /// </summary>
    public void UpdateAllTiles()
    {
        // TODO(issue 9): update every tile's stars (the filter shows or hides them)
    }
    #endregion

    #region Coordinate
    /// <summary>
    /// 取得任務提示用的座標區域
    /// </summary>
    public CoordinateInfo GetCoordinateInfoForMissionHint(Vector3 worldPos)
    {
        // TODO(issue 9): the coordinate area that holds worldPos
        return null;
    }

    /// <summary>
    /// 強制更新座標HUD
    /// </summary>
    public void ForceUpdateCoordinateHUD()
    {
        // TODO(issue 9): show the camera's coordinate area on the HUD
    }

    /// <summary>
    /// 重置提示區塊
    /// </summary>
    public void ResetHintSection(bool isShow)
    {
        // TODO(issue 9): show the hint's section lines
    }
    #endregion

    #region Camera
    /// <summary>
    /// 鏡頭移動到位置
    /// </summary>
    public void MoveToPosition(Vector3 position, Action callback)
    {
        // TODO(issue 9): move the space camera to position, then callback
    }
    #endregion

    #region Detector
    /// <summary>
    /// 開關偵測器
    /// </summary>
    public void EnableDetector(bool isEnable)
    {
        // TODO(issue 9): the star detector
    }

    /// <summary>
    /// 依進度重置偵測器的開關
    /// </summary>
    public void ResetDetectorEnable()
    {
        // TODO(issue 9): enable the detector as the progress allows
    }

    /// <summary>
    /// 重置偵測器
    /// </summary>
    public void ResetDetector()
    {
        // TODO(issue 9): reset the detector's target
    }
    #endregion
}
