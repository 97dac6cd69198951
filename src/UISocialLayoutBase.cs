/*
 * Shows or hides one section of the social panel with its optional title, and sets that title from
 * a localization key.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISocialLayoutBase : MonoBehaviour
{
    public GameObject titleObj = null;
    public Text title = null;
    public GameObject grid = null;

    public void Show(bool isShow, bool showTitle)
    {
        gameObject.SetActive(isShow);
        titleObj.SetActive(showTitle);
    }

    public void SetTitle(string titleLocKey)
    {
        title.text = LocalizationManager.Instance.GetLocalizationString(titleLocKey);
    }
}
