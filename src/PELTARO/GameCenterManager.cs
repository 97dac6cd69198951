/*
 * Routes leaderboard, achievement and score calls to one chosen game-center SDK entry. Init
 * selects that entry, either the first active one from the current SDK list or one named
 * explicitly, and calls its own Init. Active then authenticates through the entry and records the
 * outcome. The later interface methods forward to the selected entry, so Init must run before any
 * of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace PELTARO
{
    [MacroDependency(LOG_MACRO)]
    [System.Serializable]
    public class GameCenterManager : BaseManager<GameCenterManager, GameCenterSDKInfo, GameCenterSDKEnum>
    {
        #region DEBUG
        private const string LOG_MACRO = "LOG_CISGAMECENTER";
        #endregion

        #region Param
        ISocialPlatform m_socialPlatform;
        /// <summary>
        /// This is set only by the callback in Active, and GetAchievements checks it.
        /// </summary>
        bool m_authSuccess;

        /// <summary>
        /// These are static, so every instance shares the selected entry, while m_inited is tracked
        /// per instance.
        /// </summary>
        static GameCenterSDKEnum m_sdktype;
        static GameCenterSDKInfo m_targetSDKInfo;
        bool m_inited = false;
        #endregion

        #region Init
        public void Init(Hashtable args, Action<GameCenterSDKInfo, ResultEnum, Hashtable> callback)
        {
            // After one successful Init, further calls to either overload are ignored. The first
            // selected SDK stays in use.
            if (m_inited) return;

            base.Init(args, callback);

            List<GameCenterSDKInfo> infos = GetCurrentSDKInfos();
            // Returning here, or finding no active entry, leaves m_inited false, so a later Init
            // call can try again.
            if (infos == null)
            {
                Log("No sdk available");
                return;
            }
            foreach (var item in infos)
            {
                // Only the first active entry in list order is used.
                if (item.IsActive)
                {
                    m_targetSDKInfo = item;
                    m_sdktype = item.SdkEnum;
                    Log("Init GameCenterManager with SDKY: " + m_sdktype);
                    m_targetSDKInfo.Init();
                    m_inited = true;
                    return;
                }
            }
        }
        /// <summary>
        /// Init with SDKType
        /// </summary>
        /// <param name="sdktype"></param>
        /// <param name="args">null</param>
        /// <param name="callback">null</param>
        public void Init(GameCenterSDKEnum sdktype, Hashtable args, Action<GameCenterSDKInfo, ResultEnum, Hashtable> callback)
        {
            if (m_inited) return;

            base.Init(args, callback);
            Log("Init GameCenterManager with SDKY: " + sdktype);
            m_sdktype = sdktype;
            m_targetSDKInfo = GetSDKInfo(sdktype);
            m_targetSDKInfo.Init();
            m_inited = true;
        }
        #endregion



        #region Interface

        public void Active(Action<bool> authcallback)
        {
            // The callback is wrapped so the auth result is stored before the caller's callback
            // runs.
            m_targetSDKInfo.Active((bool success) => { m_authSuccess = success; authcallback(success); });
        }

        public void GetAchievements(Action<IAchievement[]> callback)
        {
            // Before a successful Active, the callback receives null at once rather than waiting.
            if (!m_authSuccess)
            {
                callback(null);
                return;
            }
            // This goes to Unity's static Social API directly rather than through the selected SDK
            // entry.
            Social.LoadAchievements(callback);
        }

        /// <summary>
        /// Show LeaderBoard UI
        /// </summary>
        public void ShowLeaderBoard()
        {            
            // Like the methods below it, this dereferences m_targetSDKInfo, which stays null until
            // an Init call has picked an entry.
            m_targetSDKInfo.ShowLeaderBoardUI();
        }

        /// <summary>
        /// Show Achievements UI
        /// </summary>
        public void ShowArchievementsUI()
        {            
            m_targetSDKInfo.ShowAchievementsUI();
        }

        public void ReportScore(Int64 score, string leaderboardID, Action<bool> callback)
        {            
            m_targetSDKInfo.ReportScore(score, leaderboardID, callback);
        }

        public void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {            
            m_targetSDKInfo.LoadScores(leaderboardID, callback);
        }

        #endregion

        #region Debug
        public static void Log(object info)
        {
        }
        #endregion
    }

   
}
