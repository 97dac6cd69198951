using System;
using SolvoVik.Utilities;
using UnityEngine;

/// <summary>
/// 遊戲Controller: 房間與太空的流程
/// </summary>
public class GameController : TSRootBehaviour<GameController>
{
    #region public
    //房間
    public RoomController roomCtrl;
    //太空
    public SpaceController spaceCtrl;
    //太空的濾鏡是否開啟
    [HideInInspector]
    public bool enableFilter = false;
    #endregion

    #region Game
    /// <summary>
    /// 從主選單開始遊戲: 進入房間
    /// </summary>
    public void StartGame()
    {
        // TODO(issue 8): ResetRoom, the heroes' and pets' rooms, the intro cutscene (INTRO_CUTSCENE), SpaceTerminalNormalLaunch
        TSRootBehaviour<UIRootController>.Instance.ShowRoomHUD(true, Singleton<SaveInfoManager>.Instance.CheckCollectionNew());
        SetRoomInteractionActive(true);
    }

    /// <summary>
    /// 目前的進度資料
    /// </summary>
    public ProgressionEditor GetNowProgress()
    {
        return GoogleDataLinker.Instance.progressionEditorView.GetProgressData(Singleton<SaveInfoManager>.Instance.playerInfo.lastStoryId);
    }
    #endregion

    #region Room
    /// <summary>
    /// 開關房間的互動
    /// </summary>
    public void SetRoomInteractionActive(bool isActive)
    {
        roomCtrl.CanMoveCamera = isActive;
        // TODO(issue 8): the rest of the room's interaction (whether its props, avatars and pets take clicks)
    }

    /// <summary>
    /// 檢查劇情進度, 顯示劇情對話
    /// </summary>
    public void CheckStoryProgress(string storyId, Action callback, bool enableEntry = true)
    {
        // TODO(issue 8): the story dialogue of storyId and the progress it unlocks, then callback
    }

    /// <summary>
    /// 檢查角色對話進度
    /// </summary>
    public void CheckAvatarTalkProgress(EnumRoomAvatar avatar, Action callback)
    {
        // TODO(issue 8): the avatar's talk of the current progress, then callback
    }

    /// <summary>
    /// 更新IAP商品在房間的狀態
    /// </summary>
    public void UpdateIAPProduct(EnumProduct product, bool isEquip = true)
    {
        // TODO(issue 10): show the bought product in the room
    }

    /// <summary>
    /// 重置全部IAP商品在房間的狀態
    /// </summary>
    public void ResetAllIAPProduct()
    {
        // TODO(issue 10): reset every product shown in the room
    }
    #endregion

    #region Space
    /// <summary>
    /// 從房間進入太空
    /// </summary>
    public void EnterSpace()
    {
        // TODO(issue 9): the space terminal launch, the space and its HUD
    }

    /// <summary>
    /// 從太空回到房間
    /// </summary>
    public void BackRoom()
    {
        // TODO(issue 9): leave the space, back to the room and its HUD
    }

    /// <summary>
    /// 掃描目前鎖定的星星
    /// </summary>
    public void ScanStar()
    {
        // TODO(issue 9): scan the locked star, its report and collection
    }

    /// <summary>
    /// 檢查任務, 顯示任務面板
    /// </summary>
    public void CheckMission(bool isNew, Action callback, string targetStarId)
    {
        // TODO(issue 9): the mission dialog of the current missions, then callback
    }

    /// <summary>
    /// 重新定位按鈕
    /// </summary>
    public void RepositionBtnClick()
    {
        // TODO(issue 9): move the space camera back to its start position
    }

    /// <summary>
    /// 重置鎖定
    /// </summary>
    public void ResetLock()
    {
        // TODO(issue 9): release the locked star
    }

    /// <summary>
    /// 強制關閉濾鏡
    /// </summary>
    public void ForceDisableFilter()
    {
        enableFilter = false;
        // TODO(issue 9): turn the camera's filter effect off and update the tiles and the coordinate HUD
    }
    #endregion
}
