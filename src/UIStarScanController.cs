/*
 * Shows the scanning text for scanDuration seconds, using an empty DOTween sequence as a timer,
 * then hides the panel and runs the callback.
 */
using System;
using DG.Tweening;
using SolvoVik.Utilities;
using UnityEngine.UI;

/// <summary>
/// 掃描星星的動畫
/// </summary>
public class UIStarScanController : TSBaseBehaviour
{
    public Text scanText;
    public float scanDuration = 2f;

    /// <summary>
    /// 播放掃描動畫
    /// </summary>
    public void PlayStarScanAnimation(StarBase starBase, StarGoogleData starData, Action callback)
    {
        cacheGameObj.SetActive(true);
        // Both the format string and the star name are localization keys.
        scanText.text = string.Format("UIStarScan_Scanning".ToLocalText(), starData.starName.ToLocalText());

        var seq = DOTween.Sequence();
        seq.AppendInterval(scanDuration);
        seq.OnComplete(() =>
        {
            cacheGameObj.SetActive(false);
            if (null != callback)
            {
                callback();
            }
        });
    }
}
