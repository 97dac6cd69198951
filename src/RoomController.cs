/*
 * Moves a vertically scrolling room scene and keeps what it shows in step with the save data.
 * Touch drags, mouse scroll, keyboard input and a looping idle tween all go through CameraMove,
 * which scales the value and adds it as force to every entry in roomLayers. Touch input is sampled
 * in Update into originTouchPos and isMove, then used in FixedUpdate, so both loops must run for a
 * drag to move the layers. Values read from SaveInfoManager decide which rooms play lit or
 * BLACKOUT animations, which colliders are on, where hero, heroine and pets are parented, and
 * which bought props and skins appear. showRooms and showRoomAnis are paired by index, which Awake
 * checks by count and name.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// 房間Controller
/// </summary>
public class RoomController : TSBaseBehaviour
{
    #region public
    //cutscene控制器
    public RoomCutsceneCtrl roomCutsceneCtrl;
    public RoomSpaceTerminalController roomSpaceTerminalCtrl;
    //打電話用的Lisa
    public GameObject bigLisaObj;
    public GameObject middleLisaObj;
    //火焰狀態Filter
    public GameObject burningFilter;
    public GameObject roomStateWeakFilter;
    public RoomAvatarController heroCtrl;
    public RoomAvatarController heroineCtrl;
    /// <summary>
    /// Set in Update once the first touch reports a Moved phase, and cleared whenever no touch is
    /// down; FixedUpdateCameraMove applies drag movement only while this and CanMoveCamera are both
    /// true.
    /// </summary>
    public bool isMove = false;
    /// <summary>
    /// Backing field for CanMoveCamera, which gates every camera input handler and both back-button
    /// paths.
    /// </summary>
    private bool _canMoveCamera = false;
	/// <summary>
	/// Single slot shared by the three head products; CreateIAPProduct refuses to build another
	/// while it is non-null, so EquipAvatarProduct must destroy and clear it before a different
	/// head product can be created.
	/// </summary>
	private RoomAvatarIAPBase iapEmethHat;
    /// <summary>
    /// Slot for the body product instance, handled the same way as the head slot.
    /// </summary>
    private RoomAvatarIAPBase iapEmethBody;
    public Action onIapEmethHatUpdate;
	/// <summary>
	/// Slot shared by the two heroine head products, attached under heroineCtrl rather than
	/// heroCtrl.
	/// </summary>
	private RoomAvatarIAPBase iapLisaSpecial;
    //快照用
    public GameObject dogObj;
    public GameObject catObj;
    public RoomPropIAPBase twitterObj;
    public RoomPropIAPBase facebookObj;
    public RoomPropIAPBase weiboObj;
    public RoomPropIAPBase instagramObj;
    public RoomPropIAPBase youtubeObj;
    /// <summary>
    /// Position of roomLayers[0] recorded when a zero keyboard value arrives;
    /// CheckTutorialMoveKeyboard measures the Y distance from it to decide whether the keyboard
    /// tutorial is done.
    /// </summary>
    public Vector3 moveOriginV3; //運算矩陣用的原始點
    public bool CanMoveCamera
    {
        get { return _canMoveCamera; }
        set
        {
            _canMoveCamera = value;
            //剛剛換成可移動時 先防止Back鍵
            if (_canMoveCamera)
            {
                enableAndroidBackBtn = false;
                // Setting true starts a 0.1 second coroutine that holds enableAndroidBackBtn
                // false, so FixedUpdateAndroidBackBtnDown ignores back presses in that window;
                // setting false only stops input and leaves the flag alone.
                StartCoroutine(TSUtil.WaitForSeconds(0.1f, () =>
                {
                    enableAndroidBackBtn = true;
                }));
            }
        }
    }
    /// <summary>
    /// Layers that every camera input pushes. Index 0 is the reference for the keyboard tutorial
    /// distance, and in the move sequences its tween is appended while the others are joined to run
    /// alongside it.
    /// </summary>
    public List<RoomLayerBase> roomLayers = new List<RoomLayerBase>();
    public event Action<bool, float, float> onCameraMove;
    /// <summary>
    /// Current idle-sway tween; null means no tween exists, and EnableCameraStandby builds one when
    /// it is needed.
    /// </summary>
    private Tweener roomCamStandbyTW;
    #endregion

    #region private
    /// <summary>
    /// Screen position recorded by Update on each Moved phase; FixedUpdateCameraMove subtracts it
    /// from the current touch, so the applied delta is the travel since the last position Update
    /// stored.
    /// </summary>
    Vector3 originTouchPos = Vector3.zero;
    //防止马上播放背景音效又狂播Back鍵音效bug
    private bool enableAndroidBackBtn = true;
    #endregion

    #region Unity
    void Awake()
    {
        //把所有Sorting關起來
        SortingGroup[] sortings = cacheGameObj.GetComponentsInChildren<SortingGroup>();
        // GetComponentsInChildren without an includeInactive argument only finds SortingGroups on
        // active objects, so groups under inactive children keep their current state.
        for (int i = 0; i < sortings.Length; i++)
        {
            sortings[i].enabled = false;
        }
        // Pets start hidden; ShowRoomsAniState or UpdateProduct turns them on later from the saved
        // ownership and equip flags.
        dogObj.SetActive(false);
        catObj.SetActive(false);
        twitterObj.ResetObjectStatus();
        facebookObj.ResetObjectStatus();
        weiboObj.ResetObjectStatus();
        //检查房间列表是否一致
        if (showRooms.Count != showRoomAnis.Count)
        {
            Debug.LogError("showRooms count != showRoomAnis count");
        }
        // Only logs errors and does not stop. The loop reads showRoomAnis by the same index i, so
        // it assumes that list is at least as long as showRooms; OpenRoom relies on the same index
        // pairing.
        for (int i = 0; i < showRooms.Count; i++)
        {
            if (showRooms[i].name != showRoomAnis[i].name)
            {
                Debug.LogError("showRooms name != showRoomAnis name : " + i);
            }
        }
        // The social props are hidden after their state reset; only UpdateProduct calls
        // ResetObjectStatus on them again.
        twitterObj.gameObject.SetActive(false);
        facebookObj.gameObject.SetActive(false);
        weiboObj.gameObject.SetActive(false);
        instagramObj.gameObject.SetActive(false);
        youtubeObj.gameObject.SetActive(false);
    }
    /// <summary>
    /// Subscribes to the platform input events each time the object is enabled; OnDisable removes
    /// them, so the handlers never stack across enable cycles.
    /// </summary>
    void OnEnable()
    {
        RegisterPlatformCtrl();
    }
    void OnDisable()
    {
        UnRegisterPlatformCtrl();
    }
    /// <summary>
    /// Removing the handlers again after OnDisable does nothing, because C# ignores removal of a
    /// delegate that is not subscribed.
    /// </summary>
    void OnDestroy()
    {
        UnRegisterPlatformCtrl();
    }
    /// <summary>
    /// Update only samples the touch state; the movement it implies is applied later in
    /// FixedUpdate.
    /// </summary>
    void Update()
    {
        UpdateCameraMove();
    }


    void FixedUpdate()
    {
        // Applies touch drag force and polls the Android back button at the fixed timestep, after
        // Update has stored the touch data.
        FixedUpdateCameraMove();
        FixedUpdateAndroidBackBtnDown();
    }
    #endregion

    #region setter as getter
    #endregion


    #region Init
    public void RegisterCameraMove(Action<bool, float, float> callback)
    {
        // Removing before adding means repeated RegisterCameraMove calls with the same callback
        // leave exactly one subscription, since removal of an absent delegate is a no-op.
        onCameraMove -= callback;
        onCameraMove += callback;
    }

    public void DeregisterCameraMove(Action<bool, float, float> callback)
    {
        onCameraMove -= callback;
    }

    /// <summary>
    /// 對所有房間圖層施加移動的力
    /// </summary>
    /// <param name="moveValue">施加的力</param>
    /// <param name="speedRate">施加的係數</param>
    /// <param name="drag">摩擦係數 越大越快變0</param>
    private void CameraMove(float moveValue, float speedRate, float drag)
    {
        //当有足够大力道移动时 停掉射线侦测
        var moveForce = Math.Abs(moveValue);
        // A magnitude above 1 turns the camera raycaster off, so room objects stop taking pointer
        // hits during a strong move; only UpdateCameraMove turns it back on, once no touch
        // remains.
        if (moveForce > 1)
        {
            TSRootBehaviour<CameraGroupController>.Instance.EnableRaycaster(false);
        }
        // Example: a scroll value of -3 with speedRate 0.5 gives -1.5, and every layer gets that
        // same value with the same drag; each layer's AddForce decides how it turns into motion.
        float addValue = moveValue * speedRate;
        for (int i = 0; i < roomLayers.Count; i++)
        {
            roomLayers[i].AddForce(addValue, drag);
        }
    }
    #endregion

    #region override func

    #endregion

    #region event call
    #endregion

    #region private func
    /// <summary>
    /// The handlers check CanMoveCamera themselves, so events keep arriving while the camera is
    /// locked but have no effect.
    /// </summary>
    private void RegisterPlatformCtrl()
    {
        //註冊PC
        Singleton<PlatformControllerManager>.Instance.onMouseScroll += OnCameraMoveMouseScroll;
        Singleton<PlatformControllerManager>.Instance.onRoomMove += OnCameraMoveKeyboard;
        Singleton<PlatformControllerManager>.Instance.onQuit += OnBackBtnClick;
    }
    private void UnRegisterPlatformCtrl()
    {
        // Reaches for Instance only while applicationIsInstance is true, so a disable or destroy
        // after the manager is gone does not try to touch it.
        if (Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            //解除註冊
            Singleton<PlatformControllerManager>.Instance.onMouseScroll -= OnCameraMoveMouseScroll;
            Singleton<PlatformControllerManager>.Instance.onRoomMove -= OnCameraMoveKeyboard;
            Singleton<PlatformControllerManager>.Instance.onQuit -= OnBackBtnClick;
        }
    }

    //滑鼠滾輪後的結果
    private void OnCameraMoveMouseScroll(float value)
    {
        if (CanMoveCamera)
        {
            // Scroll input uses its own speed and drag values from GameDataController, which is
            // separate from the keyboard and touch tuning.
            CameraMove(value, TSRootBehaviour<GameDataController>.Instance.roomCamMousescrollSpeed, TSRootBehaviour<GameDataController>.Instance.roomCamMousescrollDrag);
        }
    }
    //鍵盤按下後的結果
    private void OnCameraMoveKeyboard(float value)
    {
        if (CanMoveCamera)
        {
            // Runs even for a zero value, because a zero value is what makes
            // CheckTutorialMoveKeyboard record moveOriginV3 as the start point for the tutorial
            // distance.
            CheckTutorialMoveKeyboard(value);
            // Zero or near-zero keyboard values only serve the tutorial check and add no force to
            // the layers.
            if (!Mathf.Approximately(value, 0))
            {
                CameraMove(value, TSRootBehaviour<GameDataController>.Instance.roomCamKeyboardSpeed, TSRootBehaviour<GameDataController>.Instance.roomCamKeyboardDrag);
            }
        }
    }

    #region Back鍵按下後
    private void OnBackBtnClick(bool isDown)
    {
        // isDown is ignored, so any quit event while the camera can move opens the exit
        // confirmation.
        if (CanMoveCamera)
        {
            BackToMainMenu();
        }
    }
    private void FixedUpdateAndroidBackBtnDown()
    {
        // Polled every fixed step; it needs the room to be movable and outside the short block set
        // by the CanMoveCamera setter.
        if (CanMoveCamera && enableAndroidBackBtn
            && Singleton<PlatformControllerManager>.Instance.AndroidBackBtnDown())
        {
            BackToMainMenu();
        }
    }
    /// <summary>
    /// 沒有影響到資料的優先回Menu
    /// 有影響到資料的顯示對話回Menu
    /// </summary>
    private void BackToMainMenu()
    {
        //BACK鍵流程
        TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.BtnReposition_Click);
        // Room interaction is switched off while the confirmation is open and switched back on in
        // its callback for either answer; only a yes answer calls MainController.BackToMainMenu.
        TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(false);
        TSRootBehaviour<UIRootController>.Instance.notificationCtrl
            .ShowConfirm(ConstValue.LOCKEY_EXITMAIN, ConstValue.SYSTEM_AVATAR_IMG, ConstValue.SYSTEM_AVATAR_NAME_LOCKEY, (isYes) =>
            {
                TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(true);
                //回到Menu
                if (isYes)
                {
                    TSRootBehaviour<MainController>.Instance.BackToMainMenu();
                }
            });
    }
    #endregion
    #region 更新CameraMove
    //更新是用來取值
    void UpdateCameraMove()
    {
        //按下去的時候開始取得座標
        if (Input.touchCount > 0)
        {
            // Only the first touch is read, so extra fingers neither drag nor block a drag.
            var touch = Input.GetTouch(0);
            // On touch start each layer gets AddVelocity. No origin is stored here, so the first
            // Moved frame sets originTouchPos before FixedUpdate applies any delta.
            if (touch.phase == TouchPhase.Began)
            {
                for (int i = 0; i < roomLayers.Count; i++)
                {
                    roomLayers[i].AddVelocity();
                }
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                originTouchPos = new Vector3(touch.position.x, touch.position.y, 0f);
                isMove = true;
            }
        }
        else
        {
            // Runs every frame with no touch, even while CanMoveCamera is false, so the raycaster
            // disabled by a strong move comes back as soon as the finger lifts.
            TSRootBehaviour<CameraGroupController>.Instance.EnableRaycaster(true);
            isMove = false;
        }
    }

    void FixedUpdateCameraMove()
    {
        // isMove can remain true from a touch that began while the camera was locked, but no force
        // is applied until CanMoveCamera turns true.
        if (CanMoveCamera && isMove)
        {
            if (Input.touchCount > 0)
            {
                Touch t = Input.GetTouch(0);
                var toPos = new Vector3(t.position.x, t.position.y, 0f);
                var moveV3 = toPos - originTouchPos;
                // Only the vertical part of the drag is used. Example: stored y 400 and current y
                // 430 give 30, which is multiplied by roomCamMouseSpeed; since 30 exceeds 1,
                // CameraMove also disables the raycaster.
                CameraMove(moveV3.y, TSRootBehaviour<GameDataController>.Instance.roomCamMouseSpeed, TSRootBehaviour<GameDataController>.Instance.roomCamMouseDrag);
            }
            else
                return;
        }
    }
    #endregion
    #endregion

    #region public
    /// <summary>
    /// Room tiles searched by name in OpenRoom, SetHerosStayRoom, GetShowRoomTile and the pet
    /// placers; the entry at each index must match the showRoomAnis entry at that index.
    /// </summary>
    public System.Collections.Generic.List<RoomTileBase> showRooms = new System.Collections.Generic.List<RoomTileBase>();
    /// <summary>
    /// Animation-state twin of showRooms; OpenRoom takes the entry at the same index as the matched
    /// tile.
    /// </summary>
    public System.Collections.Generic.List<RoomTileBase_AniState> showRoomAnis = new System.Collections.Generic.List<RoomTileBase_AniState>();

    /// <summary>
    /// 检测新手任务-移动键盘
    /// </summary>
    /// <param name="moveValue"></param>
    private void CheckTutorialMoveKeyboard(float moveValue)
    {
        // Does nothing unless the keyboard tutorial is still pending in the save data.
        if (!Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.TUTORIAL_ROOMMOVE_KEYBOARD))
        { return; }
        //比较起始点与终点位移差是否达成
        if (roomLayers.Count > 0)
        {
            // A zero value records the start point, and a nonzero value compares against it, so
            // the player must move at least roomMoveDistance from where the last key input
            // stopped.
            float absPower = Math.Abs(moveValue);
            if (absPower > 0)
            {
                // Example: start y 0, layer now at y -5.2 and roomMoveDistance 5 give 5.2 >= 5, so
                // the tutorial completes. The layer position is read before this event's
                // CameraMove is applied.
                if (Math.Abs((roomLayers[0].transform.position - moveOriginV3).y) >= TSRootBehaviour<GameDataController>.Instance.roomMoveDistance)
                {
                    //完成新手教学
                    if (Singleton<SaveInfoManager>.Instance.RemoveProgress(EnumGameProgress.TUTORIAL_ROOMMOVE_KEYBOARD))
                    {
                        // Saving and the HUD reset happen only when RemoveProgress reports
                        // success.
                        Singleton<SaveInfoManager>.Instance.SaveGame();
                        TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.ResetTutorialRoomMoveKeyboard();
                    }
                }
            }
            else
            {
                moveOriginV3 = roomLayers[0].transform.position;
            }
        }
    }

    /// <summary>
    /// 检测新手教学收集Prop-是否已按下
    /// </summary>
    public void DoneTutorialRoomProp()
    {
        if (!Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.TUTORIAL_ROOMPROP))
        { return; }

        // Same pattern as the keyboard tutorial: check the pending flag, remove it, and save and
        // reset the HUD only if the removal succeeds.
        if (Singleton<SaveInfoManager>.Instance.RemoveProgress(EnumGameProgress.TUTORIAL_ROOMPROP))
        {
            Singleton<SaveInfoManager>.Instance.SaveGame();
            TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.ResetTutorialRoomProp();
        }
    }

    /// <summary>
    /// 立刻回房間
    /// </summary>
    public void ResetRoom()
    {
        for (int i = 0; i < roomLayers.Count; i++)
        {
            // Each layer is reset and its velocity cleared before the room animation state,
            // character placement and bought props are refreshed from the save.
            roomLayers[i].ResetLayer();
            roomLayers[i].CleanVelocity();
        }
        ShowRoomsAniState();
        ChekHeroineProjection();
        ResetIAPProduct();
    }
    /// <summary>
    /// 播放房間魔術
    /// </summary>
    public void PlayRoomCutscene(EnumRoomCutscene effect, Action callback)
    {
        roomCutsceneCtrl.PlayRoomCutscene(effect, callback);
    }

    /// <summary>
    /// 顯示所有房間 ANI State
    /// （防止動畫重播）
    /// 只有伏特模式
    /// </summary>
    public void ShowRoomsAniState()
    {
        // ALERT shows bigLisaObj and burningFilter and hides middleLisaObj, and WEAK shows only
        // roomStateWeakFilter. Nothing here reactivates middleLisaObj for other states; it is only
        // moved.
        bigLisaObj.SetActive(Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState == VoltageState.ALERT);
        burningFilter.SetActive(Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState == VoltageState.ALERT);
        roomStateWeakFilter.SetActive(Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState == VoltageState.WEAK);

        if (Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState == VoltageState.ALERT)
        { middleLisaObj.SetActive(false); }

        if (Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState == VoltageState.MEMORY)
        {
            // MEMORY moves middleLisaObj to its MemoryPos, turns on the hue-saturation effect and
            // hides both pets whatever their purchase state; every other state restores NormalPos
            // and the saved pet flags.
            middleLisaObj.transform.position = middleLisaObj.GetComponent<MiddleLisaBase>().MemoryPos.position;
            TSRootBehaviour<CameraGroupController>.Instance.EnableHueSaturationValue(true);
            dogObj.SetActive(false);
            catObj.SetActive(false);
        }
        else
        {
            middleLisaObj.transform.position = middleLisaObj.GetComponent<MiddleLisaBase>().NormalPos.position;
            TSRootBehaviour<CameraGroupController>.Instance.EnableHueSaturationValue(false);
            //检查宠物状态
            bool isEquip = false;
            // CheckProduct returning false means the pet was not bought, and then its active state
            // is left as it was, which is hidden after Awake.
            if (Singleton<SaveInfoManager>.Instance.CheckProduct(EnumProduct.DOG, out isEquip))
            {
                dogObj.SetActive(isEquip);
            }
            // Reset before the cat check so the dog's flag cannot carry over if CheckProduct does
            // not write it.
            isEquip = false;
            if (Singleton<SaveInfoManager>.Instance.CheckProduct(EnumProduct.CAT, out isEquip))
            {
                catObj.SetActive(isEquip);
            }
        }
        for (int i = 0; i < showRoomAnis.Count; i++)
        {
            //啟動了才會動
            if (Singleton<SaveInfoManager>.Instance.CheckRoom(showRoomAnis[i].name))
            {
                // Unlocked rooms play the animation named after the voltage state and disable
                // their collider. In NORMAL the collider comes back except for LASTROOM_NAME,
                // which stays off and plays its sound while the other rooms are muted. In any
                // other state every unlocked room plays its sound.
                ShowTargetRoomAniState(showRoomAnis[i]);
                showRoomAnis[i].roomCollider.enabled = false;
                if (Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState == VoltageState.NORMAL)
                {
                    showRoomAnis[i].roomCollider.enabled = true;
                    if (showRoomAnis[i].name.Equals(ConstValue.LASTROOM_NAME))
                    {
                        showRoomAnis[i].roomCollider.enabled = false;
                        TSRootBehaviour<AudioController>.Instance.PlayRoomSound(showRoomAnis[i].name);
                    }
                    else
                    {
                        TSRootBehaviour<AudioController>.Instance.MuteRoomSound(showRoomAnis[i].name);
                    }
                }
                else
                {
                    //音效
                    TSRootBehaviour<AudioController>.Instance.PlayRoomSound(showRoomAnis[i].name);
                }
            }
            else
            {
                // Rooms not yet unlocked show BLACKOUT, keep the collider on and are muted,
                // whatever the voltage state.
                showRoomAnis[i].ShowRoomAnimation(EnumRoomAni.BLACKOUT);
                showRoomAnis[i].roomCollider.enabled = true;
                TSRootBehaviour<AudioController>.Instance.MuteRoomSound(showRoomAnis[i].name);
            }
        }
    }
    /// <summary>
    /// 顯示指定的房間 ANI State
    /// （防止動畫重播）
    /// </summary>
    /// <param name="targetRoom"></param>
    public void ShowTargetRoomAniState(RoomTileBase_AniState targetRoom)
    {
        // The enum's ToString gives the member name, so each room's animation states must be named
        // exactly as the VoltageState members.
        targetRoom.ShowRoomAnimation(Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState.ToString());
    }
    /// <summary>
    /// 強制場上所有已開啟房間移動到指定動畫
    /// </summary>
    public void ForceSetRoomsAnimation(EnumRoomAni ani)
    {
        for (int i = 0; i < showRoomAnis.Count; i++)
        {
            //啟動了才會動
            if (Singleton<SaveInfoManager>.Instance.CheckRoom(showRoomAnis[i].name))
            {
                // Unlocked rooms switch to the given animation with the collider off; locked rooms
                // keep their current animation and only get the collider switched on.
                showRoomAnis[i].ShowRoomAnimation(ani);
                showRoomAnis[i].roomCollider.enabled = false;
            }
            else
            {
                showRoomAnis[i].roomCollider.enabled = true;
            }
        }
    }

    /// <summary>
    /// 指定房間打開過場
    /// </summary>
    /// <param name="roomName">房間名</param>
    /// <param name="callback">完成時Callback</param>
    /// <returns>是否有找到房間</returns>
    public bool OpenRoom(string roomName, Action callback)
    {
        for (int i = 0; i < showRooms.Count; i++)
        {
            // The first name match wins, and the same index i picks the animation state from
            // showRoomAnis.
            if (showRooms[i].name.Equals(roomName))
            {
                OpenRoomProcess(showRooms[i], showRoomAnis[i], callback);
                return true;
            }
        }
        // A missing name only logs a warning and returns false; the callback is never called in
        // that case.
        Debug.LogWarning("OpenRoom no Find Room: " + roomName);
        return false;
    }
    /// <summary>
    /// 打開房間的過場
    /// </summary>
    private void OpenRoomProcess(RoomTileBase room, RoomTileBase_AniState aniState, Action callback)
    {
        var seq = DOTween.Sequence();
        //目標Y軸位置
        var targetShowY = -room.cacheTrans.position.y / (room.parentLayerBase.layerSpeed == 0 ? 1f : room.parentLayerBase.layerSpeed);
        for (int i = 0; i < roomLayers.Count; i++)
        {

            // All layers get the same target over 1.5 seconds; the first tween is appended and the
            // rest joined, so they run together.
            var moveTwn = roomLayers[i].MoveToPosY(targetShowY, 1.5f);
            if (i == 0)
            {
                seq.Append(moveTwn);
            }
            else
            {
                seq.Join(moveTwn);
            }
        }

        // Timeline: 1.5 s move, 0.5 s pause, FIRSTLAUNCH animation, 3 s wait, then the
        // voltage-state animation, then OnComplete, about 5 seconds in all.
        seq.AppendInterval(0.5f);
        seq.AppendCallback(() =>
        {
            aniState.ShowRoomAnimation(EnumRoomAni.FIRSTLAUNCH);
        });
        seq.AppendInterval(3f);
        seq.AppendCallback(() =>
        {
            ShowTargetRoomAniState(aniState);
        });

        //動畫播放完成
        seq.OnComplete(() =>
        {
            // The opened room's collider is switched off once the sequence completes, and the
            // callback runs only if one was given.
            aniState.roomCollider.enabled = false;
            if (callback != null)
            {
                callback();
            }
        });
    }

    public void MoveRoomsToPosY(float targetY, RoomTileBase room, float durtion, Action callback)
    {
        // isLockPos is cleared on every layer while the tween runs and set back to true in
        // OnComplete. Unlike OpenRoomProcess, targetY is used as given and not negated; for
        // example, targetY 10 on a layer with speed 0 gives 10.
        SetRoomResetPosFlag(false);
        var seq = DOTween.Sequence();
        //目標Y軸位置
        var targetShowY = targetY / (room.parentLayerBase.layerSpeed == 0 ? 1f : room.parentLayerBase.layerSpeed);
        for (int i = 0; i < roomLayers.Count; i++)
        {
            // The duration comes from the caller and the ease is InOutSine, while OpenRoomProcess
            // uses the default ease for 1.5 s.
            var moveTwn = roomLayers[i].MoveToPosY(targetShowY, durtion).SetEase(Ease.InOutSine);
            if (i == 0)
            {
                seq.Append(moveTwn);
            }
            else
            {
                seq.Join(moveTwn);
            }
        }

        //動畫播放完成
        seq.OnComplete(() =>
        {
            SetRoomResetPosFlag(true);
            if (callback != null)
            {
                callback();
            }
        });
    }
    public RoomTileBase GetShowRoomTile(string roomName)
    {
        for (int i = 0; i < showRooms.Count; i++)
        {
            if (showRooms[i].name.Equals(roomName))
            {
                return showRooms[i];
            }
        }
        // Returns null when no tile has that name, so callers must check before use.
        return null;
    }

    //是否強制房間停在該位置
    public void SetRoomResetPosFlag(bool isLockPos)
    {
        // Writes the same lock flag to every layer; MoveRoomsToPosY clears it for the length of
        // its tween.
        for (int i = 0; i < roomLayers.Count; i++)
        {
            roomLayers[i].isLockPos = isLockPos;
        }
    }

    /// <summary>
    /// ContextMenu lets this method be run from the component's menu in the Unity editor.
    /// </summary>
    [ContextMenu("ChekHeroineProjection")]
    /// <summary>
    /// 開啟投影
    /// </summary>
    public void ChekHeroineProjection()
    {
        // When HEROINE_SHOW progress is set, hero and heroine are placed in the saved current
        // room; otherwise only the heroine is parked at the origin of hideRoomObj, and the hero is
        // left where it is.
        if (Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.HEROINE_SHOW))
        {
            SetHerosStayRoom(Singleton<SaveInfoManager>.Instance.playerInfo.currentRoom);
        }
        else
        {
            heroineCtrl.transform.SetParent(TSRootBehaviour<MainController>.Instance.hideRoomObj.transform);
            heroineCtrl.SetPos(Vector3.zero);
        }
    }
    //将主角设定到隐藏房间
    private void SetHeroToHideRoom()
    {
        // Parks the hero at the local origin of MainController's hideRoomObj, which takes it out
        // of the visible rooms.
        heroCtrl.transform.SetParent(TSRootBehaviour<MainController>.Instance.hideRoomObj.transform);
        heroCtrl.SetPos(Vector3.zero);
    }

    /// <summary>
    /// 角色站房
    /// </summary>
    public bool SetHerosStayRoom(string roomName)
    {
        for (int i = 0; i < showRooms.Count; i++)
        {
            if (showRooms[i].name.Equals(roomName))
            {
                // Each room tile is expected to carry a RoomAvatarBase that supplies the local
                // anchor positions for the characters.
                RoomAvatarBase avatarBase = showRooms[i].GetComponent<RoomAvatarBase>();
                // In MEMORY the hero is moved to hideRoomObj, while the heroine is still placed in
                // the room if HEROINE_SHOW is set.
                if (Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState == VoltageState.MEMORY)//过去模式下要将主角移出场景
                {
                    SetHeroToHideRoom();
                }
                else
                {
                    heroCtrl.transform.SetParent(avatarBase.transform);
                    heroCtrl.SetPos(avatarBase.GetAvatarLocalPos(EnumRoomAvatar.HERO));
                }

                if (Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.HEROINE_SHOW))
                {
                    heroineCtrl.transform.SetParent(avatarBase.transform);
                    heroineCtrl.SetPos(avatarBase.GetAvatarLocalPos(EnumRoomAvatar.HEROINE));
                }
                return true;
            }
        }
        // An unknown room name logs an error and returns false, and neither character is moved.
        Debug.LogError("SetHerosStayRoom ERROR No Find Room: " + roomName);
        return false;
    }

    /// <summary>
    /// 重设所有宠物房间
    /// </summary>
    public void ResetPetStayRoom()
    {
        // Both pets are placed relative to the saved current room, each using its own random
        // search, so they may end up in the same room.
        ResetDogStayRoom(Singleton<SaveInfoManager>.Instance.playerInfo.currentRoom);
        ResetCatStayRoom(Singleton<SaveInfoManager>.Instance.playerInfo.currentRoom);
    }
    /// <summary>
    /// 设置狗的位置
    /// </summary>
    /// <param name="heroStayRoomName"></param>
    public void ResetDogStayRoom(string heroStayRoomName)
    {
        for (int i = 0; i < showRooms.Count; i++)
        {
            if (showRooms[i].name.Equals(heroStayRoomName))
            {
                bool hasFind = false;
                //从随机房间开始找一个已开启的其他房间
                int roomIdx = UnityEngine.Random.Range(0, showRooms.Count);
                for (int o = 0; o < showRooms.Count; o++)
                {
                    // Walks forward from the random start with wraparound for at most Count steps
                    // and takes the first room that is not the hero's, not LASTROOM_NAME and
                    // unlocked. Example: 5 rooms, hero at 2, start 4: it checks 4, 0, 1, skips 2,
                    // then checks 3.
                    if (roomIdx != i && showRooms[roomIdx].name != ConstValue.LASTROOM_NAME && Singleton<SaveInfoManager>.Instance.CheckRoom(showRooms[roomIdx].name))
                    {
                        Debug.Log("dogRoom Set " + showRooms[roomIdx].name);
                        RoomAvatarBase avatarBase = showRooms[roomIdx].GetComponent<RoomAvatarBase>();
                        SetDogStayRoom(avatarBase);
                        hasFind = true;
                        break;
                    }
                    else
                    {
                        roomIdx++;
                        if (roomIdx >= showRooms.Count)
                        {
                            roomIdx = 0;
                        }
                    }
                }

                if (!hasFind)
                {
                    // If no room qualifies, index 0 is used even when it is the hero's room, is
                    // locked, or is LASTROOM_NAME.
                    roomIdx = 0;
                    Debug.Log("dogRoom No Find Set FirstRoom " + showRooms[roomIdx].name);
                    RoomAvatarBase avatarBase = showRooms[roomIdx].GetComponent<RoomAvatarBase>();
                    SetDogStayRoom(avatarBase);
                }
                // Stops after the first tile matching the hero's room; if no tile matches, the dog
                // is not moved.
                break;
            }
        }
    }
    private void SetDogStayRoom(RoomAvatarBase avatarBase)
    {
        if (null != dogObj)
        {
            dogObj.transform.SetParent(avatarBase.transform);
            Vector3 pos = dogObj.transform.localPosition;
            // SetParent keeps the world position by default, so pos.x is the dog's previous world
            // X in the new room's space. Y comes from the room's hero anchor and Z from
            // ConstValue.PET_Z.
            dogObj.transform.localPosition = new Vector3(pos.x, avatarBase.GetAvatarLocalPos(EnumRoomAvatar.HERO).y, ConstValue.PET_Z);
        }
    }

    /// <summary>
    /// 设置猫的位置
    /// </summary>
    /// <param name="heroStayRoomName"></param>
    public void ResetCatStayRoom(string heroStayRoomName)
    {
        for (int i = 0; i < showRooms.Count; i++)
        {
            if (showRooms[i].name.Equals(heroStayRoomName))
            {
                bool hasFind = false;
                //从随机房间开始找一个已开启的其他房间
                int roomIdx = UnityEngine.Random.Range(0, showRooms.Count);
                for (int o = 0; o < showRooms.Count; o++)
                {
                    if(roomIdx != i && showRooms[roomIdx].name != ConstValue.LASTROOM_NAME && Singleton<SaveInfoManager>.Instance.CheckRoom(showRooms[roomIdx].name))
                    {
                        Debug.Log("catRoom Set " + showRooms[roomIdx].name);
                        RoomAvatarBase avatarBase = showRooms[roomIdx].GetComponent<RoomAvatarBase>();
                        SetCatStayRoom(avatarBase);
                        hasFind = true;
                        break;
                    }
                    else
                    {
                        roomIdx++;
                        if (roomIdx >= showRooms.Count)
                        {
                            roomIdx = 0;
                        }
                    }
                }

                if (!hasFind)
                {
                    roomIdx = 0;
                    Debug.Log("catRoom No Find Set FirstRoom " + showRooms[roomIdx].name);
                    RoomAvatarBase avatarBase = showRooms[roomIdx].GetComponent<RoomAvatarBase>();
                    SetCatStayRoom(avatarBase);
                }
                break;
            }
        }
    }
    private void SetCatStayRoom(RoomAvatarBase avatarBase)
    {
        if (null != catObj)
        {
            catObj.transform.SetParent(avatarBase.transform);
            Vector3 pos = catObj.transform.localPosition;
            // Same placement rule as the dog: X kept, Y taken from the hero anchor, Z set to
            // PET_Z.
            catObj.transform.localPosition = new Vector3(pos.x, avatarBase.GetAvatarLocalPos(EnumRoomAvatar.HERO).y, ConstValue.PET_Z);
        }
    }

    /// <summary>
    /// 依存檔重設所有商品的顯示
    /// </summary>
    public void ResetIAPProduct()
    {
        // Enum.Parse accepts the digit string, so each integer from 0 to MAX-1 becomes an
        // EnumProduct. The catch also covers exceptions raised by CheckProduct or UpdateProduct
        // for that product; it logs them and moves on.
        for (int i = 0; i < (int)EnumProduct.MAX; i++)
        {
            try
            {
                EnumProduct product = (EnumProduct)Enum.Parse(typeof(EnumProduct), i.ToString());
                bool equip = false;
                // Only products the save reports as owned are passed on, each with its saved equip
                // flag.
                if (Singleton<SaveInfoManager>.Instance.CheckProduct(product, out equip))
                {
                    UpdateProduct(product, equip);
                }
            }
            catch
            {
                Debug.LogError("ResetIAPProduct Product error Enum");
            }
        }
    }
    private void CreateIAPProduct(EnumProduct product)
    {
        GameObject iapPrefab = null;
        RoomAvatarController avatarCtrl = null;
        // Each product maps to one prefab and the avatar controller that holds it; if the
        // product's slot already holds an instance, the method logs an error and stops.
        switch (product)
        {
            case EnumProduct.HAT_EMETH:
                if (null != iapEmethHat)
                {
                    Debug.LogError("CreateIAPProduct product created: " + product.ToString());
                    return;
                }
                iapPrefab = SRResources.IAPAvatar.IAP_Antenna.Load();
                avatarCtrl = heroCtrl;
                break;
            case EnumProduct.HAT_ROCKET_EMETH:
                if (null != iapEmethHat)
                {
                    Debug.LogError("CreateIAPProduct product created: " + product.ToString());
                    return;
                }
                iapPrefab = SRResources.IAPAvatar.IAP_Rocket.Load();
                avatarCtrl = heroCtrl;
                break;
            case EnumProduct.HEAD_ARMOR_EMETH:
                if (null != iapEmethHat)
                {
                    Debug.LogError("CreateIAPProduct product created: " + product.ToString());
                    return;
                }
                iapPrefab = SRResources.IAPAvatar.IAP_RobotHead.Load();
                avatarCtrl = heroCtrl;
                break;
            case EnumProduct.BODY_ARMOR_EMETH:
                if (null != iapEmethBody)
                {
                    Debug.LogError("CreateIAPProduct product created: " + product.ToString());
                    return;
                }
                iapPrefab = SRResources.IAPAvatar.IAP_Robot.Load();
                avatarCtrl = heroCtrl;
                break;
            case EnumProduct.HAT_LISA:
                if (null != iapLisaSpecial)
                {
                    Debug.LogError("CreateIAPProduct product created: " + product.ToString());
                    return;
                }
                iapPrefab = SRResources.IAPAvatar.IAP_Projector.Load();
                avatarCtrl = heroineCtrl;
                break;
            case EnumProduct.HAT_STARS_LISA:
                if (null != iapLisaSpecial)
                {
                    Debug.LogError("CreateIAPProduct product created: " + product.ToString());
                    return;
                }
                iapPrefab = SRResources.IAPAvatar.IAP_Stars.Load();
                avatarCtrl = heroineCtrl;
                break;
            default:
                break;
        }

        // Products without a case here, such as pets or skins, leave the prefab null and stop at
        // this check.
        if (null == iapPrefab)
        {
            Debug.LogError("CreateIAPProduct prefab null: " + product.ToString());
            return;
        }
        if (null == avatarCtrl)
        {
            Debug.LogError("CreateIAPProduct avatarCtrl null: " + product.ToString());
            return;
        }
        var iapBase = iapPrefab.GetComponent<RoomAvatarIAPBase>();
        // The anchor is looked up on the avatar through the prefab's equipAnchor value, before
        // anything is instantiated.
        var anchor = avatarCtrl.GetAnchor(iapBase.equipAnchor);
        if (null == anchor)
        {
            Debug.LogError(string.Format("CreateIAPProduct [{0}] cant find anchor: {1}", product.ToString(), iapBase.equipAnchor.ToString()));
            return;
        }
        var iapInst = TSUtil.Instantiate(iapPrefab, anchor);
        if (null != iapInst)
        {
            iapBase = iapInst.GetComponent<RoomAvatarIAPBase>();
            // Init registers OnAvatarIAPClick as the click handler of the new instance.
            iapBase.Init(OnAvatarIAPClick);
        }

        //储存其主要脚本
        switch (product)
        {
            case EnumProduct.HAT_ROCKET_EMETH:
            case EnumProduct.HEAD_ARMOR_EMETH:
            case EnumProduct.HAT_EMETH:
                iapEmethHat = iapBase;
                break;
            case EnumProduct.BODY_ARMOR_EMETH:
                iapEmethBody = iapBase;
                break;
            case EnumProduct.HAT_STARS_LISA:
            case EnumProduct.HAT_LISA:
                iapLisaSpecial = iapBase;
                break;
            default:
                break;
        }
    }

    private void OnAvatarIAPClick(RoomAvatarIAPBase target)
    {
        // Interaction stays off until CheckStoryProgress calls back, so other room input is
        // blocked while that story check runs.
        TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(false);
        switch (target.product)
        {
            case EnumProduct.HAT_EMETH:
                Animator anim = target.gameObject.GetComponent<Animator>();
                if (null != anim)
                {
                    // Only the first head product and the starred heroine product have a click
                    // effect; every product still sends analytics and runs the story check.
                    anim.SetTrigger("DREAM");
                }

				break;
			case EnumProduct.HAT_STARS_LISA:
				PlayParticlesHelper starParticle = target.GetComponent<PlayParticlesHelper>();
				if (null != starParticle)
				{
					starParticle.PlayParticles();
				}

				break;
			default:
                break;
        }
         
        // The story id comes from the clicked instance, so each prefab carries its own id.
        Singleton<AnalyticManager>.Instance.SendRoomPropIAP(target.storyId);
        TSRootBehaviour<GameController>.Instance.CheckStoryProgress(target.storyId, ()=>
        {
            TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(true);
        });
    }

    private void EquipAvatarProduct(ref RoomAvatarIAPBase iapBase, EnumProduct product, bool isEquip)
    {
        if (isEquip)
        {
            // Equipping a different product in an occupied slot marks the old one unequipped in
            // the save, refreshes its shop entry if the shop exists, and destroys its object
            // before the new one is created.
            if (null != iapBase && iapBase.product != product)
            {
                Singleton<SaveInfoManager>.Instance.UpdateProduct(iapBase.product, false);
                if (UIShopController.isInstance)
                {
                    TSRootBehaviour<UIRootController>.Instance.shopCtrl.ResetProduct(iapBase.product);
                }
                Destroy(iapBase.gameObject);
                iapBase = null;
            }

            if (null == iapBase)
            {
                CreateIAPProduct(product);
            }
            // iapBase is a ref to the same field CreateIAPProduct writes to, so after creation it
            // already refers to the new instance.
            iapBase.gameObject.SetActive(true);
        }
        else if (null != iapBase && iapBase.product == product)
        {
            // Unequipping hides the instance only if it is the named product; an instance of
            // another product in the slot stays as it is.
            iapBase.gameObject.SetActive(false);
        }
    }

    private void UneqipAvatarSkinProduct(EnumProduct product)
    {    
        // Only the save and the shop entry are updated; the avatar's skin itself is changed by the
        // caller.
        Singleton<SaveInfoManager>.Instance.UpdateProduct(product, false);
        if (UIShopController.isInstance)
        {
            TSRootBehaviour<UIRootController>.Instance.shopCtrl.ResetProduct(product);
        }
    }

    private void EquipEmethAvatarSkin(EnumAvatarSkin setSkin, bool isEquip)
    {
        RoomAvatarController avatarCtrl = heroCtrl;
       
        if (isEquip)
        {
            // When the skin changes, the product that matches the old skin is marked unequipped;
            // SKIN_1P has no product and falls to the default case.
            EnumAvatarSkin previousSkin = avatarCtrl.GetNowSkin();
            if (previousSkin != setSkin)
            {
                switch (previousSkin)
                {
                    case EnumAvatarSkin.SKIN_2P:
                        UneqipAvatarSkinProduct(EnumProduct.SKIN_PROJECTION_EMETH);
                        break;
                    case EnumAvatarSkin.SKIN_3P:
                        UneqipAvatarSkinProduct(EnumProduct.SKIN_DARK_EMETH);
                        break;
                    case EnumAvatarSkin.SKIN_4P:
                        UneqipAvatarSkinProduct(EnumProduct.SKIN_SCREW_EMETH);
                        break;
                    case EnumAvatarSkin.SKIN_5P:
                        UneqipAvatarSkinProduct(EnumProduct.SKIN_DOC_EMETH);
                        break;
                    case EnumAvatarSkin.SKIN_6P:
                        UneqipAvatarSkinProduct(EnumProduct.SKIN_CIRCUIT_EMETH);
                        break;
                    default:
                        break;
                }
            }
            avatarCtrl.ChangeSkin(setSkin);
        }
        else
        {
            EnumAvatarSkin previousSkin = avatarCtrl.GetNowSkin();
            if (previousSkin == setSkin)
            {
                // Unequipping reverts to SKIN_1P only when that skin is the one worn; otherwise
                // nothing changes.
                avatarCtrl.ChangeSkin(EnumAvatarSkin.SKIN_1P);
            }
        }        
    }

    public void UpdateProduct(EnumProduct product, bool isEquip)
    {
        // ResetIAPProduct calls this for every owned product. Head, body and heroine products go
        // through their slots, pets are toggled and moved, social props re-read their own state
        // and ignore isEquip, and each skin product maps to one hero skin.
        switch (product)
        {
            case EnumProduct.HAT_EMETH:
            case EnumProduct.HAT_ROCKET_EMETH:
            case EnumProduct.HEAD_ARMOR_EMETH:
                EquipAvatarProduct(ref iapEmethHat, product, isEquip);
                break;
            case EnumProduct.BODY_ARMOR_EMETH:
                EquipAvatarProduct(ref iapEmethBody, product, isEquip);
                break;
            case EnumProduct.HAT_LISA:
            case EnumProduct.HAT_STARS_LISA:
                EquipAvatarProduct(ref iapLisaSpecial, product, isEquip);
                break;
            case EnumProduct.CAT:
                if (null != catObj)
                {
                    catObj.SetActive(isEquip);
                    if (isEquip)
                    {
                        // The cat is moved only when equipping; when unequipping it is hidden
                        // where it stands.
                        ResetCatStayRoom(Singleton<SaveInfoManager>.Instance.playerInfo.currentRoom);
                    }
                }
                break;
            case EnumProduct.DOG:
                if (null != dogObj)
                {
                    dogObj.SetActive(isEquip);
                    if (isEquip)
                    {
                        ResetDogStayRoom(Singleton<SaveInfoManager>.Instance.playerInfo.currentRoom);
                    }
                }
                break;
            //Social
            case EnumProduct.FB_GIFT:
                facebookObj.ResetObjectStatus();
                break;
            case EnumProduct.TWITTER_GIFT:
                twitterObj.ResetObjectStatus();
                break;
            case EnumProduct.WEIBO_GIFT: 
                weiboObj.ResetObjectStatus();
                break;
            case EnumProduct.INSTAGRAM_GIFT:
                instagramObj.ResetObjectStatus();
                break;
            case EnumProduct.YOUTUBE_GIFT:
                youtubeObj.ResetObjectStatus();
                break;
            case EnumProduct.SKIN_PROJECTION_EMETH:
                EquipEmethAvatarSkin(EnumAvatarSkin.SKIN_2P, isEquip);
                break;
            case EnumProduct.SKIN_DARK_EMETH:
                EquipEmethAvatarSkin(EnumAvatarSkin.SKIN_3P, isEquip);
                break;
            case EnumProduct.SKIN_SCREW_EMETH:
                EquipEmethAvatarSkin(EnumAvatarSkin.SKIN_4P, isEquip);
                break;
            case EnumProduct.SKIN_DOC_EMETH:
                EquipEmethAvatarSkin(EnumAvatarSkin.SKIN_5P, isEquip);
                break;
            case EnumProduct.SKIN_CIRCUIT_EMETH:
                EquipEmethAvatarSkin(EnumAvatarSkin.SKIN_6P, isEquip);
                break;          
            default:
                break;
        }
    }

    public void ResetAvatarsAnimation()
    {
        // Both avatars are sent to the IDLE state, whatever they were playing before.
        heroCtrl.PlayAni("IDLE");
        heroineCtrl.PlayAni("IDLE");
    }

    private void CreateCameraStandby()
    {
        // Distance and duration are drawn again every cycle, so each sway has a different size and
        // pace.
        var _distance = UnityEngine.Random.Range(TSRootBehaviour<GameDataController>.Instance.roomStandbyDisMin,
                             TSRootBehaviour<GameDataController>.Instance.roomStandbyDisMax);
        var _duration = UnityEngine.Random.Range(TSRootBehaviour<GameDataController>.Instance.roomStandbyDurationMin,
                             TSRootBehaviour<GameDataController>.Instance.roomStandbyDurationMax);
        // Tweens from -distance to +distance and back (two yoyo loops) and feeds each value
        // straight into CameraMove as force with speedRate 1; OnComplete builds a new tween, so
        // the sway keeps going until it is killed. Example: distance 2 and duration 3 sweep -2 to
        // 2 over 3 s, then back over 3 s.
        roomCamStandbyTW = DOVirtual.Float(-_distance, _distance, _duration, (_value) =>
        {
            CameraMove(_value, 1f, TSRootBehaviour<GameDataController>.Instance.roomCamMouseDrag);
        }).SetLoops(2, LoopType.Yoyo).SetEase(Ease.InOutSine).OnComplete(CreateCameraStandby);
    }

    public void EnableCameraStandby(bool isEnable)
    {
        if (null == roomCamStandbyTW)
        {
            // DOTween plays new tweens at once by default, so creating one here already starts it;
            // with isEnable false it is then killed immediately.
            CreateCameraStandby();
        }

        if (isEnable)
        {
            roomCamStandbyTW.Play();
        }
        else
        {
            // Kill(false) does not run OnComplete, so the chain of new tweens stops, and clearing
            // the field lets the next enable create a fresh one.
            roomCamStandbyTW.Kill(false);
            roomCamStandbyTW = null;
        }
    }

    #endregion
}
