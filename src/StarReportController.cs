using System;
using SolvoVik.Utilities;
using UnityEngine;

/// <summary>
/// 星球報告
/// </summary>
public class StarReportController : TSBaseBehaviour
{
    /// <summary>
    /// 太空中掃描後顯示報告
    /// </summary>
    public void ShowForSpace(StarGoogleData starData, string planetName, string systemName, bool canSetName, bool isFullGame, Action<string, string> closeCallback)
    {
        // TODO(issue 9): the report of the scanned star (naming it when canSetName), then closeCallback(planetName, systemName)
    }

    /// <summary>
    /// 房間中(資料庫)顯示報告
    /// </summary>
    public void ShowForRoom(StarGoogleData starData, string planetName, string systemName, bool shareBtn, Action<string, string> closeCallback)
    {
        // TODO(issue 9): the report of a collected star (with the share button when shareBtn), then closeCallback(planetName, systemName)
    }

    /// <summary>
    /// 開關收集的底部粒子
    /// </summary>
    public void EnableColleBaseParticles(bool isEnable)
    {
        // TODO(issue 9): the collection's base particles
    }

    /// <summary>
    /// 播放新收集的登錄
    /// </summary>
    public void PlayColleEntryNew(float duration, AnimationCurve curve)
    {
        // TODO(issue 9): zoom in on the new collection
    }

    /// <summary>
    /// 播放收集的回顧
    /// </summary>
    public void PlayColleEntryReview(float duration)
    {
        // TODO(issue 9): zoom in on the reviewed collection
    }
}
