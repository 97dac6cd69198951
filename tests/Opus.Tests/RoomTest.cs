/*
 * Each test reaches the room either through a full new game or through IntoTheRoom, which saves a
 * game past the intro and continues it. Play scripts the taps, keys and waits; the checks read the
 * printed UI tree, the RoomController or the save file. Saved reads the file anew on each call, so
 * a value checked through it was written by the game. The in-memory player on SaveInfoManager is
 * changed directly where a test needs a state without saving it.
 */
using System;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Save;
using UnityEngine;
using Xunit;

// The room as the start builds it: the intro of a new game, the props' stories, Emeth's and Lisa's talk, the scroll
// between rooms, the locked IAP prop and the way back to the title; then the story engine's branches.
public class RoomTest : Stage
{
    // the splashes, the loader and the login of a saved game
    const string BootTime = "wait 9";

    static PlayerInfo Saved()
    {
        return Singleton<SaveHelper>.Instance.LoadFile<PlayerInfo>(SaveInfoManager.playInfoKey);
    }

    static RoomController Room()
    {
        return TSRootBehaviour<GameController>.Instance.roomCtrl;
    }

    // A game saved after the intro (prepared as the player left it), continued into the room.
    void IntoTheRoom(Action<PlayerInfo> prepare = null)
    {
        SavedGame(save =>
        {
            // UNSTABLE is the state a new game has after the intro (see the first test); prepare
            // runs after it, so a test can put in another state.
            save.playerInfo.roomVoltageState = VoltageState.UNSTABLE;
            prepare?.Invoke(save.playerInfo);
        });
        ContinueIntoTheRoom();
    }

    [Fact]
    public void ANewGameLandsInTheRoomAfterTheIntroAndAPropsStorySavesTheProgressItAdvances()
    {
        Boot.BuildScene();
        Play("wait 4.5", "tap Language_EN", BootTime, "tap playBtn", "wait 1", "tap freeBtn", "wait 1", "tap Mode_EASY", "wait 6");
        // Six seconds after the mode choice, the intro still hides the HUD.
        Assert.False(TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.gameObject.activeInHierarchy);

        // the intro cutscene, then the space terminal's first launch
        Play("wait 34");
        // Now the HUD is up and nothing in the database is new.
        Assert.Contains("roomHUDPrefab(Clone)/databaseNewCnt: 0", PlayerLoop.Show());
        // Once the intro has played, its key is not in the saved progress.
        Assert.DoesNotContain(EnumGameProgress.INTRO_CUTSCENE, Saved().progressKeys);
        Assert.Equal(VoltageState.UNSTABLE, Saved().roomVoltageState);

        Play("tap Prop_Projector", "wait 2");
        Assert.Contains("storyDialogPrefab(Clone)/avatarName: Ship", PlayerLoop.Show());
        Assert.Contains("storyDialogPrefab(Clone)/storyText: The projector is still warm.", PlayerLoop.Show());
        Play("tap storyNextBtn", "wait 2");
        Assert.Contains("storyText: Lisa? Can you hear me?", PlayerLoop.Show());
        // Mid-dialog, the story is not yet saved as reported.
        Assert.Null(Saved().storyReportIds.Find(id => id == "Prop_Projector"));

        // the last line ends the dialog; the Planets Room it opens is shown, Lisa's memory plays, then the room takes taps again
        Play("tap storyNextBtn");
        TapThrough(4);
        // Twelve seconds cover Lisa's memory, after which the camera moves again.
        Play("wait 12");
        Assert.DoesNotContain("storyText", PlayerLoop.Show());
        Assert.True(Room().CanMoveCamera);
        PlayerInfo saved = Saved();
        Assert.Contains("Prop_Projector", saved.storyReportIds);
        // One story puts the report id, the heroine progress key, a room and the last story id
        // into the save.
        Assert.Contains(EnumGameProgress.HEROINE_SHOW, saved.progressKeys);
        Assert.Contains("Tile02_PlanetsRoom", saved.rooms);
        Assert.Equal("Prop_Projector", saved.lastStoryId);
    }

    [Fact]
    public void EmethAndLisaTalkOfTheCurrentProgressAndLisaOnlyOnceSheShowsUpWithTheSecondMemory()
    {
        IntoTheRoom();
        Play("tap Emeth", "wait 2");
        Assert.Contains("avatarName: Emeth", PlayerLoop.Show());
        Assert.Contains("storyText: Where is everyone?", PlayerLoop.Show());
        TapThrough(1);

        // Lisa's projection is not on yet: tapping her plays nothing
        Play("tap Lisa", "wait 2");
        Assert.DoesNotContain("storyText", PlayerLoop.Show());

        // The projector's story, its tap-through and 12 s for the memory turn Lisa's projection
        // on.
        Play("tap Prop_Projector");
        TapThrough(6);
        Play("wait 12", "tap Lisa", "wait 2");
        Assert.Contains("avatarName: Lisa", PlayerLoop.Show());
        Assert.Contains("storyText: Let's find Earth together.", PlayerLoop.Show());

        // her talk plays Season 1's second memory after the projector's first, then ends the free part
        TapThrough(3);
        Play("wait 12");
        // Memories are kept in the order found: the projector's first, then the talk's.
        Assert.Equal(new[] { "Memory_01", "Memory_02" }, Saved().memoryInfos["Series_Season1"].ConvertAll(m => m.stardId));
        // Her talk also adds the paywall progress.
        Assert.Contains(EnumGameProgress.PAYWALL, Saved().progressKeys);
        Play("tap Emeth", "wait 2");
        Assert.Contains("storyText: Lisa is back!", PlayerLoop.Show());
        TapThrough(1);
        Assert.Equal("Talk_Lisa_Projector", Saved().currentHeroineTalk);
    }

    [Fact]
    public void TheKeysScrollTheRoomToTheNextRoomAndStopAtTheLastOne()
    {
        // Two rooms are open, so the scroll has exactly one room to go.
        IntoTheRoom(info => info.rooms.Add("Tile02_PlanetsRoom"));
        Transform layer = Room().roomLayers[0].transform;
        Assert.Equal(0f, layer.position.y, 1);

        // Far more presses than one room's scroll takes: the layer must stop at the last room,
        // where its y rests at 12.4.
        for (int i = 0; i < 300; i++)
        {
            Play("key DownArrow");
        }
        Play("wait 3");
        Assert.Equal(12.4f, layer.position.y, 1);

        // The same count upward brings it back to 0 and no further.
        for (int i = 0; i < 300; i++)
        {
            Play("key UpArrow");
        }
        Play("wait 3");
        Assert.Equal(0f, layer.position.y, 1);
    }

    [Fact]
    public void ALayerPastItsUpperEdgeComesBackToWhereItsFirstTileIsAtTheTop()
    {
        IntoTheRoom();
        RoomLayerBase layer = Room().roomLayers[0];
        // The first tile is lowered 2 below its layer, so ResetLayer moves the layer up by that 2
        // to put the tile at the top again; 3 s let the move finish.
        layer.tiles[0].transform.localPosition = new Vector3(0f, -2f, 0f);
        layer.ResetLayer();
        Play("wait 3");
        Assert.Equal(2f, layer.transform.position.y, 1);
    }

    [Fact]
    public void APropPressedAgainWhileItsPressPlaysComesBackToItsSize()
    {
        IntoTheRoom();
        // The second tap lands while the first press plays, the close only dismisses what the
        // first tap opened, and the scale still ends at 1.
        Play("tap Prop_AboutUs", "tap Prop_AboutUs", "wait 1", "tap closeBtn", "wait 1");
        Assert.Equal(1f, GameObject.Find("Prop_AboutUs").transform.localScale.x, 3);

        // The same holds for the terminal.
        Play("tap Prop_Terminal", "tap Prop_Terminal", "wait 1");
        Assert.Equal(1f, GameObject.Find("Prop_Terminal").transform.localScale.x, 3);
    }

    [Fact]
    public void ALockedIAPPropOffersItsUnlockAndStaysLockedWhenThePurchaseEndsUnpaid()
    {
        IntoTheRoom();
        var antenna = GameObject.Find("Prop_Antenna").GetComponent<RoomPropIAPBase>();
        // The lock shows before any tap.
        Assert.True(antenna.lockObj.activeSelf);

        Play("tap Prop_Antenna", "wait 2");
        Assert.Contains("storyText: A spare antenna, locked in its case.", PlayerLoop.Show());
        TapThrough(1);
        // After its story the prop offers its unlock, and the room's camera is held while the
        // offer is up.
        Assert.Contains("unlockContentText: Unlock the antenna for Emeth?", PlayerLoop.Show());
        Assert.False(Room().CanMoveCamera);

        // bought through the shop's item, the purchase ends unpaid
        Play("tap btns_0", "wait 2");
        Assert.Contains("unlockContentText: Unlock the antenna for Emeth?", PlayerLoop.Show());
        // No product is recorded, and the lock stays.
        Assert.False(Saved().products.ContainsKey(EnumProduct.HAT_EMETH));
        Assert.True(antenna.lockObj.activeSelf);
        Assert.False(antenna.unlockObj.activeSelf);

        // No closes the offer and frees the camera.
        Play("tap unlockNoBtn", "wait 1");
        Assert.DoesNotContain("unlockContentText", PlayerLoop.Show());
        Assert.True(Room().CanMoveCamera);
    }

    [Fact]
    public void TheAboutUsPropOpensAboutUsAndItsCloseGivesTheRoomBack()
    {
        IntoTheRoom();
        Play("tap Prop_AboutUs", "wait 1");
        Assert.Contains("creditBtnText: Credits", PlayerLoop.Show());
        Assert.False(Room().CanMoveCamera);

        Play("tap closeBtn", "wait 1");
        Assert.DoesNotContain("creditBtnText", PlayerLoop.Show());
        Assert.True(Room().CanMoveCamera);
    }

    [Fact]
    public void EscapeInTheRoomAsksToGoBackToTheTitle()
    {
        IntoTheRoom();
        Play("key Escape", "wait 1");
        Assert.Contains("confirmMsgText: Go back to the title?", PlayerLoop.Show());

        Play("tap confirmBtnYes", "wait 2");
        Assert.Contains("continueText: Continue", PlayerLoop.Show());
        // The room's HUD is gone, and the room itself is inactive.
        Assert.DoesNotContain("databaseNewCnt", PlayerLoop.Show());
        Assert.False(Room().gameObject.activeInHierarchy);
    }

    [Fact]
    public void AStorysEventsRunOnlyTheFirstTimeItIsSeen()
    {
        IntoTheRoom();
        Play("tap Prop_Terminal");
        TapThrough(2);
        // The terminal's first viewing sets the power state, and that state is saved.
        Assert.Equal(VoltageState.NORMAL, Saved().roomVoltageState);

        // seen already: the lines play again, the power state they set is not set again
        Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState = VoltageState.UNSTABLE;
        Play("tap Prop_Terminal", "wait 2");
        Assert.Contains("storyText: Power restored to the ship.", PlayerLoop.Show());
        TapThrough(2);
        // The in-memory state stays as the test set it.
        Assert.Equal(VoltageState.UNSTABLE, Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState);
        // The story id is recorded once, though the story was seen twice.
        Assert.Single(Saved().storyReportIds.FindAll(id => id == "Prop_Terminal"));
    }

    [Fact]
    public void TheRoomsVoltageStatePicksTheAlertAndWeakStories()
    {
        // ALERT replaces the UNSTABLE that IntoTheRoom sets, and the HUD must still come up.
        IntoTheRoom(info => info.roomVoltageState = VoltageState.ALERT);
        Assert.True(TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.gameObject.activeInHierarchy);
        Play("tap Prop_Terminal", "wait 2");
        Assert.Contains("storyText: Warning: the reactor is overheating!", PlayerLoop.Show());
        TapThrough(1);

        // The state is changed in memory only; the story is picked at the tap, so the next tap
        // already follows it.
        Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState = VoltageState.UNSTABLE;
        Play("tap BlackLight", "wait 2");
        Assert.Contains("storyText: This room has no power.", PlayerLoop.Show());
        TapThrough(1);

        Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState = VoltageState.WEAK;
        Play("tap BlackLight", "wait 2");
        Assert.Contains("storyText: The lights flicker: the power is weak.", PlayerLoop.Show());
        TapThrough(1);

        // out of the alert, the terminal tells its own story again
        Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState = VoltageState.UNSTABLE;
        Play("tap Prop_Terminal", "wait 2");
        Assert.Contains("storyText: Power restored to the ship.", PlayerLoop.Show());
    }

    [Fact]
    public void TheProjectorsStoryAddsLisasMemoryAndPlaysItsSlides()
    {
        IntoTheRoom();
        Play("tap Prop_Projector");
        TapThrough(6);
        Play("wait 6");
        // Six seconds after the story, the first memory's cutscene still plays and the camera is
        // held.
        Assert.Equal(CinemaDirector.Cutscene.CutsceneState.Playing, GameObject.Find("Memory_01").GetComponent<CinemaDirector.Cutscene>().State);
        Assert.False(Room().CanMoveCamera);

        // After six more seconds it has ended: the room moves again, and the memory is saved under
        // Season 1.
        Play("wait 6");
        Assert.True(Room().CanMoveCamera);
        Assert.Contains("Memory_01", Saved().memoryInfos["Series_Season1"].ConvertAll(m => m.stardId));
    }
}
