/*
 * A star placed in space. Init stores its layout and sheet data and renames the GameObject to the
 * star's id, ShowFilter toggles its filter marker, and the camera focus point is its world
 * position.
 */
using UnityEngine;

/// <summary>
/// 太空中的星星
/// </summary>
public class StarBase : MonoBehaviour
{
    public StarBaseData starBaseData;
    public StarGoogleData starGoogleData;
    //濾鏡開啟時顯示的星星類型標示
    public GameObject filterObj;

    /// <summary>
    /// 放到太空中
    /// </summary>
    public void Init(StarBaseData setStarBaseData, StarGoogleData setStarGoogleData)
    {
        starBaseData = setStarBaseData;
        starGoogleData = setStarGoogleData;
        name = starGoogleData.starId;
    }

    /// <summary>
    /// 濾鏡(雷達)開啟時標示星星
    /// </summary>
    public void ShowFilter(bool isFilter)
    {
        filterObj.SetActive(isFilter);
    }

    /// <summary>
    /// 鏡頭對焦這顆星星的位置
    /// </summary>
    public Vector3 GetPosForFocusStar()
    {
        return transform.position;
    }
}
