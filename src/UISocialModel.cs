using UnityEngine;
using SolvoVik.Utilities;
using System;
using UnityEngine.SocialPlatforms;
using Range = UnityEngine.SocialPlatforms.Range;

public class UISocialModel : IUISocialModel
{
    IAchievementDescription[] cacheAchievement = null;

    public EnumUISocialTab tab { get; set; }
    public UserScope userScope { get; set; }
    public ILocalUser localUser
    {
        get
        {
            return SocialController.Instance.localUser;
        }
    }

    /// <summary>
    /// Loads the achievement desc.
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void LoadAchievementDesc(Action<IAchievementDescription[]> callback)
    {
        if (null == cacheAchievement)
        {
            SocialController.Instance.LoadAchievementsDesc(delegate (IAchievementDescription[] achi)
            {
                cacheAchievement = achi;
                callback(cacheAchievement);
            });
        }
        else
        {
            callback(cacheAchievement);
        }
    }

    /// <summary>
    /// Loads the achievements.
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void LoadAchievements(Action<IAchievement[]> callback)
    {
        SocialController.Instance.LoadAchievements(callback);
    }

    /// <summary>
    /// Loads the leaderboard.
    /// </summary>
    /// <returns>The leaderboard.</returns>
    /// <param name="leaderboardId">Leaderboard identifier.</param>
    /// <param name="range">Range.</param>
    /// <param name="callback">Callback.</param>
    public ILeaderboard LoadLeaderboard(string leaderboardId, Range range, UserScope userScope, Action<bool> callback)
    {
        return SocialController.Instance.LoadLeaderboard(leaderboardId, range, callback, userScope);
    }

    /// <summary>
    /// Loads the users.
    /// </summary>
    /// <param name="userIDs">User I ds.</param>
    /// <param name="callback">Callback.</param>
    public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
    {
        SocialController.Instance.LoadUsers(userIDs, callback);
    }
}
