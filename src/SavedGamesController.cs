using System;
using SolvoVik.Utilities;
using UnityEngine;

/// <summary>
/// 雲端存檔
/// The Android build carries no saved-games service (the project has no cloud plug-in), which is why the option
/// screen hides its cloud buttons: a save or load asked anyway reports that it failed.
/// </summary>
public class SavedGamesController : Singleton<SavedGamesController>
{
    /// <summary>
    /// 存檔到雲端
    /// </summary>
    public void SaveToCloud(Action<bool> callback)
    {
        Debug.LogWarning("SavedGames SaveToCloud: no cloud service on this platform");
        if (null != callback)
        {
            callback(false);
        }
    }

    /// <summary>
    /// 從雲端讀檔
    /// </summary>
    public void LoadFromCloud(Action<bool> callback)
    {
        Debug.LogWarning("SavedGames LoadFromCloud: no cloud service on this platform");
        if (null != callback)
        {
            callback(false);
        }
    }
}
