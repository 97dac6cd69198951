/*
 * On-screen test panel for GameCenterManager. The top row offers four ways to initialise it, with
 * no SDK chosen or with the Dummy, AppStore or GooglePlay SDK; the lower columns call Active,
 * leaderboard and achievement functions and log each result. All buttons are drawn through
 * DrawButton.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using PELTARO;

public class PELTAROGameCenterManagerSample : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
    }

    void OnGUI()
    {
        GUILayout.BeginHorizontal();
        DrawButton("Init GameCenter AutoMatchSDK", () => { SingletonMonoBehaviourClass<GameCenterManager>.instance.Init(null, null); });
        DrawButton("Init Dummy GameCenter", () => { SingletonMonoBehaviourClass<GameCenterManager>.instance.Init(GameCenterSDKEnum.DummyGameCenterSDKInfo, null, null); });
        DrawButton("Init AppStore GameCenter", () => { SingletonMonoBehaviourClass<GameCenterManager>.instance.Init(GameCenterSDKEnum.AppleStoreGameCenterSDKInfo, null, null); });
		DrawButton("Init GooglePlay GameCenter", () => { SingletonMonoBehaviourClass<GameCenterManager>.instance.Init(GameCenterSDKEnum.GooglePlayGameCenterSDKInfo, null, null); });
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.BeginVertical();
        GUILayout.Label("Basis");
        DrawButton("Active", () => { SingletonMonoBehaviourClass<GameCenterManager>.instance.Active((bool success) => { Debug.Log("[GameCenterSample] active " + success); }); });
        GUILayout.EndVertical();

        GUILayout.BeginVertical();
        GUILayout.Label("LeaderBoard");
        // A method group is passed, so the singleton instance is read when OnGUI builds the
        // delegate each frame, whereas the lambda buttons read it only on click.
        DrawButton("Show LeaderBoardUI", SingletonMonoBehaviourClass<GameCenterManager>.instance.ShowLeaderBoard);
        // Loading and both score reports use the same leaderboard id, sick_rank; a null scores
        // array from the callback would throw in the foreach.
        DrawButton("Get Scores", () => { SingletonMonoBehaviourClass<GameCenterManager>.instance.LoadScores("sick_rank", (IScore[] scores) => { foreach (var item in scores) Debug.Log("[GameCenterSample] user score: " + item.userID + " " + item.formattedValue + " " + item.date); }); });
        DrawButton("ReportUserScore100", () => { SingletonMonoBehaviourClass<GameCenterManager>.instance.ReportScore(100, "sick_rank", (bool success) => { Debug.Log("[GameCenterSample] report user rank 100 result:" + success); }); });
        DrawButton("ReportUserScore333", () => { SingletonMonoBehaviourClass<GameCenterManager>.instance.ReportScore(333, "sick_rank", (bool success) => { Debug.Log("[GameCenterSample] report user rank 333 result:" + success); }); });
        GUILayout.EndVertical();

        GUILayout.BeginVertical();
        GUILayout.Label("Achievement");
        DrawButton("Show AchievementUI", SingletonMonoBehaviourClass<GameCenterManager>.instance.ShowArchievementsUI);
        GUILayout.EndVertical();

        GUILayout.EndHorizontal();
    }

    private void DrawButton(string label, Action callback)
    {
        // Each button is 200 by 50 pixels; GUILayout.Button returns true only in the frame it is
        // clicked, so the callback runs once per click.
        if (GUILayout.Button(label, GUILayout.Width(200), GUILayout.Height(50)))
        {
            if (callback != null) callback();
        }
    }
}
