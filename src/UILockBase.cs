using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 太空中鎖定星星的框
/// </summary>
public class UILockBase : MonoBehaviour
{
    public Image image;
}
