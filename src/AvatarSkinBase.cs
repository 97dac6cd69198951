using UnityEngine;

/// <summary>
/// 角色的造型
/// </summary>
public class AvatarSkinBase : MonoBehaviour
{
    /// <summary>
    /// 換造型
    /// </summary>
    public void ChangeSkin(EnumAvatarSkin skin)
    {
        // TODO(issue 8): show this part's art for the skin
    }
}
