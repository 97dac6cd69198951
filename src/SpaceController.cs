/*
 * Lays out the star field as a grid of tiles and moves the whole space under a fixed camera,
 * turning keyboard axis and touch drag into a damped velocity. It also runs a detector that finds
 * and locks the star nearest the camera centre, and passes HintV2Manager events on to the space
 * HUD. BuildSpace runs on first need, from ShowSpace or GetStarBaseData, and fills the tiles and
 * both star lookups. While the space is shown, Update moves the camera, then runs the detector,
 * then updates the hint manager. SetCameraPos is the one place that moves the space, refreshes
 * tile visibility and updates the coordinate HUD.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 太空Controller: 星星的區塊, 座標, 偵測器與鏡頭
/// 鏡頭固定在原點, 移動的是太空(區塊與星星), cameraPos是鏡頭中心在太空中的位置
/// </summary>
public class SpaceController : TSBaseBehaviour
{
    #region public
    //座標Controller
    public CoordinateController coordiateCtrl;
    //鏡頭是否可以移動
    [HideInInspector]
    public bool canMoveCamera = false;
    //區塊大小
    public float tileSize = 20f;
    //對焦移動的時間
    public float moveToDuration = 0.5f;
    #endregion

    #region private
    //鏡頭中心在太空中的位置
    private Vector3 _cameraPos;
    public Vector3 cameraPos
    {
        get { return _cameraPos; }
    }
    /// <summary>
    /// Bounds of the space, filled by BuildSpace from the coordinate controller; they size the tile
    /// grid and clamp every camera position.
    /// </summary>
    private Vector3 rangeMin;
    private Vector3 rangeMax;
    /// <summary>
    /// Camera speed in space units per second. Input adds to it, damping shrinks it each frame, and
    /// MoveToPosition and ShowSpace zero it.
    /// </summary>
    private Vector3 velocity;
    /// <summary>
    /// Written by the platform axis event and cleared after each read in UpdateCameraMove, so the
    /// axis only pushes on frames in which the event fired.
    /// </summary>
    private Vector3 moveAxis;
    /// <summary>
    /// Set once the Began phase has gone to the nav control, so that Ended is sent exactly once
    /// when the velocity dies out.
    /// </summary>
    private bool isKeyboardMove;
    private bool isTouchMove;
    /// <summary>
    /// Drag direction is measured from where the touch began, not from the last frame, so a finger
    /// held still away from its start keeps pushing.
    /// </summary>
    private Vector3 touchStartPos;
    private bool isShowSpace;

    /// <summary>
    /// Row-major grid: the tile at column x, row y sits at index y * tileCntX + x.
    /// </summary>
    private readonly List<SpaceTileBase> tiles = new List<SpaceTileBase>();
    /// <summary>
    /// Keyed by starId; a later row with the same starId replaces the earlier entry here only,
    /// while both stay in their tiles.
    /// </summary>
    private readonly Dictionary<string, StarBaseData> starBaseDatas = new Dictionary<string, StarBaseData>();
    private readonly Dictionary<StarBaseData, SpaceTileBase> starTiles = new Dictionary<StarBaseData, SpaceTileBase>();

    /// <summary>
    /// When false, UpdateDetector does nothing and ResetDetector leaves the detector HUD alone.
    /// </summary>
    private bool enableDetector;
    private StarBase detectStar;
    private EnumHUDDetector detectState = EnumHUDDetector.IDLE;
    /// <summary>
    /// Lock needs the star to stay inside lock distance for lockTime seconds; lockTimer counts that
    /// time and isLocked marks it reached.
    /// </summary>
    private bool isLocked;
    private float lockTimer;
    /// <summary>
    /// Pooled name label of the detected star; null whenever no star is detected.
    /// </summary>
    private Text starNameText;

    /// <summary>
    /// Last area sent to the nav dial, kept so the HUD is only told when the area or its x/y cell
    /// changes.
    /// </summary>
    private CoordinateInfo lastCoordinateInfo;
    /// <summary>
    /// Starts ready and follows the cooldown event; the guide button click is ignored while false.
    /// </summary>
    private bool isGuideReady = true;
    #endregion

    #region Unity
    void OnEnable()
    {
        // Subscriptions made here are undone in OnDisable in reverse order, so enabling and
        // disabling the object never stacks duplicate handlers.
        Singleton<PlatformControllerManager>.Instance.onSpaceMoveWithAxis += OnSpaceMoveWithAxis;

        var hintMgr = Singleton<HintV2Manager>.Instance;
        hintMgr.onShowGuideBtn += OnShowGuideBtn;
        hintMgr.onGuideBtnCooldown += OnGuideBtnCooldown;
        hintMgr.onShowDirect += OnShowDirect;
        hintMgr.onDirectStar += OnDirectStar;
        hintMgr.onShowLock += OnShowLock;
        hintMgr.onSetLockStarsPos += OnSetLockStarsPos;
        hintMgr.onShowHintFilter += OnShowHintFilter;
        hintMgr.onSetTriggerDirect += OnSetTriggerDirect;
        hintMgr.onResetTarget += OnResetTarget;
    }

    void OnDisable()
    {
        // applicationIsInstance only looks for an existing manager. Instance could create a new
        // GameObject while the scene is being torn down.
        if (Singleton<HintV2Manager>.applicationIsInstance)
        {
            var hintMgr = Singleton<HintV2Manager>.Instance;
            hintMgr.onResetTarget -= OnResetTarget;
            hintMgr.onSetTriggerDirect -= OnSetTriggerDirect;
            hintMgr.onShowHintFilter -= OnShowHintFilter;
            hintMgr.onSetLockStarsPos -= OnSetLockStarsPos;
            hintMgr.onShowLock -= OnShowLock;
            hintMgr.onDirectStar -= OnDirectStar;
            hintMgr.onShowDirect -= OnShowDirect;
            hintMgr.onGuideBtnCooldown -= OnGuideBtnCooldown;
            hintMgr.onShowGuideBtn -= OnShowGuideBtn;
        }
        if (Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            Singleton<PlatformControllerManager>.Instance.onSpaceMoveWithAxis -= OnSpaceMoveWithAxis;
        }
    }

    void Start()
    {
        // Assigns onClick rather than adding to it, so this replaces any earlier click handler on
        // the guide button.
        EventTriggerListener.Get(TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.guideBtn).onClick = OnGuideBtnClick;
    }

    void Update()
    {
        if (!isShowSpace)
        {
            return;
        }

        // The camera moves first so the detector measures star positions for this frame's camera.
        UpdateCameraMove();
        UpdateDetector();
        Singleton<HintV2Manager>.Instance.OnUpdate();
    }

    void FixedUpdate()
    {
        if (!isShowSpace)
        {
            return;
        }

        Singleton<HintV2Manager>.Instance.OnFixedUpdate();
    }
    #endregion

    #region Space
    /// <summary>
    /// 進出太空
    /// </summary>
    public void ShowSpace(bool isShow)
    {
        // Only the first call builds anything; later calls return at once because tiles already
        // exist.
        BuildSpace();
        // Set before SetCameraPos, because UpdateAllTiles shows stars only while isShowSpace is
        // true.
        isShowSpace = isShow;
        velocity = Vector3.zero;
        if (isShow)
        {
            SetCameraPos(GetStartPos());
            Singleton<HintV2Manager>.Instance.ResetTargetStarBaseData();
            ForceUpdateCoordinateHUD();
        }
        else
        {
            // Leaving space stops camera input, hides the detector and clears every lock marker.
            canMoveCamera = false;
            EnableDetector(false);
            TSRootBehaviour<UIRootController>.Instance.EndAllLock();
        }
    }

    /// <summary>
    /// 鏡頭回到起始位置(最後找到的星星)
    /// </summary>
    public void ResetCameraPos()
    {
        velocity = Vector3.zero;
        SetCameraPos(GetStartPos());
        ResetDetector();
        ForceUpdateCoordinateHUD();
    }

    /// <summary>
    /// 偵測到的星星(偵測距離內離鏡頭中心最近的)
    /// </summary>
    public StarBase GetDetectStar()
    {
        return detectStar;
    }

    /// <summary>
    /// 依星星與任務資料排出太空: 任務星星在任務座標上, 其他星星依序放在各區塊中心
    /// </summary>
    private void BuildSpace()
    {
        if (tiles.Count > 0)
        {
            return;
        }

        coordiateCtrl.GetSpaceRange(out rangeMin, out rangeMax);
        // Tile counts round up so the grid covers the whole range. For example, a width of 100
        // with tileSize 20 gives 5 columns, and a width of 45 gives 3. The minimum of 1 keeps a
        // grid even for a zero-size range.
        int tileCntX = Mathf.Max(1, Mathf.CeilToInt((rangeMax.x - rangeMin.x) / tileSize));
        int tileCntY = Mathf.Max(1, Mathf.CeilToInt((rangeMax.y - rangeMin.y) / tileSize));
        for (int y = 0; y < tileCntY; y++)
        {
            for (int x = 0; x < tileCntX; x++)
            {
                var tile = new GameObject(string.Format("SpaceTile_{0}_{1}", x, y)).AddComponent<SpaceTileBase>();
                tile.cacheTrans.SetParent(cacheTrans, false);
                // tilePos is the tile's lower-left corner; stars without a mission are placed at
                // its centre.
                tile.tilePos = rangeMin + new Vector3(x * tileSize, y * tileSize, 0f);
                tile.tileSize = tileSize;
                tile.cacheTrans.localPosition = tile.tilePos;
                tiles.Add(tile);
            }
        }

        var starDatas = Singleton<GoogleDataLinker>.Instance.starGoogleDataView.datas;
        int otherStarCnt = 0;
        for (int i = 0; i < starDatas.Count; i++)
        {
            Vector3 pos;
            // Stars without usable mission coordinates are dealt round-robin over the tiles. With
            // 6 tiles, the 8th such star (otherStarCnt 7) goes to the centre of tile 1.
            if (!TryGetMissionPos(starDatas[i].missionData, out pos))
            {
                var otherTile = tiles[otherStarCnt % tiles.Count];
                pos = otherTile.tilePos + new Vector3(tileSize * 0.5f, tileSize * 0.5f, 0f);
                otherStarCnt++;
            }

            var starBaseData = new StarBaseData();
            // starKey is the row's index in the star sheet.
            starBaseData.starKey = i;
            starBaseData.worldPos = pos;

            // The owning tile comes from the final position, so a mission star lands in the tile
            // under its mission coordinate. A position outside the range is clamped to an edge
            // tile.
            var tile = GetTileOfPos(pos);
            tile.starBaseDatas.Add(starBaseData);
            starTiles.Add(starBaseData, tile);
            starBaseDatas[starDatas[i].starId] = starBaseData;
        }
    }

    private bool TryGetMissionPos(MissionData missionData, out Vector3 pos)
    {
        pos = Vector3.zero;
        int x, y;
        // Fails for a null mission or for coordinate strings that are not integers; otherwise the
        // coordinate controller decides.
        if (null == missionData
            || !int.TryParse(missionData.missionCoordinateX, out x)
            || !int.TryParse(missionData.missionCoordinateY, out y))
        {
            return false;
        }
        return coordiateCtrl.TryGetSpacePos(missionData.missionSection, x, y, out pos);
    }

    private SpaceTileBase GetTileOfPos(Vector3 pos)
    {
        // Recomputes the column count as BuildSpace did and derives the rows from the list size.
        // For example, with rangeMin.x -50 and tileSize 20, x -5 gives column floor(45/20) = 2.
        int tileCntX = Mathf.Max(1, Mathf.CeilToInt((rangeMax.x - rangeMin.x) / tileSize));
        int x = Mathf.Clamp(Mathf.FloorToInt((pos.x - rangeMin.x) / tileSize), 0, tileCntX - 1);
        int y = Mathf.Clamp(Mathf.FloorToInt((pos.y - rangeMin.y) / tileSize), 0, tiles.Count / tileCntX - 1);
        return tiles[y * tileCntX + x];
    }

    private Vector3 GetStartPos()
    {
        // Starts at the last star the player found, or at the centre of the range when that id has
        // no star.
        var starBaseData = GetStarBaseData(Singleton<SaveInfoManager>.Instance.playerInfo.lastStarId);
        if (null != starBaseData)
        {
            return starBaseData.worldPos;
        }
        return (rangeMin + rangeMax) * 0.5f;
    }
    #endregion

    #region Star
    /// <summary>
    /// 取得星星的配置資料
    /// </summary>
    public StarBaseData GetStarBaseData(string starId)
    {
        // Builds the space if needed, so star lookups work before the space is first shown. An
        // unknown id gives null.
        BuildSpace();
        StarBaseData starBaseData;
        starBaseDatas.TryGetValue(starId, out starBaseData);
        return starBaseData;
    }

    /// <summary>
    /// 取得星星所在的區塊
    /// </summary>
    public SpaceTileBase GetSpaceTileBase(StarBaseData starBaseData)
    {
        SpaceTileBase tile;
        // Does not build the space; before BuildSpace, or for data not made there, the result is
        // null.
        starTiles.TryGetValue(starBaseData, out tile);
        return tile;
    }

    /// <summary>
    /// 更新全部區塊
    /// </summary>
    public void UpdateAllTiles()
    {
        var gameData = TSRootBehaviour<GameDataController>.Instance;
        for (int i = 0; i < tiles.Count; i++)
        {
            var center = tiles[i].tilePos + new Vector3(tileSize * 0.5f, tileSize * 0.5f, 0f);
            // A tile counts as near when its centre is within groupDis plus half a tile of the
            // camera on both axes. With tileSize 20 and groupDisX 30, that means within 40 on x.
            bool isNear = Mathf.Abs(center.x - _cameraPos.x) <= gameData.groupDisX + tileSize * 0.5f
                && Mathf.Abs(center.y - _cameraPos.y) <= gameData.groupDisY + tileSize * 0.5f;
            // Outside space every tile is told to hide its stars, whatever its distance.
            tiles[i].UpdateStars(isShowSpace && isNear, TSRootBehaviour<GameController>.Instance.enableFilter);
        }
    }
    #endregion

    #region Coordinate
    /// <summary>
    /// 取得任務提示用的座標區域
    /// </summary>
    public CoordinateInfo GetCoordinateInfoForMissionHint(Vector3 worldPos)
    {
        return coordiateCtrl.GetCoordinateInfo(worldPos);
    }

    /// <summary>
    /// 強制更新座標HUD
    /// </summary>
    public void ForceUpdateCoordinateHUD()
    {
        // Refreshing the cache here means the next UpdateCoordinateHUD sees no change and skips a
        // second HUD call.
        lastCoordinateInfo = coordiateCtrl.GetCoordinateInfoForSpace();
        TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.navDialCtrl.OnSpaceMainLayerPosUpdate(lastCoordinateInfo);
    }

    /// <summary>
    /// 重置提示區塊
    /// </summary>
    public void ResetHintSection(bool isShow)
    {
        var target = Singleton<HintV2Manager>.Instance.targetStarBaseData;
        // With no hint target the area key is empty.
        string areaLocKey = (null == target) ? string.Empty : coordiateCtrl.GetCoordinateInfo(target.worldPos).areaLocKey;
        coordiateCtrl.ShowSectionLines(areaLocKey, isShow);
    }

    private void UpdateCoordinateHUD()
    {
        var info = coordiateCtrl.GetCoordinateInfoForSpace();
        if (null == lastCoordinateInfo
            || !info.areaLocKey.Equals(lastCoordinateInfo.areaLocKey)
            || info.areaX != lastCoordinateInfo.areaX
            || info.areaY != lastCoordinateInfo.areaY)
        {
            lastCoordinateInfo = info;
            TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.navDialCtrl.OnSpaceMainLayerPosUpdate(info);
        }
    }
    #endregion

    #region Camera
    /// <summary>
    /// 鏡頭移動到位置
    /// </summary>
    public void MoveToPosition(Vector3 position, Action callback)
    {
        velocity = Vector3.zero;
        var from = _cameraPos;
        // position is an offset from the current camera, not a target. Each tween step sets an
        // absolute lerped position, so any input movement during the tween is overwritten, and
        // SetCameraPos clamps the end inside the range.
        var to = _cameraPos + new Vector3(position.x, position.y, 0f);
        DOVirtual.Float(0f, 1f, moveToDuration, t => { SetCameraPos(Vector3.Lerp(from, to, t)); })
            .OnComplete(() =>
            {
                if (null != callback)
                {
                    callback();
                }
            });
    }

    private void SetCameraPos(Vector3 pos)
    {
        // Clamped into the space range with z forced to 0; this is the only place _cameraPos
        // changes.
        _cameraPos = new Vector3(Mathf.Clamp(pos.x, rangeMin.x, rangeMax.x), Mathf.Clamp(pos.y, rangeMin.y, rangeMax.y), 0f);
        // The camera stays at the origin, so the space moves the opposite way.
        cacheTrans.localPosition = -_cameraPos;
        UpdateAllTiles();
        UpdateCoordinateHUD();
    }

    /// <summary>
    /// 鍵盤與拖曳給鏡頭的力, 摩擦後移動
    /// </summary>
    private void UpdateCameraMove()
    {
        var gameData = TSRootBehaviour<GameDataController>.Instance;
        var navMoveCtrl = TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.navMoveCtrl;
        float drag = gameData.spaceCamKeyboardDrag;

        // Axis input counts only while the camera may move, and moveAxis is cleared whether it was
        // used or not.
        var axis = canMoveCamera ? moveAxis : Vector3.zero;
        moveAxis = Vector3.zero;
        if (axis.sqrMagnitude > 0f)
        {
            if (!isKeyboardMove)
            {
                isKeyboardMove = true;
                navMoveCtrl.OnUserKeyboardMove(TouchPhase.Began, axis);
            }
            navMoveCtrl.OnUserKeyboardMove(TouchPhase.Moved, axis);
            // The normalized direction makes diagonal input as fast as straight input; speed
            // accumulates per second of input.
            velocity += axis.normalized * gameData.spaceCamKeyboardSpeed * Time.deltaTime;
        }

        if (canMoveCamera && Input.touchCount > 0)
        {
            var touch = Input.GetTouch(0);
            var touchPos = new Vector3(touch.position.x, touch.position.y, 0f);
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    isTouchMove = true;
                    touchStartPos = touchPos;
                    navMoveCtrl.OnUserTouchMove(TouchPhase.Began, touchPos);
                    break;
                case TouchPhase.Moved:
                case TouchPhase.Stationary:
                    var dragDir = touchPos - touchStartPos;
                    if (dragDir.sqrMagnitude > 0f)
                    {
                        // Only the direction of the drag matters, not its length; the division by
                        // Screen.height scales the push to the screen size.
                        velocity += dragDir.normalized * gameData.spaceCamMouseSpeed * Time.deltaTime / Screen.height;
                    }
                    navMoveCtrl.OnUserTouchMove(TouchPhase.Moved, touchPos);
                    // While a finger is down, the mouse drag replaces the keyboard drag for this
                    // frame's damping.
                    drag = gameData.spaceCamMouseDrag;
                    break;
                // Ended and Canceled both end the touch move.
                default:
                    isTouchMove = false;
                    navMoveCtrl.OnUserTouchMove(TouchPhase.Ended, touchPos);
                    break;
            }
        }
        else if (isTouchMove)
        {
            // If the touch vanished or camera movement was turned off mid-drag, Ended is still
            // sent, using the start position.
            isTouchMove = false;
            navMoveCtrl.OnUserTouchMove(TouchPhase.Ended, touchStartPos);
        }

        // Frame-rate-based damping. A drag of 5 at dt 0.02 keeps 90% of the speed; Clamp01 makes a
        // drag * dt of 1 or more stop the camera instead of reversing it.
        velocity *= Mathf.Clamp01(1f - drag * Time.deltaTime);
        // Speeds under 0.01 snap to zero, so the camera settles and the keyboard Ended event fires
        // once.
        if (velocity.sqrMagnitude < 0.0001f)
        {
            velocity = Vector3.zero;
            if (isKeyboardMove)
            {
                isKeyboardMove = false;
                navMoveCtrl.OnUserKeyboardMove(TouchPhase.Ended, Vector3.zero);
            }
            return;
        }

        var delta = velocity * Time.deltaTime;
        // Caps one frame's movement at spaceCamMoveDeltaMax, however large the velocity has grown.
        if (delta.magnitude > gameData.spaceCamMoveDeltaMax)
        {
            delta = delta.normalized * gameData.spaceCamMoveDeltaMax;
        }
        SetCameraPos(_cameraPos + delta);
    }

    /// <summary>
    /// 鍵盤/手柄的移動軸
    /// </summary>
    void OnSpaceMoveWithAxis(Vector3 axis)
    {
        moveAxis = axis;
    }
    #endregion

    #region Detector
    /// <summary>
    /// 開關偵測器
    /// </summary>
    public void EnableDetector(bool isEnable)
    {
        enableDetector = isEnable;
        var detectorCtrl = TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.detectorCtrl;
        // Runs after the flag is set, so enabling shows the IDLE detector and scan button while
        // disabling only clears the target.
        ResetDetector();
        if (!isEnable)
        {
            detectorCtrl.cacheGameObj.SetActive(false);
        }
    }

    /// <summary>
    /// 依進度重置偵測器的開關
    /// </summary>
    public void ResetDetectorEnable()
    {
        // The detector is on only while space is shown and CheckProgress for TUTORIAL_DETECTOR
        // returns false.
        EnableDetector(isShowSpace && !Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.TUTORIAL_DETECTOR));
    }

    /// <summary>
    /// 重置偵測器
    /// </summary>
    public void ResetDetector()
    {
        detectStar = null;
        isLocked = false;
        lockTimer = 0f;
        // Returns the name label to the pool.
        ShowStarName(null);
        if (enableDetector)
        {
            detectState = EnumHUDDetector.IDLE;
            TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.detectorCtrl.ShowDetector(detectState);
            TSRootBehaviour<UIRootController>.Instance.SetHUDScanBtn(true, true);
        }
    }

    /// <summary>
    /// 找出偵測距離內離鏡頭中心最近的星星, 靠近時鎖定
    /// </summary>
    private void UpdateDetector()
    {
        if (!enableDetector)
        {
            return;
        }

        var gameData = TSRootBehaviour<GameDataController>.Instance;
        StarBase nearStar = null;
        // Starting the best distance at the detector range keeps out farther stars. Stars whose
        // tile has no spawned StarBase are skipped. Because of <=, a later star at an equal
        // distance wins.
        float nearSqrDis = gameData.sqrDetectorDis;
        for (int i = 0; i < tiles.Count; i++)
        {
            var datas = tiles[i].starBaseDatas;
            for (int j = 0; j < datas.Count; j++)
            {
                if (null == datas[j].starBase)
                {
                    continue;
                }
                // Distance from the world origin, which is the camera centre since the space moves
                // instead of the camera.
                float sqrDis = datas[j].starBase.transform.position.sqrMagnitude;
                if (sqrDis <= nearSqrDis)
                {
                    nearSqrDis = sqrDis;
                    nearStar = datas[j].starBase;
                }
            }
        }

        // A new nearest star restarts the lock and moves the name label to it.
        if (nearStar != detectStar)
        {
            ResetDetector();
            detectStar = nearStar;
            ShowStarName(detectStar);
        }
        if (null == detectStar)
        {
            return;
        }

        var detectorCtrl = TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.detectorCtrl;
        // CLOSE inside sqrDetectorCloseDis, NORMAL otherwise; the HUD is told only on a change.
        var state = (nearSqrDis <= gameData.sqrDetectorCloseDis) ? EnumHUDDetector.CLOSE : EnumHUDDetector.NORMAL;
        if (state != detectState)
        {
            detectState = state;
            detectorCtrl.ShowDetector(state);
        }
        detectorCtrl.targetRectTransform.position = detectStar.transform.position;
        starNameText.transform.position = detectStar.transform.position;

        // Lock time adds up only while inside lock distance. With lockTime 1.5 at 60 fps, that is
        // 90 frames. On locking, the scan button's second argument comes from CheckOwnStarInfo.
        if (nearSqrDis <= gameData.sqrLockDis)
        {
            if (!isLocked)
            {
                lockTimer += Time.deltaTime;
                if (lockTimer >= gameData.lockTime)
                {
                    isLocked = true;
                    TSRootBehaviour<UIRootController>.Instance.SetHUDScanBtn(true, Singleton<SaveInfoManager>.Instance.CheckOwnStarInfo(detectStar));
                }
            }
        }
        else if (isLocked || lockTimer > 0f)
        {
            // Leaving lock distance loses the partial timer and restores the default scan button.
            isLocked = false;
            lockTimer = 0f;
            TSRootBehaviour<UIRootController>.Instance.SetHUDScanBtn(true, true);
        }
    }

    /// <summary>
    /// 偵測到的星星顯示名字
    /// </summary>
    private void ShowStarName(StarBase starBase)
    {
        var namePool = TSRootBehaviour<GameDataController>.Instance.starNamePool;
        if (null == starBase)
        {
            if (null != starNameText)
            {
                namePool.ReturnPoolObject(starNameText.gameObject);
                starNameText = null;
            }
            return;
        }

        if (null == starNameText)
        {
            starNameText = namePool.GetPoolObject<Text>();
        }
        // The sheet's star name is used as a localization key.
        starNameText.text = starBase.starGoogleData.starName.ToLocalText();
        starNameText.transform.position = starBase.transform.position;
    }
    #endregion

    #region Hint
    void OnShowGuideBtn(bool isShow, EnumHintV2State state)
    {
        // Hidden outside space, even when the hint manager asks to show it.
        TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.guideBtn.SetActive(isShowSpace && isShow);
    }

    void OnGuideBtnCooldown(float percent)
    {
        // The guide becomes ready only when the cooldown reports 1 or more.
        isGuideReady = percent >= 1f;
    }

    void OnGuideBtnClick(GameObject obj)
    {
        // Clicks are ignored during cooldown or while the camera is locked.
        if (!isGuideReady || !canMoveCamera)
        {
            return;
        }
        Singleton<HintV2Manager>.Instance.ActiveHintV2();
    }

    void OnShowDirect(bool isShow)
    {
        TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.targetCtrl.ShowDirect(isShow);
    }

    void OnDirectStar(Vector3 starPos)
    {
        TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.targetCtrl.SetDirect(starPos);
    }

    //目標只在濾鏡下看得到: 提示濾鏡(濾鏡教學進行中時不動)
    void OnShowHintFilter(bool isShow, bool isActive)
    {
        if (!Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.TUTORIAL_FILTER))
        {
            TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.filterCtrl.ShowTutorial(isShow);
        }
    }

    void OnSetTriggerDirect(EnumHintV2State state)
    {
        TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.targetCtrl.ShowDirect(true);
    }

    void OnResetTarget(StarBaseData targetData)
    {
        TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.ResetHUDTarget();
    }

    void OnShowLock(bool isShow, List<StarBaseData> lockDatas)
    {
        var rootCtrl = TSRootBehaviour<UIRootController>.Instance;
        // All old markers are cleared first; then one marker is placed on each lock star that has
        // a spawned StarBase.
        rootCtrl.EndAllLock();
        if (!isShow)
        {
            return;
        }
        for (int i = 0; i < lockDatas.Count; i++)
        {
            if (null != lockDatas[i].starBase)
            {
                var lockBase = rootCtrl.uiLockPool.GetPoolObject<UILockBase>();
                lockBase.transform.position = lockDatas[i].starBase.transform.position;
            }
        }
    }

    void OnSetLockStarsPos(List<StarBaseData> lockDatas)
    {
        // Pairs the n-th lock star that has a StarBase with the n-th active pool object in pool
        // order, and stops when the active objects run out.
        var lockObjs = TSRootBehaviour<UIRootController>.Instance.uiLockPool.objPool;
        int lockIdx = 0;
        for (int i = 0; i < lockDatas.Count; i++)
        {
            if (null == lockDatas[i].starBase)
            {
                continue;
            }
            while (lockIdx < lockObjs.Count && !lockObjs[lockIdx].activeSelf)
            {
                lockIdx++;
            }
            if (lockIdx >= lockObjs.Count)
            {
                return;
            }
            lockObjs[lockIdx].transform.position = lockDatas[i].starBase.transform.position;
            lockIdx++;
        }
    }
    #endregion
}
