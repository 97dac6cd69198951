/*
 * Boots the Main scene, drives it with scripted taps, keys and waits, and reads the printed UI
 * tree and the save files. Each test prepares its own start: no save for a first launch, or a save
 * edited through SavedGame before Boot.BuildScene. The first test changes CurrentUICulture, so the
 * value taken when the test class is built is put back in Dispose before the base cleanup.
 */
using System.Globalization;
using PeltaroServices;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Localization;
using SolvoVik.Utilities.Save;
using UnityEngine;
using Xunit;

// The Main scene as `dotnet run --project src` starts it: the boot, the main menu and its play callback.
public class MainControllerTest : Stage
{
    // splashes (1.8 s each), the loader's typed message and the login
    const string BootTime = "wait 9";

    readonly CultureInfo culture = CultureInfo.CurrentUICulture;

    public override void Dispose()
    {
        CultureInfo.CurrentUICulture = culture;
        base.Dispose();
    }

    /// <summary>
    /// The guest id comes from the saved device id; the menu prints it as its version text, which
    /// is what the tests compare against.
    /// </summary>
    static string AccountId()
    {
        return PeltaroServer.GuestAccountId(Singleton<SaveInfoManager>.Instance.DeviceId);
    }

    [Fact]
    public void FirstLaunchShowsTheSplashesTheLanguageChoiceAndTheLoaderThenTheMenu()
    {
        // before a language is chosen the texts are in the device's language
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Boot.BuildScene();

        // The times add up: at 1 s the first splash shows, at 2.5 s the second, and at 4.5 s both
        // 1.8 s splashes are past and the language choice is up.
        Play("wait 1");
        Assert.Contains("Healthy gaming advice", PlayerLoop.Show());
        Play("wait 1.5");
        Assert.Contains("please wear headphones", PlayerLoop.Show());
        Play("wait 2");
        string languages = PlayerLoop.Show();
        Assert.Contains("Language_EN: English", languages);
        Assert.Contains("Language_CHS: 简体中文", languages);

        // The tap switches the loader's message to Chinese at once.
        Play("tap Language_CHS", "wait 1");
        Assert.Contains("loaderText/msgText: 正在", PlayerLoop.Show());

        Play(BootTime);
        string menu = PlayerLoop.Show();
        Assert.Contains("playText: 开始游戏", menu);
        Assert.Contains("versionText: " + AccountId(), menu);
        // A first launch has no save, so the menu offers only play.
        Assert.DoesNotContain("continueText", menu);
        Assert.DoesNotContain("restartBtn", menu);
        Assert.DoesNotContain("Language_", menu);
        Assert.DoesNotContain("msgText", menu);
        // The language tapped on the first screen is what the option file holds.
        Assert.Equal(EnumLanguage.CHS, Singleton<SaveHelper>.Instance.LoadFile<OptionInfo>(SaveInfoManager.optionInfoKey).language);
    }

    [Fact]
    public void PlayStartsANewGameThroughTheModeChoiceIntoTheRoom()
    {
        Boot.BuildScene();
        // A new game goes through play, then free play, then the mode list; wait 4.5 reaches the
        // language choice, as above.
        Play("wait 4.5", "tap Language_EN", BootTime, "tap playBtn", "wait 1", "tap freeBtn", "wait 1");
        string modes = PlayerLoop.Show();
        Assert.Contains("title: Choose a mode", modes);
        Assert.Contains("Mode_VERY_EASY/title: Very Easy", modes);
        Assert.Contains("Mode_EASY/title: Easy", modes);
        Assert.Contains("Mode_HARD/title: Hard", modes);
        // NONE is never offered as a button.
        Assert.Null(GameObject.Find("Mode_NONE"));

        // a mode's first tap selects it, the second confirms it
        Play("tap Mode_HARD");
        // The first tap shows the mode's description without starting the game.
        Assert.Contains("description: Hints are rare", PlayerLoop.Show());
        Play("tap Mode_HARD", "wait 1");
        Assert.DoesNotContain("Mode_", PlayerLoop.Show());
        Assert.DoesNotContain("playText", PlayerLoop.Show());
        Assert.Contains("msgText: Waking up", PlayerLoop.Show());

        Play("wait 40"); // the loader, then the intro cutscene and the space terminal's first launch
        Assert.DoesNotContain("msgText", PlayerLoop.Show());
        Assert.True(TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.gameObject.activeInHierarchy);
        // The confirmed mode is in the option file, and a player save now exists.
        Assert.Equal(EnumDifficultyMode.HARD, Singleton<SaveHelper>.Instance.LoadFile<OptionInfo>(SaveInfoManager.optionInfoKey).difficultyMode);
        Assert.NotNull(Singleton<SaveHelper>.Instance.LoadFile<PlayerInfo>(SaveInfoManager.playInfoKey));
    }

    [Fact]
    public void ASecondRunSkipsTheLanguageChoiceAndContinuesIntoTheRoom()
    {
        // first run: a new game is played
        Boot.BuildScene();
        // The first run stops 6 s after the mode choice, before the intro ends; RoomTest's new
        // game needs 6 + 34 s to reach the room.
        Play("wait 4.5", "tap Language_EN", BootTime, "tap playBtn", "wait 1", "tap freeBtn", "wait 1", "tap Mode_EASY", "wait 6");
        // Reset ends the run, but the save files outlive it, as the second run's menu shows.
        PlayerLoop.Reset();

        // second run
        Boot.BuildScene();
        Play("wait 4.5");
        // With a saved language, nothing asks for one at 4.5 s.
        Assert.DoesNotContain("Language_", PlayerLoop.Show());
        Play(BootTime);
        string menu = PlayerLoop.Show();
        Assert.Contains("continueText: Continue", menu);
        Assert.Contains("restartBtn: Restart", menu);
        Assert.Contains("versionText: " + AccountId(), menu);
        Assert.DoesNotContain("playText", menu);
        // Earth is not found in this save, so there is no talk button.
        Assert.DoesNotContain("talkBtn", menu);

        Play("tap playBtn", "wait 1");
        // The saved mode is used, so the list is not shown again.
        Assert.DoesNotContain("Mode_", PlayerLoop.Show());
        Play("wait 40"); // the intro again: the first run left before it ended
        Assert.True(TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.gameObject.activeInHierarchy);
    }

    [Fact]
    public void RestartAsksToConfirmThenWipesTheProgressButKeepsThePurchases()
    {
        // SavedGame edits a save before the scene is built: here the full game is bought and a
        // second room is open and current.
        SavedGame(save =>
        {
            save.AddProduct(EnumProduct.FULL_GAME);
            save.AddRoom("Tile02_PlanetsRoom");
            save.playerInfo.currentRoom = "Tile02_PlanetsRoom";
        });
        Boot.BuildScene();
        // With a saved game, BootTime alone reaches the menu.
        Play(BootTime, "tap restartBtn", "wait 1");
        Assert.Contains("confirmMsgText: Start over from the beginning?", PlayerLoop.Show());

        Play("tap confirmBtnYes", "wait 2");
        string menu = PlayerLoop.Show();
        Assert.Contains("playText: Play", menu);
        Assert.DoesNotContain("continueText", menu);
        Assert.DoesNotContain("restartBtn", menu);
        Assert.DoesNotContain("confirmMsgText", menu);

        var saved = Singleton<SaveHelper>.Instance.LoadFile<PlayerInfo>(SaveInfoManager.playInfoKey);
        // Purchases survive, while the rooms, the current room and the mode go back to their
        // starting values.
        Assert.True(saved.products[EnumProduct.FULL_GAME]);
        Assert.Equal(new[] { ConstValue.FIRSTROOM_NAME }, saved.rooms);
        Assert.Equal(ConstValue.FIRSTROOM_NAME, saved.currentRoom);
        Assert.Equal(EnumDifficultyMode.NONE, Singleton<SaveHelper>.Instance.LoadFile<OptionInfo>(SaveInfoManager.optionInfoKey).difficultyMode);

        // the menu now starts a new game: with the full game kept, the mode is chosen again at once
        Play("tap playBtn", "wait 1");
        // Unlike the new game above, no free-play step comes between play and the modes.
        Assert.Contains("Mode_EASY/title: Easy", PlayerLoop.Show());
    }

    [Fact]
    public void EscapeOnTheMenuAsksToQuitAndConfirmingEndsTheProgram()
    {
        // An unedited save.
        SavedGame(null);
        Boot.BuildScene();
        Play(BootTime, "key Escape", "wait 1");
        Assert.Contains("confirmMsgText: Quit the game?", PlayerLoop.Show());

        // Execute returns false here, because confirming the quit ends the program and the loop
        // stops.
        Assert.False(PlayerLoop.Execute("tap confirmBtnYes"));
    }

    [Fact]
    public void TalkIsOfferedOnceEarthIsFound()
    {
        // Only the Earth flag is set, and the menu then offers talk.
        SavedGame(save => save.playerInfo.isFoundEarth = true);
        Boot.BuildScene();
        Play(BootTime);
        Assert.Contains("talkBtn: Talk", PlayerLoop.Show());

        Play("tap talkBtn", "wait 0.5");
        // The talk window prints its text under UITalkController.
        Assert.Contains("UITalkController/talkText: Thank you for finding Earth with us.", PlayerLoop.Show());

        Play("tap closeTalkBtn", "wait 0.5");
        // Closing removes the window, but the talk button stays.
        Assert.DoesNotContain("UITalkController", PlayerLoop.Show());
        Assert.Contains("talkBtn: Talk", PlayerLoop.Show());
    }
}
