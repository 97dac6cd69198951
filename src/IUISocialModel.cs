/*
 * Declares the contract for a social screen's model: the selected tab and user scope, the local
 * user, and loads of achievements, leaderboards and profiles that deliver their results through
 * callbacks.
 */
using System;
using UnityEngine.SocialPlatforms;
using Range = UnityEngine.SocialPlatforms.Range;

public interface IUISocialModel
{
    EnumUISocialTab tab { get; set; }
    UserScope userScope { get; set; }
    ILocalUser localUser { get; }

    void LoadAchievementDesc(Action<IAchievementDescription[]> callback);
    void LoadAchievements(Action<IAchievement[]> callback);
    ILeaderboard LoadLeaderboard(string leaderboardId, Range range, UserScope userScope, Action<bool> callback);
    void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback);
}
