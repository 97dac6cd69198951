using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Save;
using Range = UnityEngine.SocialPlatforms.Range;

/// <summary>
/// The game's social platform (Unity's Social API): signs the local user in, reports the props inspected as
/// achievements and the player's counts on the leaderboards, and reads them back for the social view.
/// </summary>
public class SocialController : Singleton<SocialController>
{
    public const string socialKey = "SOCIALINFO";

    public SocialInfo socialInfo;

    public ILocalUser localUser
    {
        get
        {
            return Social.localUser;
        }
    }

    void Awake()
    {
        try
        {
            socialInfo = Singleton<SaveHelper>.Instance.LoadFile<SocialInfo>(socialKey);
        }
        catch
        {
            Debug.LogWarning("LoadSocialInfo Fail");
        }

        if (null == socialInfo)
        {
            socialInfo = new SocialInfo();
        }

        localUser.Authenticate(OnAuthenticate);
    }

    private void OnAuthenticate(bool isSuccess)
    {
        if (!isSuccess)
        {
            Debug.LogWarning("Social Authenticate Fail");
            return;
        }

        // the platform gets back what this device reported before
        foreach (string storyId in socialInfo.inspectedProps)
        {
            Social.ReportProgress(storyId, 100.0, null);
        }
    }

    public void InitSocialInfo()
    {
        socialInfo = new SocialInfo();
        SaveSocialInfo();
    }

    private void SaveSocialInfo()
    {
        Singleton<SaveHelper>.Instance.SaveFile(socialInfo, socialKey);
    }

    /// <summary>
    /// A prop was inspected: its achievement is done.
    /// </summary>
    public void ReportPropInspect(string storyId)
    {
        if (string.IsNullOrEmpty(storyId))
        {
            return;
        }

        if (socialInfo.inspectedProps.Add(storyId))
        {
            SaveSocialInfo();
        }

        Social.ReportProgress(storyId, 100.0, isSuccess =>
        {
            if (!isSuccess)
            {
                Debug.LogWarning("ReportPropInspect Fail: " + storyId);
            }
        });
    }

    public void LoadAchievements(Action<IAchievement[]> callback)
    {
        Social.LoadAchievements(callback);
    }

    public void LoadAchievementsDesc(Action<IAchievementDescription[]> callback)
    {
        Social.LoadAchievementDescriptions(callback);
    }

    /// <summary>
    /// Reports the player's count for the board, then loads the board's scores.
    /// </summary>
    public ILeaderboard LoadLeaderboard(string leaderboardId, Range range, Action<bool> callback, UserScope userScope)
    {
        ReportScore(leaderboardId);

        ILeaderboard leaderboard = Social.CreateLeaderboard();
        leaderboard.id = leaderboardId;
        leaderboard.range = range;
        leaderboard.userScope = userScope;
        leaderboard.LoadScores(callback);
        return leaderboard;
    }

    private void ReportScore(string leaderboardId)
    {
        PlayerInfo playerInfo = Singleton<SaveInfoManager>.Instance.playerInfo;
        if (null == playerInfo || !localUser.authenticated)
        {
            return;
        }

        long score = 0;
        if (leaderboardId == EnumGameCenterLeaderBoardId.Leaderboard_TotalScan.ToString())
        {
            score = playerInfo.findStarCount;
        }
        else if (leaderboardId == EnumGameCenterLeaderBoardId.Leaderboard_Collection.ToString())
        {
            score = playerInfo.totalCollectionCount;
        }
        Social.ReportScore(score, leaderboardId, null);
    }

    public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
    {
        Social.LoadUsers(userIDs, callback);
    }

    /// <summary>
    /// The game's own social screen: the achievements first, the two leaderboards on their tabs.
    /// </summary>
    public void ShowAchievementUI()
    {
        Singleton<UISocialController>.Instance.Show(null);
    }

    public void ShowLeaderboardUI()
    {
        Singleton<UISocialController>.Instance.Show(null);
    }
}

public class SocialInfo
{
    public HashSet<string> inspectedProps = new HashSet<string>();
}
