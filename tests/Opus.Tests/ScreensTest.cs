/*
 * Each test boots from a prepared save (SavedGameWithFinds, with or without the Earth mission
 * open) or from a plain boot, and drives the screens with scripted taps and keys. The checks read
 * the printed UI tree, the save files, the audio mixer's exposed floats, the reminders scheduled
 * through AndroidJavaObject, or the program's output. Several tests end a run with
 * PlayerLoop.Reset and boot again to see what the next launch reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Localization;
using SolvoVik.Utilities.MultiPlatform;
using SolvoVik.Utilities.Save;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

// The screens opened from the room and at the story's end: options, database, about us, social, results and follow-us,
// the notification dialogs, and the reminders scheduled while the game is paused.
public class ScreensTest : Stage
{
    const string BootTime = "wait 9";
    const string FoundStar = "M1_ArielPotato_Bright";
    const string EarthStar = "M5_Earth";

    // A game saved by an earlier run, with one star of zone 1 and the first memory found.
    static void SavedGameWithFinds(Action<PlayerInfo> prepare = null)
    {
        SavedGame(save =>
        {
            // One found star of zone 1 and one memory, both new, so the room's database count
            // starts at 2.
            save.playerInfo.collectionInfos[0]["M1_1"] = new List<CollectionInfo>
            {
                new CollectionInfo { stardId = FoundStar, planetName = "Potato", systemName = "Ariel", isNew = true }
            };
            save.playerInfo.memoryInfos["Series_Season1"] = new List<CollectionInfo>
            {
                new CollectionInfo { stardId = "Memory_01", isNew = true }
            };
            prepare?.Invoke(save.playerInfo);
        });
    }

    // The Earth mission is open and the view starts on its star.
    static void SavedGameBeforeEarth()
    {
        SavedGameWithFinds(player =>
        {
            // Zone 5 gets an empty slot and the Earth mission, and the view starts on Earth, so
            // the first scan reaches it.
            player.collectionInfos[(int)EnumMissionLevel.M5]["M5_1"] = new List<CollectionInfo>();
            player.missions[(int)EnumMissionLevel.M5].Add(new MissionInfo { starId = EarthStar, missionId = ConstValue.EARTH_MISSIONID });
            player.lastStarId = EarthStar;
        });
    }

    // Boots the saved game and continues into the room.
    void IntoTheRoom()
    {
        ContinueIntoTheRoom();
        // Tests that enter through this helper fail here if the HUD is not up.
        Assert.True(TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.gameObject.activeInHierarchy);
    }

    static OptionInfo SavedOptions()
    {
        return Singleton<SaveHelper>.Instance.LoadFile<OptionInfo>(SaveInfoManager.optionInfoKey);
    }

    /// <summary>
    /// Reads an exposed mixer parameter; a switched-off channel reads -80.
    /// </summary>
    static float Mixer(string name)
    {
        float value;
        TSRootBehaviour<AudioController>.Instance.masterMixer.GetFloat(name, out value);
        return value;
    }

    [Fact]
    public void OptionsSwitchTheLanguageKeepTheSoundsAndModeAfterARestartAndGoBackToTitle()
    {
        SavedGameWithFinds();
        IntoTheRoom();
        Play("tap optionsBtn", "wait 1");
        // The saved game is in Easy.
        Assert.Contains("gameModeText: Easy", PlayerLoop.Show());

        Play("tap Language_CHS");
        // The language switch redraws the open screen at once.
        Assert.Contains("gameModeText: 简单", PlayerLoop.Show());

        // One mode tap moves Easy to Hard; music and sound reach the mixer at once, while the new
        // mode is only shown.
        Play("tap gameModeBtn", "tap musicBtn", "tap soundBtn");
        Assert.Contains("gameModeText: 困难", PlayerLoop.Show());
        Assert.Equal(-80f, Mixer("BGMMasterVolume"));
        Assert.Equal(-80f, Mixer("SFXMasterVolume"));

        Play("tap closeBtn", "wait 1");
        Assert.DoesNotContain("gameModeText", PlayerLoop.Show());
        Assert.True(TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.gameObject.activeInHierarchy);
        // Closing writes all four options to the option file.
        var saved = SavedOptions();
        Assert.Equal(EnumLanguage.CHS, saved.language);
        Assert.Equal(EnumDifficultyMode.HARD, saved.difficultyMode);
        Assert.False(saved.enableMusic);
        Assert.False(saved.enableSound);

        // the next run starts with them
        PlayerLoop.Reset();
        IntoTheRoom();
        Assert.Equal(-80f, Mixer("BGMMasterVolume"));
        Assert.Equal(-80f, Mixer("SFXMasterVolume"));
        Play("tap optionsBtn", "wait 1");
        Assert.Contains("gameModeText: 困难", PlayerLoop.Show());
        Assert.True(GameObject.Find("musicOffObj").activeInHierarchy);

        // Back to title asks in the chosen language, then leaves the room and removes the options
        // screen.
        Play("tap backToTitleBtn", "wait 1");
        Assert.Contains("confirmMsgText: 返回标题画面？", PlayerLoop.Show());
        Play("tap confirmBtnYes", "wait 3");
        Assert.Contains("continueText: 继续游戏", PlayerLoop.Show());
        Assert.False(TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.gameObject.activeInHierarchy);
        Assert.Empty(TSRootBehaviour<UIRootController>.Instance.GetComponentsInChildren<UIOptionController>());
    }

    [Fact]
    public void OptionsChangedThenBackToTitleAreThereOnTheNextLaunch()
    {
        SavedGameWithFinds();
        IntoTheRoom();
        // No close tap here: leaving through back to title also saves the options.
        Play("tap optionsBtn", "wait 1", "tap Language_CHS", "tap gameModeBtn", "tap musicBtn", "tap backToTitleBtn", "wait 1", "tap confirmBtnYes", "wait 3");

        PlayerLoop.Reset();
        Boot.BuildScene();
        Play(BootTime);
        Assert.Contains("continueText: 继续游戏", PlayerLoop.Show());
        Assert.Equal(-80f, Mixer("BGMMasterVolume"));
        // The next launch reads the saved language, music setting and mode.
        Assert.Equal(EnumDifficultyMode.HARD, Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode);
    }

    [Fact]
    public void TheModeCyclesThroughTheModesAndIsOnlyAppliedOnClose()
    {
        SavedGameWithFinds();
        IntoTheRoom();
        Play("tap optionsBtn", "wait 1");
        var seen = new List<string>();
        for (int i = 0; i < 3; i++)
        {
            Play("tap gameModeBtn");
            seen.Add(ModeText());
        }
        // From Easy the mode cycles Hard, Very Easy, Easy, while the applied mode stays Easy until
        // the screen closes.
        Assert.Equal(new[] { "Hard", "Very Easy", "Easy" }, seen);
        Assert.Equal(EnumDifficultyMode.EASY, Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode);
        // Two more taps go from Easy to Hard to Very Easy, which the close saves.
        Play("tap gameModeBtn", "tap gameModeBtn", "tap closeBtn", "wait 1");
        Assert.Equal(EnumDifficultyMode.VERY_EASY, SavedOptions().difficultyMode);
    }

    static string ModeText()
    {
        return GameObject.Find("gameModeText").GetComponent<UnityEngine.UI.Text>().text;
    }

    [Fact]
    public void TheDatabaseCountsTheFindsOfEachTabAndSavesThemAsSeen()
    {
        SavedGameWithFinds();
        IntoTheRoom();
        Assert.Contains("databaseNewCnt: 2", PlayerLoop.Show());

        Play("tap databaseBtn", "wait 1");
        string main = PlayerLoop.Show();
        Assert.Contains("titleText: Main Missions", main);
        // Zone 1 counts one found star of three, and the other two print as unknown.
        Assert.Contains("titleScoreText: 1/3", main);
        Assert.Contains("nameText: Potato", main);
        Assert.Contains("titleText: Zone 1", main);
        Assert.Equal(2, main.Split('\n').Count(line => line.EndsWith("unknownText: Unknown")));

        Play("tap Tab_Memory");
        string memories = PlayerLoop.Show();
        Assert.Contains("titleText: Memories", memories);
        // The memory tab shows one of two memories and none of the stars.
        Assert.Contains("titleScoreText: 1/2", memories);
        Assert.DoesNotContain("Potato", memories);

        // seen: nothing is new any more, in the save too
        var saved = Singleton<SaveHelper>.Instance.LoadFile<PlayerInfo>(SaveInfoManager.playInfoKey);
        Assert.False(saved.collectionInfos[0]["M1_1"][0].isNew);
        Assert.False(saved.memoryInfos["Series_Season1"][0].isNew);
        Play("tap closeBtn", "wait 1");
        // After closing, the room's count drops to 0.
        Assert.Contains("databaseNewCnt: 0", PlayerLoop.Show());
    }

    [Fact]
    public void AFoundStarReopensItsReportAndAMemoryPlaysItsSlidesThenTheDatabaseComesBack()
    {
        SavedGameWithFinds();
        IntoTheRoom();
        // The found star's button opens its report in place of the database.
        Play("tap databaseBtn", "wait 1", "tap clickBtn", "wait 1");
        Assert.DoesNotContain("titleScoreText", PlayerLoop.Show());
        Assert.True(GameObject.Find("reportCloseBtn").activeInHierarchy);

        Play("tap reportCloseBtn", "wait 1");
        // Closing the report brings the database back.
        Assert.Contains("titleScoreText: 1/3", PlayerLoop.Show());

        Play("tap Tab_Memory", "tap clickBtn", "wait 1");
        Assert.DoesNotContain("titleScoreText", PlayerLoop.Show());
        // The memory's name reaches the output while its slides play, and 7 s later the database
        // is back.
        Assert.Contains("Memory_01", output.ToString());
        Play("wait 7");
        Assert.Contains("titleScoreText: 1/2", PlayerLoop.Show());
    }

    [Fact]
    public void AboutUsShowsTheCreditsAndTheCarouselOfOurGames()
    {
        SavedGameWithFinds();
        IntoTheRoom();
        Play("tap AboutUsBtn", "wait 1");
        Assert.Contains("creditBtnText: Credits", PlayerLoop.Show());
        Assert.Null(GameObject.Find("linksObj"));

        Play("tap creditBtn");
        Assert.Contains("creditBtnText: Back", PlayerLoop.Show());
        // The credit button toggles between the credits and Back.
        Assert.NotNull(GameObject.Find("creditObj"));
        Play("tap creditBtn");

        // the carousel starts on the second game
        Play("tap rightBtn", "tap OurGame_Earthworm");
        Assert.Contains(ConstValue.WEB_LINK + "games/earthworm", output.ToString());
        Play("tap leftBtn", "tap leftBtn", "tap leftBtn", "tap OurGame_CastleRider");
        Assert.Contains(ConstValue.WEB_LINK + "games/castlerider", output.ToString());

        Play("tap closeBtn", "wait 1");
        // Closing removes About Us and gives back the HUD.
        Assert.Null(GameObject.Find("creditBtn"));
        Assert.True(TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.gameObject.activeInHierarchy);
    }

    [Fact]
    public void TheSocialScreenListsTheAchievementsAndBothLeaderboardsOfTheWorldAndFriends()
    {
        SavedGameWithFinds();
        IntoTheRoom();
        // a prop's story read: the prop counts as inspected
        Play("tap Prop_Terminal");
        // Reading the terminal's story marks it as inspected, which the achievements list then
        // shows by its id.
        TapThrough(2);
        Play("wait 1");

        // Opened by calling the controller, without a HUD button.
        SocialController.Instance.ShowLeaderboardUI();
        Play("wait 0.5");
        string achievements = PlayerLoop.Show();
        Assert.Contains("title: Achievements", achievements);
        Assert.Contains("scoreText: 01/01", achievements);
        Assert.Contains("title: Prop_Terminal", achievements);

        Play("tap Tab_Leaderboard_Scan", "wait 0.5");
        string scanners = PlayerLoop.Show();
        Assert.Contains("title: Top Scanners", scanners);
        Assert.Contains("title: World", scanners);
        // The player is ranked first in the world with a score of 1.
        Assert.Contains("rankText: 1", scanners);
        Assert.Contains("desc: 1", scanners);

        // btnSwitch turns the world list into the friends list.
        Play("tap btnSwitch");
        Assert.Contains("title: Friends", PlayerLoop.Show());

        Play("tap Tab_Leaderboard_Colle");
        Assert.Contains("title: Top Collectors", PlayerLoop.Show());

        Play("tap btnClose", "wait 0.5");
        Assert.DoesNotContain("Top Collectors", PlayerLoop.Show());
    }

    [Fact]
    public void TheSocialScreenStopsConnectingWhenTheLeaderboardDoesNotAnswerInTime()
    {
        SavedGameWithFinds();
        IntoTheRoom();
        SocialController.Instance.ShowLeaderboardUI();
        // Leaderboard requests made from here on get no answer until released; the screen itself
        // was opened first.
        Social.StandInLeaderboardsNeverAnswer = true;
        // At 0.5 + 19 = 19.5 s the spinner still shows, and 1.5 s later it is gone, so the wait
        // gives up in between and leaves the title without ranks.
        Play("wait 0.5", "tap Tab_Leaderboard_Scan", "wait 19");
        var connecting = GameObject.Find("connectingObj");
        Assert.True(connecting.activeInHierarchy);

        Play("wait 1.5");
        Assert.False(connecting.activeInHierarchy);
        string scanners = PlayerLoop.Show();
        Assert.Contains("title: Top Scanners", scanners);
        Assert.DoesNotContain("rankText", scanners);

        // its answer comes after the screen is closed
        Play("key Backspace");
        Social.StandInAnswerHeldLeaderboards();
        Play("wait 0.5");
        Assert.DoesNotContain("Top Scanners", PlayerLoop.Show());
        Assert.DoesNotContain("Exception", output.ToString());
    }

    // No prefab is built for the full notification: its labels are put in their buttons.
    static UINotificationFullController FullNotification()
    {
        var full = TSRootBehaviour<UIRootController>.Instance.notificationFullCtrl;
        full.okText.transform.SetParent(full.btnOk.transform);
        full.noText.transform.SetParent(full.btnNo.transform);
        return full;
    }

    [Fact]
    public void AFullNotificationWithOneButtonClosesOnTheOtherKeyToo()
    {
        Boot.BuildScene();
        Play(BootTime);
        int ends = 0;
        // With a single OK button, Backspace still ends the dialog, and the callback counts it.
        FullNotification().Show(new UINotificationFullController.Setting { OkLocalKey = "OK", EnableLocalKey = false, EndCallback = () => ends++ });
        Play("key Backspace", "wait 0.5");
        Assert.Equal(1, ends);
        // With a single No button, Return ends it too.
        FullNotification().Show(new UINotificationFullController.Setting { NoLocalKey = "No", EnableLocalKey = false, EndCallback = () => ends++ });
        Play("key Return", "wait 0.5");
        Assert.Equal(2, ends);
        // Once closed, the No button is no longer active.
        Assert.Null(GameObject.Find("btnNo"));
    }

    [Fact]
    public void AnInputDialogOverAnUnansweredConfirmHandsTheTypedTextToItsOwnCallback()
    {
        Boot.BuildScene();
        Play(BootTime);
        var notification = TSRootBehaviour<UIRootController>.Instance.notificationCtrl;
        bool? confirmed = null;
        string typed = null;
        // A confirm is shown and left unanswered, then an input dialog opens over it.
        notification.ShowConfirm(ConstValue.LOCKEY_EXITMAIN, ConstValue.SYSTEM_AVATAR_IMG, ConstValue.SYSTEM_AVATAR_NAME_LOCKEY, isYes => confirmed = isYes);
        notification.ShowConfirmInput(ConstValue.SYSTEM_AVATAR_IMG, ConstValue.SYSTEM_AVATAR_NAME_LOCKEY, ConstValue.LOCKEY_INPUT_REDEEM, (isYes, text) => typed = text);
        Play("wait 0.5", "type confirmInputValue ABCD", "tap confirmInputBtnYes", "wait 0.5");
        // The typed text goes to the input's callback, and the confirm's callback is never called.
        Assert.Equal("ABCD", typed);
        Assert.Null(confirmed);
    }

    [Fact]
    public void PausingSchedulesTheRemindersAtTheGamesDelaysAndResumingClearsThem()
    {
        SavedGameWithFinds();
        IntoTheRoom();
        // the saved game's progress carries two reminders, and a hint is on its way
        var hint = Singleton<HintV2Manager>.Instance.hintV2Info;
        // A hint in progress, started now, so its reminder is due.
        hint.isProcess = true;
        hint.startTicks = DateTime.Now.Ticks;

        Play("pause");
        var data = TSRootBehaviour<GameDataController>.Instance;
        // Each scheduled reminder is turned into its delay in whole seconds and its subtitle.
        var alarms = AndroidJavaObject.Scheduled.Select(a => a.Seconds + " " + a.SubTitle).ToList();
        // The delays are the GameDataController's fields cast to int.
        Assert.Contains((int)data.notificationTimeState1 + " The ship is waiting for you.", alarms);
        Assert.Contains((int)data.notificationTimeState2 + " The stars are still out there.", alarms);
        Assert.Contains((int)data.foundStarIntervalSec + " The robot is waiting for your next order.", alarms);

        Play("resume");
        // Resuming cancels them all.
        Assert.Empty(AndroidJavaObject.Scheduled);
    }

    [Fact]
    public void TheResultsTotalTimeCountsTheEarlierRunsThePlayerLeft()
    {
        SavedGameBeforeEarth();
        IntoTheRoom();
        // two minutes more, then the player leaves the app: the end of input
        PlayerLoop.Run(new System.IO.StringReader("wait 120"));

        PlayerLoop.Reset();
        IntoTheRoom();
        Play("tap goToSpaceBtn", "wait 5", "tap scanBtn", "wait 4", "tap reportCloseBtn", "wait 6");
        // The second run's results add the first run's time, which gives 3 minutes.
        Assert.Contains("totalTime: 3 minutes", PlayerLoop.Show());
    }

    [Fact]
    public void NoRemindersOnceEarthIsFoundAndNoHintReminderOnVeryEasy()
    {
        SavedGameWithFinds();
        IntoTheRoom();
        Singleton<HintV2Manager>.Instance.hintV2Info.isProcess = true;
        Singleton<HintV2Manager>.Instance.hintV2Info.startTicks = DateTime.Now.Ticks;
        // Very Easy leaves out the hint reminder, so only the two progress reminders remain, in
        // this order.
        Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode = EnumDifficultyMode.VERY_EASY;

        Play("pause");
        Assert.Equal(new[] { "The ship is waiting for you.", "The stars are still out there." }, AndroidJavaObject.Scheduled.Select(a => a.SubTitle));
        Play("resume");

        // Once Earth is found, pausing schedules nothing.
        Singleton<SaveInfoManager>.Instance.playerInfo.isFoundEarth = true;
        Play("pause");
        Assert.Empty(AndroidJavaObject.Scheduled);
    }

    [Fact]
    public void ScanningEarthEndsTheStoryWithResultsThenFollowUsThenTheMenuOffersTalk()
    {
        SavedGameBeforeEarth();
        IntoTheRoom();
        Play("tap goToSpaceBtn", "wait 5", "tap scanBtn", "wait 4");
        // The scan's report names the planet Earth.
        Assert.Contains("planetNameInput: Earth", PlayerLoop.Show());

        Play("tap reportCloseBtn", "wait 6");
        // Closing the report saves the find, then the results appear.
        Assert.True(Singleton<SaveHelper>.Instance.LoadFile<PlayerInfo>(SaveInfoManager.playInfoKey).isFoundEarth);
        string results = PlayerLoop.Show();
        Assert.Contains("earthText: OPUS-454 = Earth", results);
        Assert.Contains("totalColle: 2", results);
        // two of the four missions that count
        Assert.Contains("completePercent: 50%", results);

        // The results give way to follow-us, whose dismiss goes to the menu, where talk is now
        // offered.
        Play("tap closeBtn", "wait 6");
        Assert.DoesNotContain("earthText", PlayerLoop.Show());
        Play("tap dismissBtn", "wait 3");
        Assert.Null(GameObject.Find("dismissBtn"));
        Assert.Contains("continueText: Continue", PlayerLoop.Show());
        Assert.True(GameObject.Find("talkBtn").activeInHierarchy);
    }
}
