// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): a local user; scores and achievements kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's Social facade by passing every call to one in-memory platform. ResetStandIn
    /// replaces that platform whenever PlayerLoop raises Resetting. The test hooks below exist only
    /// in this stub, not in Unity.
    /// </summary>
    public static class Social
    {
        private static LocalSocialPlatform platform = new LocalSocialPlatform();

        static Social()
        {
            PlayerLoop.Resetting += ResetStandIn;
        }

        // Stand-in hook: forgets the sign-in, scores and achievements (PlayerLoop.Reset calls it).
        public static void ResetStandIn()
        {
            platform = new LocalSocialPlatform();
            StandInLeaderboardsNeverAnswer = false;
            heldLeaderboardAnswers.Clear();
        }

        // Stand-in hook for tests: the platform's server does not answer a leaderboard's scores; it holds them.
        public static bool StandInLeaderboardsNeverAnswer;

        internal static readonly List<Action<bool>> heldLeaderboardAnswers = new List<Action<bool>>();

        // Stand-in hook for tests: the server at last answers the leaderboards it held.
        public static void StandInAnswerHeldLeaderboards()
        {
            List<Action<bool>> held = heldLeaderboardAnswers.ToList();
            heldLeaderboardAnswers.Clear();
            held.ForEach(answer => answer?.Invoke(true));
        }

        public static ISocialPlatform Active
        {
            get { return platform; }
        }

        public static ILocalUser localUser
        {
            get { return platform.localUser; }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            platform.ReportProgress(achievementID, progress, callback);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            platform.ReportScore(score, board, callback);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            platform.LoadAchievements(callback);
        }

        public static void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
        {
            platform.LoadAchievementDescriptions(callback);
        }

        public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            platform.LoadScores(leaderboardID, callback);
        }

        public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            platform.LoadUsers(userIDs, callback);
        }

        public static ILeaderboard CreateLeaderboard()
        {
            return platform.CreateLeaderboard();
        }

        public static void ShowAchievementsUI()
        {
            platform.ShowAchievementsUI();
        }

        public static void ShowLeaderboardUI()
        {
            platform.ShowLeaderboardUI();
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public enum UserState
    {
        Online = 0,
        OnlineAndAway = 1,
        OnlineAndBusy = 2,
        Offline = 3,
        Playing = 4
    }

    public enum UserScope
    {
        Global = 0,
        FriendsOnly = 1
    }

    public enum TimeScope
    {
        Today = 0,
        Week = 1,
        AllTime = 2
    }

    public struct Range
    {
        public int from;
        public int count;

        public Range(int fromValue, int valueCount)
        {
            from = fromValue;
            count = valueCount;
        }
    }

    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
        UserState state { get; }
        Texture2D image { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
        IUserProfile[] friends { get; }
    }

    public interface IAchievement
    {
        string id { get; set; }
        double percentCompleted { get; set; }
        bool completed { get; }
        DateTime lastReportedDate { get; }
    }

    public interface IAchievementDescription
    {
        string id { get; set; }
        string title { get; }
        Texture2D image { get; }
        string achievedDescription { get; }
    }

    public interface IScore
    {
        string leaderboardID { get; set; }
        long value { get; set; }
        DateTime date { get; }
        string formattedValue { get; }
        string userID { get; }
        int rank { get; }
    }

    public interface ILeaderboard
    {
        string id { get; set; }
        UserScope userScope { get; set; }
        Range range { get; set; }
        TimeScope timeScope { get; set; }
        bool loading { get; }
        IScore localUserScore { get; }
        IScore[] scores { get; }
        void LoadScores(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void LoadAchievements(Action<IAchievement[]> callback);
        void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback);
        void LoadScores(string leaderboardID, Action<IScore[]> callback);
        void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback);
        ILeaderboard CreateLeaderboard();
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    internal sealed class LocalUser : ILocalUser
    {
        public string userName { get; } = Environment.UserName;
        public string id { get { return "local"; } }
        public UserState state { get { return UserState.Online; } }
        public Texture2D image { get { return null; } }
        public bool authenticated { get; private set; }
        public IUserProfile[] friends { get { return new IUserProfile[0]; } }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback?.Invoke(true);
        }
    }

    internal sealed class LocalAchievement : IAchievement
    {
        public string id { get; set; }
        public double percentCompleted { get; set; }
        public bool completed { get { return percentCompleted >= 100.0; } }
        public DateTime lastReportedDate { get; internal set; }
    }

    // No catalogue of descriptions is known: each achievement reported so far describes itself by its id.
    internal sealed class LocalAchievementDescription : IAchievementDescription
    {
        public string id { get; set; }
        public string title { get { return id; } }
        public Texture2D image { get { return null; } }
        public string achievedDescription { get { return id; } }
    }

    internal sealed class LocalScore : IScore
    {
        public string leaderboardID { get; set; }
        public long value { get; set; }
        public DateTime date { get; internal set; }
        public string formattedValue { get { return value.ToString(CultureInfo.InvariantCulture); } }
        public string userID { get; internal set; }
        public int rank { get; internal set; }
    }

    internal sealed class LocalLeaderboard : ILeaderboard
    {
        private readonly LocalSocialPlatform platform;

        internal LocalLeaderboard(LocalSocialPlatform platform)
        {
            this.platform = platform;
        }

        public string id { get; set; } = "";
        public UserScope userScope { get; set; } = UserScope.Global;
        public Range range { get; set; } = new Range(1, 10);
        public TimeScope timeScope { get; set; } = TimeScope.AllTime;
        /// <summary>
        /// Stays false even while an answer waits for a later tick or is held, whereas Unity's
        /// leaderboard reports loading until the scores arrive.
        /// </summary>
        public bool loading { get { return false; } }
        public IScore localUserScore { get; private set; }
        public IScore[] scores { get; private set; } = new IScore[0];

        public void LoadScores(Action<bool> callback)
        {
            LocalScore[] ranked = platform.Ranked(id);
            localUserScore = ranked.FirstOrDefault(s => s.userID == platform.localUser.id)
                ?? new LocalScore { leaderboardID = id, userID = platform.localUser.id, rank = -1 };
            // The friends list is always empty, so FriendsOnly keeps only the local user's own
            // score.
            IEnumerable<LocalScore> visible = userScope == UserScope.FriendsOnly
                ? ranked.Where(s => s.userID == platform.localUser.id)
                : ranked;
            scores = visible.Where(s => s.rank >= range.from && s.rank < range.from + range.count).ToArray<IScore>();
            // the platform's server answers in a later frame
            if (Social.StandInLeaderboardsNeverAnswer)
            {
                Social.heldLeaderboardAnswers.Add(callback);
                return;
            }
            Action answer = null;
            answer = () =>
            {
                PlayerLoop.Tick -= answer;
                callback?.Invoke(true);
            };
            // The callback runs from the next PlayerLoop.Tick and unsubscribes itself, so it fires
            // once. With StandInLeaderboardsNeverAnswer set, it waits for
            // StandInAnswerHeldLeaderboards instead, and scores are already filled either way.
            PlayerLoop.Tick += answer;
        }
    }

    internal sealed class LocalSocialPlatform : ISocialPlatform
    {
        private readonly LocalUser user = new LocalUser();
        private readonly Dictionary<string, LocalAchievement> achievements = new Dictionary<string, LocalAchievement>();
        private readonly Dictionary<string, Dictionary<string, LocalScore>> boards = new Dictionary<string, Dictionary<string, LocalScore>>();

        public ILocalUser localUser
        {
            get { return user; }
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (!user.authenticated)
            {
                callback?.Invoke(false);
                return;
            }
            if (!achievements.TryGetValue(achievementID, out LocalAchievement a))
            {
                a = new LocalAchievement { id = achievementID };
                achievements[achievementID] = a;
            }
            a.percentCompleted = Math.Max(a.percentCompleted, progress);
            a.lastReportedDate = DateTime.Now;
            callback?.Invoke(true);
        }

        // Keeps each user's best score per board.
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!user.authenticated)
            {
                callback?.Invoke(false);
                return;
            }
            if (!boards.TryGetValue(board, out Dictionary<string, LocalScore> entries))
            {
                entries = new Dictionary<string, LocalScore>();
                boards[board] = entries;
            }
            if (!entries.TryGetValue(user.id, out LocalScore best) || score > best.value)
            {
                entries[user.id] = new LocalScore { leaderboardID = board, value = score, userID = user.id, date = DateTime.Now };
            }
            callback?.Invoke(true);
        }

        public void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback?.Invoke(achievements.Values.ToArray<IAchievement>());
        }

        public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
        {
            callback?.Invoke(achievements.Keys.Select(k => new LocalAchievementDescription { id = k }).ToArray<IAchievementDescription>());
        }

        public void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            callback?.Invoke(Ranked(leaderboardID).ToArray<IScore>());
        }

        public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            // Only the local user's id yields a profile and any other id is dropped, so the array
            // can be shorter than userIDs, unlike a real platform that looks users up.
            callback?.Invoke(userIDs.Where(u => u == user.id).Select(u => (IUserProfile)user).ToArray());
        }

        public ILeaderboard CreateLeaderboard()
        {
            return new LocalLeaderboard(this);
        }

        /// <summary>
        /// No platform UI is shown as in Unity; the call only writes a log line.
        /// </summary>
        public void ShowAchievementsUI()
        {
            Debug.Log("Social: achievements UI (" + achievements.Count + " reported)");
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("Social: leaderboard UI (" + boards.Count + " boards)");
        }

        // Scores of a board, best first, ranked from 1.
        internal LocalScore[] Ranked(string board)
        {
            if (!boards.TryGetValue(board ?? "", out Dictionary<string, LocalScore> entries))
            {
                return new LocalScore[0];
            }
            LocalScore[] ranked = entries.Values.OrderByDescending(s => s.value).ThenBy(s => s.userID, StringComparer.Ordinal).ToArray();
            for (int i = 0; i < ranked.Length; i++)
            {
                ranked[i].rank = i + 1;
            }
            return ranked;
        }
    }
}
