/*
 * Defines the per-platform GameCenter back ends that GameCenterManager can use. The abstract base
 * supplies do-nothing defaults, with Active reporting false; the Dummy variant logs and reports
 * success for the Unity platform, the AppleStore variant forwards activation, UI, score reporting
 * and score loading to UnityEngine.Social on iOS, and the GooglePlay variant only sets its
 * platform, so it keeps every default.
 */
using System;
using Beebyte.Obfuscator;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace PELTARO
{
    [System.Serializable]
    [Skip]
    public abstract class GameCenterSDKInfo : BaseSDKInfo<GameCenterSDKEnum>
    {
        /// <summary>
        /// active defaults to true here, but each subclass shown passes false.
        /// </summary>
        public GameCenterSDKInfo(GameCenterSDKEnum sdkenum, bool active = true)
            : base(sdkenum, active)
        {
        }

        public virtual void Init() { }

        /// <summary>
        /// The callback is invoked at once, synchronously, with false; a null callback throws
        /// NullReferenceException.
        /// </summary>
        public virtual void Active(Action<bool> callback) { callback(false); }

        public virtual void ShowLeaderBoardUI() { }

        public virtual void ShowAchievementsUI() { }

        /// <summary>
        /// The default ReportScore and LoadScores bodies leave the callback uncalled, which applies
        /// to the Dummy and GooglePlay variants since neither overrides them.
        /// </summary>
        public virtual void ReportScore(long score, string leaderboardID, Action<bool> callback) { }

        public virtual void LoadScores(string leaderboardID, Action<IScore[]> callback) { }
    }

    public class DummyGameCenterSDKInfo : GameCenterSDKInfo
    {
        public DummyGameCenterSDKInfo()
            : base(GameCenterSDKEnum.DummyGameCenterSDKInfo, false)
        {
            // AvailablePlatform is stored as an int, so the enum value is cast.
            this.AvailablePlatform = (int)PlatformEnum.Unity;
            this.AvailableType = SDKTypeEnum.Release;
        }

        public override void Init()
        {
            GameCenterManager.Log("[Dummy]GameCenter Init");
        }

        public override void Active(Action<bool> callback)
        {
            GameCenterManager.Log("[Dummy]GameCenter active success");
            callback(true);
        }

        public override void ShowAchievementsUI()
        {
            GameCenterManager.Log("[Dummy]GameCenter show achievementUI");
        }

        public override void ShowLeaderBoardUI()
        {
            GameCenterManager.Log("[Dummy]GameCenter show LeaderboardUI");
        }
    }

    public class AppleStoreGameCenterSDKInfo : GameCenterSDKInfo
    {
        public AppleStoreGameCenterSDKInfo()
            : base(GameCenterSDKEnum.AppleStoreGameCenterSDKInfo, false)
        {
            this.AvailablePlatform = (int)PlatformEnum.iOS;
            this.AvailableType = SDKTypeEnum.Release;
        }

        public override void Init()
        {
            GameCenterManager.Log("[AppStore]GameCenter Init");
        }

        public override void Active(Action<bool> callback)
        {
            GameCenterManager.Log("[AppStore]GameCenter active");
            // The authentication result arrives later through callback, as Unity's Social API
            // reports success as a bool.
            UnityEngine.Social.localUser.Authenticate(callback);
        }

        public override void ShowAchievementsUI()
        {
            GameCenterManager.Log("[AppStore]GameCenter show achievementUI");
            UnityEngine.Social.ShowAchievementsUI();
        }
        public override void ShowLeaderBoardUI()
        {
            GameCenterManager.Log("[AppStore]GameCenter show leaderboardUI");
            UnityEngine.Social.ShowLeaderboardUI();
        }


        public override void ReportScore(long score, string leaderboardID, Action<bool> callback)
        {
            GameCenterManager.Log("[AppStore]GameCenter report score:" + score + " board:" + leaderboardID);
            // The score and board id go straight to Social.ReportScore, which reports success to
            // callback.
            UnityEngine.Social.ReportScore(score, leaderboardID, callback);
        }

        public override void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            GameCenterManager.Log("[AppStore]GameCenter load score. board:" + leaderboardID);
            // Unity delivers the board's scores as an IScore array to callback once loading
            // finishes.
            UnityEngine.Social.LoadScores(leaderboardID, callback);
        }
    }

    public class GooglePlayGameCenterSDKInfo : GameCenterSDKInfo
    {
        public GooglePlayGameCenterSDKInfo() :
            base(GameCenterSDKEnum.GooglePlayGameCenterSDKInfo, false)
        {
            this.AvailablePlatform = (int)PlatformEnum.Android;
            this.AvailableType = SDKTypeEnum.Release;
        }
    }
}
