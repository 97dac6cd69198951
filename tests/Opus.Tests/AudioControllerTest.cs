/*
 * Builds one GameObject carrying every audio table, an AudioManager and an AudioController, and
 * fills a few call types with named clips. It then checks the controller's lookups: the three loop
 * calls share the manager's sfxLoopAudioSource, so each one replaces the last clip. Missing
 * entries change nothing, the BGM switch lands after a wait, and snapshots map to mixer names.
 */
using UnityEngine;
using Xunit;

public class AudioControllerTest : Stage
{
    [Fact]
    public void FindsTheClipOfACallType()
    {
        var go = new GameObject("AudioController");
        var musicOn = new AudioClip { name = "MusicOn" };
        var runText = new AudioClip { name = "RunText" };
        var move = new AudioClip { name = "Move" };
        var mainMenu = new AudioClip { name = "MainMenu" };
        go.AddComponent<AudioDefault>().audioDatas.Add(new AudioDefault.AudioData { type = AudioDefault.AudioCallType.Option_MusicOn, clip = musicOn });
        go.AddComponent<AudioMission>().audioDatas.Add(new AudioMission.AudioData { type = AudioMission.AudioCallType.MissionItem_RunText, clip = runText });
        go.AddComponent<AudioNotification>();
        go.AddComponent<AudioRoomHUD>();
        var spaceHUD = go.AddComponent<AudioSpaceHUD>();
        spaceHUD.audioDatas.Add(new AudioSpaceHUD.AudioData { type = AudioSpaceHUD.AudioCallType.NavMovement_Click });
        spaceHUD.audioDatas.Add(new AudioSpaceHUD.AudioData { type = AudioSpaceHUD.AudioCallType.NavMovement_Move, clip = move });
        go.AddComponent<AudioBGM>().audioDatas.Add(new AudioBGM.AudioData(AudioBGM.AudioCallType.BGM_MAINMENU) { clip = mainMenu });
        var manager = go.AddComponent<AudioManager>();
        var audio = go.AddComponent<AudioController>();
        // The controller's manager is set by hand here; every play call below goes through it, so
        // this must come first.
        audio.audioManager = manager;
        // Kept once and checked after each call, since all three loop methods write to this same
        // source.
        var loop = manager.sfxLoopAudioSource;

        audio.PlayAudioDefaultLoop(AudioDefault.AudioCallType.Option_MusicOn);
        Assert.Same(musicOn, loop.clip);
        Assert.True(loop.isPlaying);
        audio.PlayAudioMissionLoop(AudioMission.AudioCallType.MissionItem_RunText);
        Assert.Same(runText, loop.clip);
        audio.PlayAudioSpaceLoop(AudioSpaceHUD.AudioCallType.NavMovement_Move);
        Assert.Same(move, loop.clip);
        // The space HUD's loop leaves the shared source at volume 0.
        Assert.Equal(0f, loop.volume);

        // a call type with no entry, or an entry without a clip, plays nothing
        audio.PlayAudioDefaultLoop(AudioDefault.AudioCallType.Option_MusicOff);
        // NavMovement_Click has an entry, added above, but that entry has no clip.
        audio.PlayAudioSpaceLoop(AudioSpaceHUD.AudioCallType.NavMovement_Click);
        // The notification and room HUD tables were added with no entries at all.
        audio.PlayAudioNotification(AudioNotification.AudioCallType.Confirm_BtnYes);
        audio.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnIAP);
        // Still the clip of the last loop call that found one.
        Assert.Same(move, loop.clip);

        // the BGM's clip comes in once the mixer has faded it out and back
        audio.PlayMainMenuBGM();
        // One second covers the fade out and back before the BGM source's clip is read.
        PlayerLoop.Wait(1f);
        Assert.Same(mainMenu, manager.bgmAudioSource.clip);
        Assert.Equal(AudioBGM.AudioCallType.BGM_MAINMENU, audio.currentBgm);

        // the mixer's snapshots are named after EnumAudioSnapShot
        audio.ChangeSnapshot(EnumAudioSnapShot.Silent);
        Assert.Equal("Snapshot_Silent", audio.masterMixer.currentSnapshotName);
    }
}
