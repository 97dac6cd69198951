using System;
using SolvoVik.Utilities;

/// <summary>
/// 資料庫回憶的幻燈片過場
/// </summary>
public class CinemaCutsceneController : Singleton<CinemaCutsceneController>
{
    /// <summary>
    /// 播放回憶的幻燈片
    /// </summary>
    public void PlaySlideCutscene(string colleId, Action endCallback, Action closeCallback)
    {
        // TODO(issue 8): the slides of the memory colleId, then closeCallback and endCallback
    }
}
