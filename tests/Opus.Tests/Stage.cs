using System;
using System.IO;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Localization;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty stand-in scene with its own save folder, and reads what the game printed.
public abstract class Stage : IDisposable
{
    /// <summary>
    /// The real console, captured once for the class and put back in Dispose.
    /// </summary>
    static readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();
    /// <summary>
    /// A fresh folder for each test, so no save carries over between tests.
    /// </summary>
    protected readonly string dataFolder = Path.Combine(Path.GetTempPath(), "opus-tests", Guid.NewGuid().ToString("N"));

    protected Stage()
    {
        // Set before anything boots, so the game saves into this test's folder.
        Environment.SetEnvironmentVariable("OPUS_DATA", dataFolder);
        PlayerLoop.Reset();
        PeltaroServices.PeltaroServer.Start();
        // Reset after Start clears the requests and deals an earlier test left on the server.
        PeltaroServices.PeltaroServer.Reset();
        // Redirected last, so output holds only what this test's game printed.
        Console.SetOut(output);
    }

    // Runs typed actions as a player would, one a line.
    protected void Play(params string[] actions)
    {
        foreach (var action in actions)
        {
            PlayerLoop.Execute(action);
        }
    }

    // Taps through a story's lines: the first tap shows the whole line, the next one goes on.
    protected void TapThrough(int lines)
    {
        for (int i = 0; i < lines; i++)
        {
            // Two taps for each line.
            Play("tap storyNextBtn", "tap storyNextBtn");
        }
    }

    // A game saved by an earlier run, past the intro, in English on Easy; the scene is built afresh after it.
    protected static void SavedGame(Action<SaveInfoManager> prepare)
    {
        var save = Singleton<SaveInfoManager>.Instance;
        save.InitialDeviceId();
        save.InitPlayerInfo();
        save.RemoveProgress(EnumGameProgress.INTRO_CUTSCENE);
        prepare?.Invoke(save);
        save.SaveGame();
        save.optionInfo.language = EnumLanguage.EN;
        save.optionInfo.difficultyMode = EnumDifficultyMode.EASY;
        save.SaveOptionInfo();
        // Resetting the scene makes the next boot load the game and the options from disk.
        PlayerLoop.Reset();
    }

    // Boots the Main scene and continues the saved game from the menu into the room.
    protected void ContinueIntoTheRoom()
    {
        Boot.BuildScene();
        // Nine seconds for the menu, twelve for the way into the room.
        Play("wait 9", "tap playBtn", "wait 12");
    }

    public virtual void Dispose()
    {
        PlayerLoop.Reset();
        Console.SetOut(console);
    }
}
