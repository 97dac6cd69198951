/*
 * Takes saved games from the menu through the room into space. It checks space through
 * PlayerLoop.Show text, HUD and controller objects, and the PlayerInfo loaded back from the save.
 * SavedGameInSpace chains SavedGame, a fresh Boot, the play button and GoToSpaceFromTheRoom.
 * PropStoryIntoSpace instead plays a room prop's story before the trip. MoveViewBy sets where the
 * view stands, then waits a second so the detector and HUD can follow. Hint waits are computed
 * from GameDataController's per-difficulty settings or HintV2Manager's own times, not fixed.
 */
using System.Linq;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Save;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The space: the terminal from the room, the star field and its dial, the detector, scans and reports, missions and hints.
public class SpaceTest : Stage
{
    /// <summary>
    /// Star ids as the save records them. StartStar is already in detector range when space opens,
    /// and KeplerStar is the second mission's target.
    /// </summary>
    const string StartStar = "M1_ArielPotato_Bright";
    const string KeplerStar = "M1_Kepler22_b";

    static SpaceController Space
    {
        get { return TSRootBehaviour<GameController>.Instance.spaceCtrl; }
    }

    static UIHUDController Hud
    {
        get { return TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl; }
    }

    /// <summary>
    /// Loads the player info under playInfoKey on every call, so each assertion sees the save as it
    /// stands after the last step.
    /// </summary>
    static PlayerInfo SavedPlayer()
    {
        return Singleton<SaveHelper>.Instance.LoadFile<PlayerInfo>(SaveInfoManager.playInfoKey);
    }

    // Waits for the room, then takes the terminal up.
    void GoToSpaceFromTheRoom()
    {
        var roomHud = TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl;
        // Polls in half-second steps, at most 120 times (60 seconds), until the space button is
        // shown and the room camera can move. Only then is the button tapped.
        for (int i = 0; i < 120 && !(roomHud.goToSpaceBtn.activeInHierarchy && TSRootBehaviour<GameController>.Instance.roomCtrl.CanMoveCamera); i++)
        {
            Play("wait 0.5");
        }
        // The five-second wait covers the ride up to space before a test looks at the space HUD.
        Play("tap goToSpaceBtn", "wait 5");
    }

    // A game saved earlier, continued from the menu into space.
    void SavedGameInSpace(System.Action<SaveInfoManager> prepare)
    {
        SavedGame(prepare);
        // Built after SavedGame so the menu starts from that save. Nine seconds bring up the menu
        // before playBtn is tapped.
        Boot.BuildScene();
        Play("wait 9", "tap playBtn");
        GoToSpaceFromTheRoom();
    }

    void MoveViewBy(float x, float y)
    {
        // The offset is handed to SpaceController.MoveToPosition with no callback. The wait lets
        // the move and the detection that follows it settle.
        Space.MoveToPosition(new Vector3(x, y, 0f), null);
        Play("wait 1");
    }

    // A stage's seconds in a difficulty's hint setting.
    static float StageTime(ModeSetting mode, EnumHintV2State state)
    {
        // Single throws if the setting lists the state twice or not at all. Each difficulty's
        // setting must therefore hold exactly one entry per state read here.
        return mode.hintV2Setting.Single(s => s.type == state).item;
    }

    [Fact]
    public void KeysMoveTheViewAndTheDialRepositionReturnsItAndBackReturnsToTheRoom()
    {
        SavedGameInSpace(null);
        string hud = PlayerLoop.Show();
        Assert.Contains("navDialCtrl/areaName: Orion Section", hud);
        Assert.Contains("navDialCtrl/axisX: 20", hud);
        Assert.Contains("navDialCtrl/axisY: 20", hud);
        Assert.False(TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.gameObject.activeInHierarchy);

        // Six presses move axisX from 20 to 22. Repositioning must then bring it back to 20, but
        // only after the confirm dialog's Yes.
        Play(Enumerable.Repeat("key RightArrow", 6).Concat(new[] { "wait 1" }).ToArray());
        Assert.Contains("navDialCtrl/axisX: 22", PlayerLoop.Show());

        Play("tap repositionBtn", "wait 0.5");
        Assert.Contains("confirmMsgText: Return to the last star found?", PlayerLoop.Show());
        Play("tap confirmBtnYes", "wait 1.5");
        Assert.Contains("navDialCtrl/axisX: 20", PlayerLoop.Show());

        // the terminal receives the trip's data before the room's HUD comes back
        Play("tap backBtn", "wait 2.5");
        // After 2.5 seconds the terminal still shows its receiving text. After one more second,
        // the space HUD is gone and the room HUD is back.
        Assert.Contains("UISpaceTerminal(Clone)/Text: Receiving data...", PlayerLoop.Show());
        Play("wait 1");
        Assert.False(Hud.gameObject.activeInHierarchy);
        Assert.True(TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.gameObject.activeInHierarchy);
    }

    [Fact]
    public void ScanShowsTheDetectedStarsReportAndSavesTheNamedPlanet()
    {
        SavedGameInSpace(null);
        // The start star's name is shown without any move, since it lies within detector range of
        // the starting view.
        Assert.Contains("starNamePool/prefab(Clone): Ariel Potato", PlayerLoop.Show());

        Play("tap scanBtn", "wait 1");
        Assert.Contains("scanText: Scanning Ariel Potato...", PlayerLoop.Show());
        // One second shows the scanning text, and three more bring up the report with the planet's
        // default name.
        Play("wait 3");
        string report = PlayerLoop.Show();
        Assert.Contains("planetNameInput: Ariel Potato", report);
        Assert.Contains("systemNameText: Ariel System", report);
        Assert.Contains("starTypeText: Exoplanet", report);
        Assert.Contains("statsText: Planets 3", report);

        // Typing a new name and closing the report is what records the collection, with that name
        // and the new flag set.
        Play("type planetNameInput Spud", "tap reportCloseBtn", "wait 1");
        Assert.DoesNotContain("planetNameInput", PlayerLoop.Show());
        var saved = SavedPlayer();
        var collection = saved.collectionInfos[0]["M1_1"].Single();
        Assert.Equal(StartStar, collection.stardId);
        Assert.Equal("Spud", collection.planetName);
        Assert.True(collection.isNew);
        Assert.Equal(SubStarType.GOOD, saved.rowScanType);

        // a second scan of the same star shows the saved report and records nothing more
        Play("tap scanBtn", "wait 4");
        Assert.Contains("planetNameText: Spud", PlayerLoop.Show());
        Play("tap reportCloseBtn", "wait 1");
        Assert.Single(SavedPlayer().collectionInfos[0]["M1_1"]);
        // rowScanCount stays 1 after the second scan, so rescanning a saved star adds no count and
        // no collection entry.
        Assert.Equal(1, SavedPlayer().rowScanCount);
    }

    [Fact]
    public void ScanningWithNothingInRangeTellsThePlayerThereIsNoTarget()
    {
        SavedGameInSpace(null);
        // Thirty UpArrow presses carry the view where no star name is shown, so the scanner has no
        // target.
        Play(Enumerable.Repeat("key UpArrow", 30).Concat(new[] { "wait 2" }).ToArray());
        Assert.DoesNotContain("starNamePool/prefab(Clone)", PlayerLoop.Show());

        Play("tap scanBtn", "wait 1");
        Assert.Contains("msgText: No target in range of the scanner.", PlayerLoop.Show());
        Assert.Equal(0, SavedPlayer().totalCollectionCount);
    }

    [Fact]
    public void TheDetectorFindsTheNearestStarWithinItsDistance()
    {
        SavedGameInSpace(null);
        // sqrDetectorDis holds the squared range, so its root gives the distance used for the
        // offsets below.
        float detectorDis = Mathf.Sqrt(TSRootBehaviour<GameDataController>.Instance.sqrDetectorDis);

        // Half a unit inside the range on the Y axis, so the start star counts as detected.
        MoveViewBy(0f, detectorDis - 0.5f);
        Assert.Equal(StartStar, Space.GetDetectStar().starGoogleData.starId);
        Assert.Equal(1, Hud.detectorCtrl.GetComponent<Animator>().GetInteger("State"));

        // its name follows it while the view moves on and it stays detected
        MoveViewBy(0.3f, 0f);
        Text name = Object.FindObjectsOfType<Text>().Single(text => text.text == "Ariel Potato");
        // The name label must sit exactly at the detected star's position after the view has
        // moved.
        Assert.Equal(Space.GetDetectStar().transform.position, name.transform.position);

        MoveViewBy(0f, 1f);
        // One more unit on Y takes the star out of range, so nothing is detected.
        Assert.Null(Space.GetDetectStar());

        // the nearer of two stars in range: Kepler-22b is 15 units east of the start
        MoveViewBy(8f, -detectorDis + 0.5f);
        Assert.Equal(KeplerStar, Space.GetDetectStar().starGoogleData.starId);
    }

    [Fact]
    public void AMissionsYesSetsTheGuideWhoseStagesAdvanceOverTime()
    {
        SavedGameInSpace(null);
        // the first opening brings in the new missions, one by one, and lists them; an item opens its content
        Play("tap missionInfoCollider", "wait 8");
        var missions = SavedPlayer().missions[0];
        Assert.Equal(new[] { StartStar, KeplerStar }, missions.Select(m => m.starId));
        var listed = Object.FindObjectsOfType<UIMissionItemBase>().Where(i => i.gameObject.activeInHierarchy).ToList();
        Assert.Equal(new[] { StartStar, KeplerStar }, listed.Select(i => i.missionInfo.starId));
        var item = listed.Single(i => i.missionInfo.starId == KeplerStar);
        // The item is clicked through its Button directly, because it is picked by mission and not
        // by object name.
        item.GetComponent<Button>().onClick.Invoke();
        Play("wait 0.5");
        string content = PlayerLoop.Show();
        Assert.Contains("contentHeaderText: An ocean planet", content);
        Assert.Contains("contentCoordinateText: Orion Section 35-20", content);

        // Yes starts the hint process for Kepler-22b at STATE_1. The guide button stays hidden
        // until STATE_2.
        Play("tap contentBtnYes", "wait 2");
        var hintMgr = Singleton<HintV2Manager>.Instance;
        var hint = hintMgr.hintV2Info;
        Assert.True(hint.isProcess);
        Assert.Equal(KeplerStar, hint.nowStarId);
        Assert.Equal(EnumHintV2State.STATE_1, hint.nowState);
        Assert.Contains("targetCtrl/targetText: Exoplanet  Orion Section 35-20", PlayerLoop.Show());
        Assert.False(Hud.guideBtn.activeSelf);

        // Waiting exactly the manager's own STATE_1 time moves the hint to STATE_2 and shows the
        // guide button. No direction is shown yet.
        Play("wait " + hintMgr.GetHintV2SettingTime(EnumHintV2State.STATE_1));
        Assert.Equal(EnumHintV2State.STATE_2, hint.nowState);
        Assert.True(Hud.guideBtn.activeSelf);
        Assert.DoesNotContain("directText", PlayerLoop.Show());

        // the guide speaks of the target in this section, then in easy mode shows the way: Kepler-22b is due east
        Play("tap guideBtn", "wait 1");
        string guide = PlayerLoop.Show();
        Assert.Contains("avatarName: Emeth", guide);
        Assert.Contains("msgText: The target is somewhere in this section. Look / around.", guide);
        Play("wait 4");
        Assert.Contains("targetCtrl/directText: 90°", PlayerLoop.Show());

        // After STATE_2's time the hint is at STATE_3, which has no next state.
        Play("wait " + hintMgr.GetHintV2SettingTime(EnumHintV2State.STATE_2));
        Assert.Equal(EnumHintV2State.STATE_3, hint.nowState);
        Assert.False(hint.hasNextState);
    }

    [Fact]
    public void MissionsAskedForAStarWithoutAMissionOpenOnTheirList()
    {
        SavedGameInSpace(null);
        // Asking for a star with no mission still opens the list, showing the two missions the
        // save already holds.
        TSRootBehaviour<GameController>.Instance.CheckMission(false, null, "M5_Earth");
        Play("wait 8");
        var listed = Object.FindObjectsOfType<UIMissionItemBase>().Where(i => i.gameObject.activeInHierarchy);
        Assert.Equal(new[] { StartStar, KeplerStar }, listed.Select(i => i.missionInfo.starId));
    }

    [Fact]
    public void AMissionImageShowsTheSpriteItIsGiven()
    {
        // Built without any scene: Init must put the given sprite on the image, the same instance
        // and not a copy.
        var missionImage = new GameObject("missionImage").AddComponent<UIMissionImageBase>();
        var sprite = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);
        missionImage.Init("Orion Section", "35", "20", sprite);
        Assert.Same(sprite, missionImage.image.sprite);
    }

    [Fact]
    public void HintStagesComeSoonerInVeryEasyLaterInHardAndWaitWhileInTheRoom()
    {
        SavedGameInSpace(null);
        Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode = EnumDifficultyMode.VERY_EASY;
        var data = TSRootBehaviour<GameDataController>.Instance;
        // The asserts fix the order very easy < easy < hard for STATE_1. The waits below rely on
        // hard's time being the longest.
        float veryEasyStage1 = StageTime(data.veryEasyHintV2Setting, EnumHintV2State.STATE_1);
        float hardStage1 = StageTime(data.hardHintV2Setting, EnumHintV2State.STATE_1);
        Assert.True(veryEasyStage1 < StageTime(data.easyHintV2Setting, EnumHintV2State.STATE_1));
        Assert.True(StageTime(data.easyHintV2Setting, EnumHintV2State.STATE_1) < hardStage1);
        var hintMgr = Singleton<HintV2Manager>.Instance;
        hintMgr.AddNewHintV2(KeplerStar, "M1_1");

        // Waiting in the room for hard's STATE_1 time, longer than very easy's, still leaves
        // STATE_1. So the stage clock does not run in the room.
        Play("tap backBtn", "wait " + hardStage1);
        Assert.Equal(EnumHintV2State.STATE_1, hintMgr.hintV2Info.nowState);

        // back in space (the way up takes a few seconds), very easy's second stage is its last, without a guide button
        GoToSpaceFromTheRoom();
        // Stopping six seconds short must still find STATE_1, and six more seconds must reach
        // STATE_2. The stage therefore ends within that window.
        Play("wait " + (veryEasyStage1 - 6));
        Assert.Equal(EnumHintV2State.STATE_1, hintMgr.hintV2Info.nowState);
        Play("wait 6");
        Assert.Equal(EnumHintV2State.STATE_2, hintMgr.hintV2Info.nowState);
        Assert.False(hintMgr.hintV2Info.hasNextState);
        Assert.False(Hud.guideBtn.activeSelf);

        // the same stage in hard comes at hard's time
        Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode = EnumDifficultyMode.HARD;
        // Clears the running hint, so the next AddNewHintV2 starts over at STATE_1 under hard's
        // timing.
        hintMgr.ResetHintV2ByOptionChange();
        hintMgr.AddNewHintV2(KeplerStar, "M1_1");
        // One second short of hard's time must still be STATE_1, and one second past it STATE_2,
        // with a further stage to come.
        Play("wait " + (hardStage1 - 1));
        Assert.Equal(EnumHintV2State.STATE_1, hintMgr.hintV2Info.nowState);
        Play("wait 2");
        Assert.Equal(EnumHintV2State.STATE_2, hintMgr.hintV2Info.nowState);
        Assert.True(hintMgr.hintV2Info.hasNextState);
        Assert.True(Hud.guideBtn.activeSelf);
    }

    [Fact]
    public void CompletingTheFirstMissionGroupOpensTheNextMissions()
    {
        SavedGameInSpace(save =>
        {
            // The prepared save has the start star collected and its mission done, with the
            // Kepler-22b mission open. Finishing Kepler completes the first group.
            save.playerInfo.collectionInfos[0]["M1_1"].Add(new CollectionInfo { stardId = StartStar, planetName = "Spud", systemName = "Ariel System" });
            save.playerInfo.lastStarId = StartStar;
            save.playerInfo.missions[0].Add(new MissionInfo { starId = StartStar, missionId = "M1_ArielPotato", isDone = true });
            save.playerInfo.missions[0].Add(new MissionInfo { starId = KeplerStar, missionId = "M1_Kepler22" });
        });

        // Fifteen units east puts the view on Kepler-22b, so the scan below targets it.
        MoveViewBy(15f, 0f);
        // After the report is closed, six seconds let the mission complete. M1_Gliese581 must then
        // be appended undone, group M1_2 opened and the mission dialog shown.
        Play("tap scanBtn", "wait 4", "tap reportCloseBtn", "wait 6");
        var saved = SavedPlayer();
        Assert.True(saved.missions[0].Single(m => m.starId == KeplerStar).isDone);
        Assert.Equal("M1_Gliese581", saved.missions[0].Last().missionId);
        Assert.False(saved.missions[0].Last().isDone);
        Assert.True(saved.collectionInfos[0].ContainsKey("M1_2"));
        Assert.True(TSRootBehaviour<UIRootController>.Instance.missionDialogCtrl.gameObject.activeInHierarchy);
    }

    [Fact]
    public void TheFullGamesReportSharesAGifOfTheStar()
    {
        // The FULL_GAME product in the save is what makes the report offer the GIF share.
        SavedGameInSpace(save => save.AddProduct(EnumProduct.FULL_GAME));

        Play("tap scanBtn", "wait 4", "tap gifShareBtn", "wait 0.5");
        Assert.Contains("statusText: Share this discovery with your friends.", PlayerLoop.Show());

        Play("tap shareBtn", "wait 0.5");
        // NativeShare.Shared records each share. Exactly one must exist, carrying the share text.
        var shared = NativeShare.Shared.Single();
        Assert.Equal("I found a new planet in OPUS!", shared.text);
        Assert.DoesNotContain("statusText", PlayerLoop.Show());
    }

    // A saved game in the room whose prop's story is played through first.
    void PropStoryIntoSpace(string prop, int lines)
    {
        SavedGame(null);
        ContinueIntoTheRoom();
        Play("tap " + prop);
        // Taps through the prop's story lines before leaving, so the story's effects are in place
        // on arrival in space.
        TapThrough(lines);
        GoToSpaceFromTheRoom();
    }

    [Fact]
    public void TheTerminalsStoryRunsTheMissionTutorialOnTheFirstTripToSpaceOnly()
    {
        PropStoryIntoSpace("Prop_Terminal", 2);
        // The blocker is up on arrival and goes down once the mission list opens. The tutorial
        // then points at the item, description, map and Yes in turn.
        Assert.True(Hud.blocker.activeSelf);
        // the list points at a new mission, its description and map, then its Yes
        Play("tap missionInfoCollider", "wait 8");
        Assert.False(Hud.blocker.activeSelf);
        Play("tap UIMissionItem(Clone)", "wait 1.5", "tap missionDescriptionTutorial", "wait 1.5", "tap missionMapTutorial", "wait 1.5");
        Play("tap contentBtnYes", "wait 3");
        Assert.True(Singleton<HintV2Manager>.Instance.hintV2Info.isProcess);
        Assert.DoesNotContain(EnumGameProgress.TUTORIAL_MISSION, SavedPlayer().progressKeys);

        Play("tap backBtn", "wait 4");
        GoToSpaceFromTheRoom();
        // A second trip to space shows no blocker, so the tutorial runs on the first trip only.
        Assert.False(Hud.blocker.activeSelf);
    }

    [Fact]
    public void TheProjectorsStoryEnablesTheFilterWhoseTutorialEndsAtTheFirstToggleThenFSwitchesIt()
    {
        PropStoryIntoSpace("Prop_Projector", 6);
        Assert.True(Hud.filterCtrl.gameObject.activeInHierarchy);
        // The projector's story makes the filter control and its tutorial show on arrival.
        Assert.True(Hud.filterCtrl.tutorialObj.activeSelf);

        // The first toggle enables the filter and hides the tutorial.
        Play("tap toggleBtn", "wait 1");
        Assert.True(TSRootBehaviour<GameController>.Instance.enableFilter);
        Assert.False(Hud.filterCtrl.tutorialObj.activeSelf);
        Assert.DoesNotContain(EnumGameProgress.TUTORIAL_FILTER, SavedPlayer().progressKeys);

        // Pressing F then switches the filter off again.
        Play("key F", "wait 1");
        Assert.False(TSRootBehaviour<GameController>.Instance.enableFilter);
    }
}
