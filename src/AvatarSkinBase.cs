/*
 * Keeps one art object per skin for a single body part. Changing skin walks the whole list and
 * leaves active only the entries whose type matches, so a skin with no entry hides every piece of
 * art.
 */
using System;
using System.Collections.Generic;
using SolvoVik.Utilities.Templates;
using UnityEngine;

[Serializable]
public class AvatarSkinArt : EnumObjectTemplate<EnumAvatarSkin, GameObject> {}

/// <summary>
/// 角色的造型: 這個部位每個造型的圖
/// </summary>
public class AvatarSkinBase : MonoBehaviour
{
    public List<AvatarSkinArt> skinArts = new List<AvatarSkinArt>();

    /// <summary>
    /// 換造型: 只顯示該造型的圖
    /// </summary>
    public void ChangeSkin(EnumAvatarSkin skin)
    {
        for (int ix = 0; ix < skinArts.Count; ++ix)
        {
            skinArts[ix].item.SetActive(skinArts[ix].type == skin);
        }
    }
}
