/*
 * Holds the text and dot object of one description row, filled by CreateItemContent.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShopItemTextBase : MonoBehaviour
{
    public Text showText = null;
    public GameObject dotObj = null;
}
