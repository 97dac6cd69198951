using System;
using SolvoVik.Utilities;

/// <summary>
/// 掃描星星的動畫
/// </summary>
public class UIStarScanController : TSBaseBehaviour
{
    /// <summary>
    /// 播放掃描動畫
    /// </summary>
    public void PlayStarScanAnimation(StarBase starBase, StarGoogleData starData, Action callback)
    {
        // TODO(issue 9): the scan animation of the star, then callback
    }
}
