using UnityEngine;

/// <summary>
/// 太空中的星星
/// </summary>
public class StarBase : MonoBehaviour
{
    public StarBaseData starBaseData;
    public StarGoogleData starGoogleData;

    /// <summary>
    /// 鏡頭對焦這顆星星的位置
    /// </summary>
    public Vector3 GetPosForFocusStar()
    {
        // TODO(issue 9): the focus point of the star's art (its offset from the star's position, if any)
        return transform.position;
    }
}
