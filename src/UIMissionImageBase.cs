/*
 * Fills a mission image panel: Init copies a section string, two coordinate strings and a sprite
 * into whichever UI fields are assigned, skipping any left null so a panel can show only part of
 * this.
 */
using UnityEngine;

/// <summary>処理</summary>
public class UIMissionImageBase : MonoBehaviour
{
    #region 処理

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init(string sectionStr, string coordiX, string coordiY, Sprite sprite)
    {
        if (null != section)
        {
            section.text = sectionStr;
        }
        if (null != coordinateX)
        {
            coordinateX.text = coordiX;
        }
        if (null != coordinateY)
        {
            coordinateY.text = coordiY;
        }
        if (null != image)
        {
            image.sprite = sprite;
        }
    }
    #endregion

    #region 変数
    public UnityEngine.UI.Image image;

    //地図情報
    public UnityEngine.UI.Text section;

    //X位置
    public UnityEngine.UI.Text coordinateX;

    //Y位置
    public UnityEngine.UI.Text coordinateY;

    #endregion
}
