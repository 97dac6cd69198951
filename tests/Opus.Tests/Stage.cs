using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty stand-in scene with its own save folder, and reads what the game printed.
public abstract class Stage : IDisposable
{
    static readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();
    protected readonly string dataFolder = Path.Combine(Path.GetTempPath(), "opus-tests", Guid.NewGuid().ToString("N"));

    protected Stage()
    {
        Environment.SetEnvironmentVariable("OPUS_DATA", dataFolder);
        PlayerLoop.Reset();
        PeltaroServices.PeltaroServer.Start();
        PeltaroServices.PeltaroServer.Reset();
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

    public virtual void Dispose()
    {
        PlayerLoop.Reset();
        Console.SetOut(console);
    }
}
