/*
 * Runs the game flow between the room and space. StartGame opens the room, plays the intro once or
 * a normal terminal launch, and then enables interaction. EnterSpace and BackRoom move between the
 * two through the terminal and fades. A story dialog that has been seen replays only its text; a
 * new one steps through each row's trigger event in order before it is recorded and saved.
 * Scanning a star shows its report, saves new finds, completes that star's mission and may open
 * new missions, or ends the story on the earth mission. Progress lives in the shared save
 * singleton, which these methods update and save.
 */
using System;
using System.Collections.Generic;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Extensions;
using UnityEngine;

/// <summary>
/// 遊戲Controller: 房間與太空的流程
/// </summary>
public class GameController : TSRootBehaviour<GameController>
{
    #region public
    //房間
    public RoomController roomCtrl;
    //太空
    public SpaceController spaceCtrl;
    //太空的濾鏡是否開啟
    [HideInInspector]
    public bool enableFilter = false;
    #endregion

    #region Game
    /// <summary>
    /// 從主選單開始遊戲: 進入房間
    /// </summary>
    public void StartGame()
    {
        // The room is reset and the heroes placed in the saved room before either launch animation
        // plays.
        SaveInfoManager saveInfo = Singleton<SaveInfoManager>.Instance;
        roomCtrl.cacheGameObj.SetActive(true);
        roomCtrl.ResetRoom();
        roomCtrl.SetHerosStayRoom(saveInfo.playerInfo.currentRoom);
        roomCtrl.ResetPetStayRoom();

        // The HUD and interaction stay off until EnterRoom runs at the end of either launch path.
        TSRootBehaviour<UIRootController>.Instance.ShowRoomHUD(false);
        SetRoomInteractionActive(false);

        //第一次進入: 開場動畫, 太空終端機第一次啟動
        if (saveInfo.CheckProgress(EnumGameProgress.INTRO_CUTSCENE))
        {
            // Prepares the terminal before the intro cutscene; the first launch itself plays only
            // after the cutscene ends.
            roomCtrl.roomSpaceTerminalCtrl.PreSetSpaceTerminalFirstLaunch();
            roomCtrl.PlayRoomCutscene(EnumRoomCutscene.INTRO_CUTSCENE, () =>
            {
                roomCtrl.roomSpaceTerminalCtrl.SpaceTerminalFirstLaunch(() =>
                {
                    // The intro flag is cleared and saved only after the first launch ends, so
                    // quitting earlier replays the intro next time.
                    saveInfo.RemoveProgress(EnumGameProgress.INTRO_CUTSCENE);
                    saveInfo.SaveGame();
                    EnterRoom();
                });
            });
        }
        else
        {
            roomCtrl.roomSpaceTerminalCtrl.SpaceTerminalNormalLaunch(EnterRoom);
        }
    }

    private void EnterRoom()
    {
        // The second argument passes on whether CheckCollectionNew reports a new collection entry.
        TSRootBehaviour<UIRootController>.Instance.ShowRoomHUD(true, Singleton<SaveInfoManager>.Instance.CheckCollectionNew());
        SetRoomInteractionActive(true);
    }

    /// <summary>
    /// 離開遊戲回主選單: 關閉房間
    /// </summary>
    public void EndGame()
    {
        SetRoomInteractionActive(false);
        roomCtrl.cacheGameObj.SetActive(false);
    }

    /// <summary>
    /// 目前的進度資料
    /// </summary>
    public ProgressionEditor GetNowProgress()
    {
        // Looks up the progress row for the last recorded story id.
        return GoogleDataLinker.Instance.progressionEditorView.GetProgressData(Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);
    }
    #endregion

    #region Room
    /// <summary>
    /// 開關房間的互動
    /// </summary>
    public void SetRoomInteractionActive(bool isActive)
    {
        roomCtrl.CanMoveCamera = isActive;
    }

    /// <summary>
    /// 檢查劇情進度, 顯示劇情對話
    /// </summary>
    public void CheckStoryProgress(string storyId, Action callback, bool enableEntry = true)
    {
        // A story with no rows just calls back, so callers can pass any id.
        List<StoryReportData> datas = GoogleDataLinker.Instance.storyReportDataView.GetDatas(storyId);
        if (null == datas || datas.Count == 0)
        {
            if (null != callback)
            {
                callback();
            }
            return;
        }

        SaveInfoManager saveInfo = Singleton<SaveInfoManager>.Instance;
        //看過的劇情只重播對話
        bool isSeen = saveInfo.playerInfo.storyReportIds.Contains(storyId);
        // isSeen is taken before the dialog opens. When the dialog closes, the avatars' animation
        // is reset on both paths.
        TSRootBehaviour<UIRootController>.Instance.ShowStoryReportDialog(datas, enableEntry, () =>
        {
            roomCtrl.ResetAvatarsAnimation();
            if (isSeen)
            {
                if (null != callback)
                {
                    callback();
                }
                return;
            }

            // Events run from row 0. The story is recorded, made current progress and saved only
            // after the last row, so events of a story left unfinished run again the next time.
            PlayStoryEvents(datas, 0, () =>
            {
                saveInfo.playerInfo.storyReportIds.Add(storyId);
                UpdateStoryProgress(storyId);
                roomCtrl.ChekHeroineProjection();
                saveInfo.SaveGame();

                if (null != callback)
                {
                    callback();
                }
            });
        });
    }

    //劇情觸發的事件: 進度旗標, 開啟房間, 房間電壓
    private const string STORYTRIGGER_PROGRESS = "PROGRESS";
    private const string STORYTRIGGER_ROOM = "ROOM";
    private const string STORYTRIGGER_VOLTAGE = "VOLTAGE";

    /// <summary>
    /// 依序執行劇情每一行的事件
    /// </summary>
    private void PlayStoryEvents(List<StoryReportData> datas, int index, Action callback)
    {
        // The recursion ends past the last row. Each case must call next exactly once, either
        // directly or through a callback, or the chain stops.
        if (index >= datas.Count)
        {
            callback();
            return;
        }

        StoryReportData data = datas[index];
        // next captures index + 1, so for 3 rows the calls go 0, 1, 2, 3, and call 3 runs the
        // final callback.
        Action next = () => PlayStoryEvents(datas, index + 1, callback);
        SaveInfoManager saveInfo = Singleton<SaveInfoManager>.Instance;
        switch (data.triggerEvent)
        {
            case STORYTRIGGER_PROGRESS:
                EnumGameProgress progress;
                // Event ids are parsed as enum names; a bad id is logged and skipped, and the
                // chain does not stop.
                if (data.eventId.TryEnum(out progress))
                {
                    saveInfo.AddProgress(progress);
                }
                else
                {
                    Debug.LogError("PlayStoryEvents progress error: " + data.eventId);
                }
                next();
                break;
            case STORYTRIGGER_ROOM:
                // If AddRoom returns false, OpenRoom is skipped and next runs here. If OpenRoom
                // returns true, OpenRoom is left to call next itself.
                if (!saveInfo.AddRoom(data.eventId) || !roomCtrl.OpenRoom(data.eventId, next))
                {
                    next();
                }
                break;
            case STORYTRIGGER_VOLTAGE:
                VoltageState voltage;
                if (data.eventId.TryEnum(out voltage))
                {
                    // Stores the saved voltage, then refreshes the rooms' animation state.
                    saveInfo.playerInfo.roomVoltageState = voltage;
                    roomCtrl.ShowRoomsAniState();
                }
                else
                {
                    Debug.LogError("PlayStoryEvents voltage error: " + data.eventId);
                }
                next();
                break;
            case ConstValue.STORYTRIGGER_CUTSCENE:
                //回憶: 加入資料庫, 播放它的幻燈片
                if (!saveInfo.AddCollectionMemory(data.eventId))
                {
                    // When AddCollectionMemory returns false, no slide plays.
                    next();
                    break;
                }
                // The end callback drops the touch block that PlaySlideCutscene raised, then
                // continues the chain.
                CinemaCutsceneController.Instance.PlaySlideCutscene(data.eventId, () =>
                {
                    TSRootBehaviour<UIRootController>.Instance.ShowTouchBlock(false);
                    next();
                }, null);
                break;
            default:
                // Unknown triggers, including empty ones, just move on to the next row.
                next();
                break;
        }
    }

    /// <summary>
    /// 劇情在進度表上: 成為目前進度, 更新角色對話與站的房間
    /// </summary>
    private void UpdateStoryProgress(string storyId)
    {
        // A story missing from the progression table changes nothing here.
        ProgressionEditor progressData = GoogleDataLinker.Instance.progressionEditorView.GetProgressData(storyId);
        if (null == progressData)
        {
            return;
        }

        SaveInfoManager saveInfo = Singleton<SaveInfoManager>.Instance;
        saveInfo.playerInfo.lastStoryId = storyId;
        saveInfo.UpdateProgressAvataTalk(progressData);
        // The heroes move only to a non-empty room that CheckRoom accepts; otherwise they stay
        // where they are.
        if (!string.IsNullOrEmpty(progressData.heroStayRoom) && saveInfo.CheckRoom(progressData.heroStayRoom))
        {
            saveInfo.playerInfo.currentRoom = progressData.heroStayRoom;
            roomCtrl.SetHerosStayRoom(progressData.heroStayRoom);
            roomCtrl.ResetPetStayRoom();
        }
    }

    /// <summary>
    /// 檢查角色對話進度
    /// </summary>
    public void CheckAvatarTalkProgress(EnumRoomAvatar avatar, Action callback)
    {
        SaveInfoManager saveInfo = Singleton<SaveInfoManager>.Instance;
        //Lisa還沒出現
        if (avatar == EnumRoomAvatar.HEROINE && !saveInfo.CheckProgress(EnumGameProgress.HEROINE_SHOW))
        {
            if (null != callback)
            {
                callback();
            }
            return;
        }

        // Refreshes the current talk ids from the latest progress before choosing one. HERO uses
        // the hero's talk, and any other avatar uses the heroine's talk.
        ProgressionEditor progressData = GetNowProgress();
        if (null != progressData)
        {
            saveInfo.UpdateProgressAvataTalk(progressData);
        }

        string talkId = (avatar == EnumRoomAvatar.HERO) ? saveInfo.playerInfo.currentHeroTalk : saveInfo.playerInfo.currentHeroineTalk;
        CheckStoryProgress(talkId, callback);
    }

    /// <summary>
    /// 更新IAP商品在房間的狀態
    /// </summary>
    public void UpdateIAPProduct(EnumProduct product, bool isEquip = true)
    {
        roomCtrl.UpdateProduct(product, isEquip);
    }

    /// <summary>
    /// 重置全部IAP商品在房間的狀態
    /// </summary>
    public void ResetAllIAPProduct()
    {
        roomCtrl.ResetIAPProduct();
    }
    #endregion

    #region Space
    /// <summary>
    /// 從房間進入太空
    /// </summary>
    public void EnterSpace()
    {
        // Interaction and the room HUD go off at once; space appears only after the terminal's up
        // animation.
        SetRoomInteractionActive(false);
        UIRootController rootCtrl = TSRootBehaviour<UIRootController>.Instance;
        rootCtrl.ShowRoomHUD(false);
        roomCtrl.roomSpaceTerminalCtrl.SpaceTerminalUp(() =>
        {
            spaceCtrl.ShowSpace(true);
            rootCtrl.spaceHUDCtrl.Show(true, EnumTutorialLv.MAX);
            rootCtrl.spaceHUDCtrl.ResetHUDTarget();
            rootCtrl.SetHUDScanBtn(true, true);
            // Camera movement and tutorials wait until the fade from black ends.
            rootCtrl.FadeToBlack(false, 0.5f, () =>
            {
                spaceCtrl.canMoveCamera = true;
                StartSpaceTutorial();
            });
        });
    }

    //進入太空時的教學, 依序
    private static readonly EnumGameProgress[] spaceTutorials = { EnumGameProgress.TUTORIAL_MISSION, EnumGameProgress.TUTORIAL_DETECTOR, EnumGameProgress.TUTORIAL_FILTER };

    /// <summary>
    /// 有教學旗標時開始該教學: 完成時移除旗標並結束教學, 再檢查下一個
    /// </summary>
    private void StartSpaceTutorial()
    {
        SaveInfoManager saveInfo = Singleton<SaveInfoManager>.Instance;
        UIHUDController hudCtrl = TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl;
        // Only the first flag that is set starts a tutorial; finishing it clears that flag and
        // calls this method again. For example, with DETECTOR and FILTER set, DETECTOR runs, then
        // FILTER, then nothing.
        foreach (EnumGameProgress tutorial in spaceTutorials)
        {
            if (!saveInfo.CheckProgress(tutorial))
            {
                continue;
            }
            hudCtrl.StartGameTutorial(tutorial, () =>
            {
                saveInfo.RemoveProgress(tutorial);
                saveInfo.SaveGame();
                hudCtrl.EndGameTutorial(tutorial);
                StartSpaceTutorial();
            });
            return;
        }
    }

    /// <summary>
    /// 從太空回到房間
    /// </summary>
    public void BackRoom()
    {
        UIRootController rootCtrl = TSRootBehaviour<UIRootController>.Instance;
        spaceCtrl.ShowSpace(false);
        // Hint state is saved before leaving space.
        Singleton<HintV2Manager>.Instance.SaveHintV2Info();
        rootCtrl.spaceHUDCtrl.Show(false);
        // Fades to black, then plays the terminal's back and receive steps in turn before
        // restoring the room HUD and interaction.
        rootCtrl.FadeToBlack(true, 0.5f, () =>
        {
            roomCtrl.roomSpaceTerminalCtrl.SpaceTerminalBack(() => roomCtrl.roomSpaceTerminalCtrl.SpaceTerminalReceive(() =>
            {
                rootCtrl.ShowRoomHUD(true, Singleton<SaveInfoManager>.Instance.CheckCollectionNew());
                SetRoomInteractionActive(true);
            }));
        });
    }

    /// <summary>
    /// 掃描目前鎖定的星星
    /// </summary>
    public void ScanStar()
    {
        UIRootController rootCtrl = TSRootBehaviour<UIRootController>.Instance;
        // With no locked star, a system avatar line reports it and the camera stays free.
        StarBase starBase = spaceCtrl.GetDetectStar();
        if (null == starBase)
        {
            //沒有目標
            var noTargetDatas = new List<StoryReportData> { new StoryReportData { dialoguer = ConstValue.SYSTEM_AVATAR_IMG, locKey = LOCKEY_SCAN_NOTARGET } };
            rootCtrl.ShowSpaceDiaglogueRealTime(noTargetDatas);
            return;
        }

        // The camera stays locked from here until EndScan.
        spaceCtrl.canMoveCamera = false;
        SaveInfoManager saveInfo = Singleton<SaveInfoManager>.Instance;
        StarGoogleData starData = starBase.starGoogleData;
        // FoundSolar and FoundLisa stars are never counted as scanned, so their reports always
        // take the saving path.
        bool isRecordStar = starData.starType != EnumStarType.FoundSolar && starData.starType != EnumStarType.FoundLisa;
        bool isScanned = isRecordStar && saveInfo.CheckOwnStarInfo(starBase);
        rootCtrl.PlayStarScanAnimation(starBase, starData, () =>
        {
            string planetName = starData.starName.ToLocalText();
            string systemName = starData.systemName.ToLocalText();
            // A scanned star shows the names the player saved: the system name, plus the planet
            // name when the saved info is a CollectionInfo.
            StarInfo starInfo = isScanned ? saveInfo.GetStarInfo(starData, starBase.starBaseData) as StarInfo : null;
            if (null != starInfo)
            {
                systemName = starInfo.systemName;
                CollectionInfo collectionInfo = starInfo as CollectionInfo;
                if (null != collectionInfo)
                {
                    planetName = collectionInfo.planetName;
                }
            }

            //新的系外行星可以命名
            bool canSetName = !isScanned && (starData.starType == EnumStarType.Exoplanet || starData.starType == EnumStarType.Unknown);
            // Naming is offered only for new Exoplanet or Unknown stars. The callback receives the
            // planet and system names back from the report.
            rootCtrl.ShowStarReportForSpace(starData, planetName, systemName, canSetName, (rePlanetName, reSystemName) =>
            {
                // An already scanned star saves nothing and ends the scan at once.
                if (isScanned)
                {
                    EndScan();
                    return;
                }
                SaveScan(starBase, rePlanetName, reSystemName);
                CheckScanMission(starData.starId, EndScan);
            });
        });
    }

    private const string LOCKEY_SCAN_NOTARGET = "UISpaceHUD_NoTarget";

    /// <summary>
    /// 記錄掃描: 連續掃描類型, 收集或死星
    /// </summary>
    private void SaveScan(StarBase starBase, string planetName, string systemName)
    {
        SaveInfoManager saveInfo = Singleton<SaveInfoManager>.Instance;
        // CheckScan is called for every new scan. Exoplanet and Unknown stars then add a
        // collection entry and Dead types add a dead entry; other types add nothing more.
        saveInfo.CheckScan(starBase, planetName);
        switch (starBase.starGoogleData.starType)
        {
            case EnumStarType.Exoplanet:
            case EnumStarType.Unknown:
                saveInfo.AddCollectionInfo(starBase.starGoogleData, planetName, systemName);
                break;
            case EnumStarType.Dead:
            case EnumStarType.DeadWithPlanet:
                saveInfo.AddDeadInfo(starBase, systemName);
                break;
        }
    }

    /// <summary>
    /// 掃描的星星完成任務時顯示完成, 再開啟新的任務
    /// </summary>
    private void CheckScanMission(string starId, Action callback)
    {
        // The hint for this star is completed before the mission check, whether or not a mission
        // exists.
        Singleton<HintV2Manager>.Instance.CompleteHintV2(starId);

        SaveInfoManager saveInfo = Singleton<SaveInfoManager>.Instance;
        MissionInfo missionInfo = saveInfo.GetMissionInfo(starId);
        // If the star has no mission, or its mission is already done, the method goes straight to
        // the callback.
        if (null == missionInfo || missionInfo.isDone)
        {
            callback();
            return;
        }

        // The mission is marked done and saved before the panel shows.
        missionInfo.isDone = true;
        saveInfo.SaveGame();
        UIRootController rootCtrl = TSRootBehaviour<UIRootController>.Instance;
        rootCtrl.ShowMissionDone(new List<MissionInfo> { missionInfo }, () =>
        {
            rootCtrl.FadeToBlack(false, 0.3f);
            // The earth mission ends the story, and the callback is not run on that path.
            if (missionInfo.missionId.Equals(ConstValue.EARTH_MISSIONID))
            {
                FoundEarth();
                return;
            }
            // Otherwise new missions may unlock. With isNew true, the panel opens only if some
            // were added.
            CheckMission(true, callback, string.Empty);
        });
    }

    /// <summary>
    /// 找到地球: 故事結束, 顯示結算與追蹤後回到主選單
    /// </summary>
    private void FoundEarth()
    {
        SaveInfoManager saveInfo = Singleton<SaveInfoManager>.Instance;
        // The earth flag is saved before the results screen appears.
        saveInfo.playerInfo.isFoundEarth = true;
        saveInfo.SaveGame();
        Singleton<AnalyticManager>.Instance.SendEndScreen();

        UIRootController rootCtrl = TSRootBehaviour<UIRootController>.Instance;
        rootCtrl.uiResultsCtrl.Show(() =>
        {
            spaceCtrl.ShowSpace(false);
            // After the results, space is hidden and the follow screen then returns to the main
            // menu.
            rootCtrl.followCtrl.Show(() => TSRootBehaviour<MainController>.Instance.BackToMainMenu());
        });
    }

    /// <summary>
    /// 掃描結束, 回到太空
    /// </summary>
    private void EndScan()
    {
        spaceCtrl.canMoveCamera = true;
        spaceCtrl.ResetDetectorEnable();
        TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.ResetHUDTarget();
    }

    /// <summary>
    /// 檢查任務, 顯示任務面板
    /// </summary>
    public void CheckMission(bool isNew, Action callback, string targetStarId)
    {
        SaveInfoManager saveInfo = Singleton<SaveInfoManager>.Instance;
        PlayerInfo playerInfo = saveInfo.playerInfo;
        // One list per mission tab, sized like the saved missions array so that tab indexes both.
        var newMissions = new List<MissionInfo>[playerInfo.missions.Length];
        for (int i = 0; i < newMissions.Length; i++)
        {
            newMissions[i] = new List<MissionInfo>();
        }

        //開放的任務群組或前置任務達成的任務
        int newCnt = 0;
        var missionDatas = Singleton<GoogleDataLinker>.Instance.missionDataView.datas;
        for (int i = 0; i < missionDatas.Count; i++)
        {
            MissionData data = missionDatas[i];
            StarGoogleData starData = Singleton<GoogleDataLinker>.Instance.starGoogleDataView.GetDataByMissionID(data.missionId);
            // Skips rows without a star and stars that already have a mission entry, so repeat
            // calls never add a mission twice.
            if (null == starData || null != saveInfo.GetMissionInfo(starData.starId))
            {
                continue;
            }
            // A row qualifies when its group is open or its group's prerequisite mission is met.
            if (!saveInfo.CheckMissionGroup(data.missionGroup) && !saveInfo.CheckMissionGroupPreMission(data))
            {
                continue;
            }

            // The series maps to a level whose int value is the tab. For example, a series mapping
            // to M3 gives tab 2.
            int tab = (int)saveInfo.SeriesConvertToMissionLevel(data.series);
            var info = new MissionInfo();
            info.starId = starData.starId;
            info.missionId = data.missionId;
            // A mission whose star is already collected starts as done.
            info.isDone = null != saveInfo.GetCollectionInfo(starData.starId);
            playerInfo.missions[tab].Add(info);
            newMissions[tab].Add(info);
            saveInfo.AddMissionGroup(tab, data.missionGroup);
            // currentMission only rises, up to the highest tab that received a new mission.
            if (tab > (int)playerInfo.currentMission)
            {
                playerInfo.currentMission = (EnumMissionLevel)tab;
            }
            newCnt++;
        }

        // The game is saved only when something was added. With nothing added and isNew true, the
        // callback runs and no panel shows. With isNew false, the panel opens anyway.
        if (newCnt > 0)
        {
            saveInfo.SaveGame();
        }
        else if (isNew)
        {
            if (null != callback)
            {
                callback();
            }
            return;
        }

        TSRootBehaviour<UIRootController>.Instance.ShowMission(newMissions, callback, targetStarId);
    }

    /// <summary>
    /// 重新定位按鈕
    /// </summary>
    public void RepositionBtnClick()
    {
        spaceCtrl.ResetCameraPos();
    }

    /// <summary>
    /// 重置鎖定
    /// </summary>
    public void ResetLock()
    {
        TSRootBehaviour<UIRootController>.Instance.EndAllLock();
    }

    /// <summary>
    /// 強制關閉濾鏡
    /// </summary>
    public void ForceDisableFilter()
    {
        // Clears the flag and fades the filter out with no callback. The tiles and the coordinate
        // HUD are refreshed at once, before the fade ends.
        enableFilter = false;
        TSRootBehaviour<CameraGroupController>.Instance.EffectFilter(false, null);
        spaceCtrl.UpdateAllTiles();
        spaceCtrl.ForceUpdateCoordinateHUD();
    }
    #endregion
}
