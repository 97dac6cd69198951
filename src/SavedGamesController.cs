using System;
using SolvoVik.Utilities;

/// <summary>
/// 雲端存檔
/// </summary>
public class SavedGamesController : Singleton<SavedGamesController>
{
    /// <summary>
    /// 存檔到雲端
    /// </summary>
    public void SaveToCloud(Action<bool> callback)
    {
        // TODO(issue 11): save the game to the cloud, then callback(isSuccess)
    }

    /// <summary>
    /// 從雲端讀檔
    /// </summary>
    public void LoadFromCloud(Action<bool> callback)
    {
        // TODO(issue 11): load the game from the cloud, then callback(isSuccess)
    }
}
