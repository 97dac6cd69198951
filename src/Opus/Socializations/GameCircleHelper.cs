/*
 * Wraps Unity's Social API behind ISocialHelper. Initialize authenticates the local user when
 * needed, and the show and report methods call Social directly. Reporting goes ahead only for an
 * authenticated user; otherwise it logs the ID and returns false.
 */
#define DEF_DISABLE_DEBUGLOG

using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Opus.Socializations
{
	public class GameCircleHelper : ISocialHelper
	{
		#region ---Property

		/// <summary>
		/// Reads Social.localUser on every access rather than caching it, so it always reflects the
		/// current authentication state.
		/// </summary>
		public bool IsUserAuthenticated
		{
			get
			{
				return Social.localUser.authenticated;
			}
		}
		
		public ILocalUser localUser
		{
			get
			{
				return Social.localUser;
			}
		}
		
		#endregion
		

		public GameCircleHelper()
		{

		}
		
		public void Initialize(object payload)
		{
			// Passes no callback, so the outcome of authentication is not observed here.
			Init(null);
		}
		
		/// <summary>
		/// Authenticates only when the user is not yet authenticated; otherwise it reports true at
		/// once, skipping a null callback.
		/// </summary>
		private void Init(System.Action<bool> callback)
		{
			if (false == IsUserAuthenticated)
			{
				Social.localUser.Authenticate(callback);
			}
			else if(callback != null)
			{
				callback(true);
			}
		}

		public void ShowLeaderboard()
		{
			Social.ShowLeaderboardUI();
		}

		public void ShowAchievement()
		{
			Social.ShowAchievementsUI();
		}

		public bool ReportAchievementProgress(string achievementID, float progressCompleted, System.Action<bool> callback)
		{
			if (IsUserAuthenticated)
			{
				bool success = false;

				// The lambda writes success, so the value returned is true only if Social runs the
				// callback before ReportProgress returns.
				Social.ReportProgress(achievementID, progressCompleted, (result) => { success = result; if(callback != null) { callback(result); } });

				return success;
			}
			else
			{
				Debug.Log("ReportAchievementProgress Fail achievementID: " + achievementID);
			}
			return false;
		}
		
		public bool ReportScore(string boardID, int score)
		{
			if (IsUserAuthenticated)
			{
				bool success = false;

				// As with achievements, success and the logged value stay false unless the
				// callback has already run.
				Social.ReportScore(score, boardID, (result) => { success = result; });

				Debug.Log(string.Format("ReportScore boardID[{0}] Success[{1}] ", boardID, success));
				
				return success;
			}
			else
			{
				Debug.Log("ReportScore Fail boardID: " + boardID);
			}
			return false;
		}

		public void LoadAchievements(System.Action<IAchievement[]> callback)
		{
            
        }

		public void LoadScores(string leadboardId, System.Action<IScore[]> callback) 
		{
            
		}

		public void LoadAchievementsDesc(System.Action<IAchievementDescription[]> callback) 
		{
            
		}

		public void LoadUsers(string[] userIDs, System.Action<IUserProfile[]> callback) 
		{
            
        }

		public void LoadFriends(System.Action<bool, IUserProfile[]> callback) 
		{
            
		}

		public ILeaderboard LoadLeaderboard(string leaderboardId, Range range, System.Action<bool> callback, UserScope userScope = UserScope.Global, TimeScope timeScope = TimeScope.AllTime) 
		{
			return null;
		}
	}
}
