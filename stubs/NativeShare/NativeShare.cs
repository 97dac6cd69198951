// Stand-in for NativeShare (the OS share sheet): prints one line with what is shared and records it in NativeShare.Shared.
using System;
using System.Collections.Generic;
using UnityEngine;

public class NativeShare : MonoBehaviour
{
    public class SharedItem
    {
        public string kind;
        public string text;
        public string message;
    }

    // Everything handed to the share sheet since the last PlayerLoop.Reset (for tests).
    public static readonly List<SharedItem> Shared = new List<SharedItem>();

    static NativeShare()
    {
        PlayerLoop.Resetting += () => Shared.Clear();
    }

    public Texture2D GetScreenshotTexture()
    {
        return new Texture2D(Screen.width, Screen.height);
    }

    public void ShareScreenshot(string text, string message, Action callback)
    {
        Shared.Add(new SharedItem { kind = "screenshot", text = text, message = message });
        Console.WriteLine("NativeShare: screenshot text=\"" + text + "\" message=\"" + message + "\"");
        if (callback != null)
        {
            callback();
        }
    }
}
