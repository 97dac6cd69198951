/*
 * Sets a localized loading message on a Text, or replaces the text by clearing it, pausing 0.1 s
 * and typing missionString over 0.5 s.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class UI_SpaceHUD_MissionLoad : MonoBehaviour
{
    public Text txtObject;
    public string missionString;

    Sequence textSeq;

    [ContextMenu("TEST")]
    void loadText()
    {
        txtObject.text = LocalizationManager.Instance.GetLocalizationString("UISpaceHUD_MissionInfo_Load");
    }

    void missionText()
    {

        textSeq = DOTween.Sequence();

        textSeq.Append(txtObject.DOText(string.Empty, 0.1f));
        textSeq.AppendInterval(0.1f);
        textSeq.Append(txtObject.DOText(missionString, 0.5f));
    }

}
