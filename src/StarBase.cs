using UnityEngine;

/// <summary>
/// 太空中的星星
/// </summary>
public class StarBase : MonoBehaviour
{
    public StarBaseData starBaseData;
    public StarGoogleData starGoogleData;
}
