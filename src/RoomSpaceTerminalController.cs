/*
 * Runs the room's space-terminal transitions as DOTween sequences that move either the main camera
 * or every room layer vertically, then returns control through an Action callback. SpaceTerminalUp
 * raises the camera and fades to black, and SpaceTerminalDown brings it back while fading in.
 * SpaceTerminalBack and SpaceTerminalNormalLaunch offset the room layers and slide them onto the
 * current room tile. PreSetSpaceTerminalFirstLaunch must run before SpaceTerminalFirstLaunch. The
 * room's reset-position flag is cleared before the layers are moved and set again when their
 * sequence completes.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using SolvoVik.Utilities;

public class RoomSpaceTerminalController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake from a parent object; the layer-moving methods depend on it.
    /// </summary>
    private RoomController roomCtrl;

    public Animator spaceTerminalAnimator;
    public Animator spaceGearAnimator;
    public AnimationCurve curve;

    /// <summary>
    /// SpaceTerminalUp shows the string for index 0 and SpaceTerminalReceive the one for index 1,
    /// so the array needs at least two entries.
    /// </summary>
    public string[] spaceTerminalStringKeys;
    /// <summary>
    /// Starting vertical offsets: the layers are placed at the negative of 100, 90 or 9.6 and then
    /// tweened to the negative of the current tile's Y, so a larger value gives a longer rise;
    /// backRoomCameraY is also the camera's target Y in SpaceTerminalUp.
    /// </summary>
    public const float firstLaunchCameraY = 100.0f;
    public const float normalLaunchCameraY = 90.0f;
    public const float backRoomCameraY = 9.6f;
    
    #region -----= Function =-----

    void Awake()
    {
        roomCtrl = GetComponentInParent<RoomController>();
    }

    #region ----- SpaceTerminal -----

    public void SpaceTerminalUp(Action callback)
    {
        var mainCam = TSRootBehaviour<CameraGroupController>.Instance.cacheMainCam;
        var spaceTerminalObj = TSRootBehaviour<UIRootController>.Instance.spaceTerminalObj;

        var spaceTerminalText = TSRootBehaviour<UIRootController>.Instance.spaceTerminalText;
        spaceTerminalText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(spaceTerminalStringKeys[0]);

        // Whether shaking was active is stored before pausing it, so OnComplete restarts the shake
        // only in that case.
        var enableCamShaker=TSRootBehaviour<CameraGroupController>.Instance.mainCamShaker.CheckCameraShake();
        TSRootBehaviour<CameraGroupController>.Instance.mainCamShaker.PauseCameraShake();

        // Timeline: the triggers fire and the terminal panel shows at 0s, the panel hides at 1.0s,
        // the camera climbs to Y 9.6 from 1.0s to 2.2s, the fade-out starts at 1.5s, and
        // OnComplete runs at 2.2s.
        var ss = DOTween.Sequence();
        ss.AppendCallback(delegate { spaceTerminalAnimator.SetTrigger("TerminalSend"); });
        ss.AppendCallback(delegate { spaceGearAnimator.SetTrigger("WALK"); });
        ss.AppendCallback(delegate { spaceTerminalObj.SetActive(true); });
        ss.AppendInterval(1.0f);
        ss.AppendCallback(delegate { spaceTerminalObj.SetActive(false); });
        // Stops any tweens registered under mainCam as target or id before the climb begins.
        ss.AppendCallback(delegate { DOTween.Kill(mainCam); });
        ss.Append(mainCam.transform.DOMoveY(backRoomCameraY, 1.2f).SetEase(curve).OnUpdate(CallSetCameraMotionBlur));
        // The callback is passed to FadeToBlack instead of OnComplete, so the fade decides when it
        // runs; the fade starts 0.5s into the 1.2s climb.
        ss.InsertCallback(1.5f,delegate
            {
                TSRootBehaviour<UIRootController>.Instance.FadeToBlack(true, 0.7f, callback);
            });
        ss.OnComplete(()=>
            {
                TSRootBehaviour<CameraGroupController>.Instance.ResetCameraPos(false);
                if (enableCamShaker)
                {
                    TSRootBehaviour<CameraGroupController>.Instance.mainCamShaker.StartCameraShake();
                }
            });
    }

    /// <summary>
    /// Shows the panel with the second string and fires both triggers; a coroutine hides the panel
    /// and invokes the callback 1.8s later, with no camera movement.
    /// </summary>
    public void SpaceTerminalReceive(Action callback)
    {
        var spaceTerminalObj = TSRootBehaviour<UIRootController>.Instance.spaceTerminalObj;

        var spaceTerminalText = TSRootBehaviour<UIRootController>.Instance.spaceTerminalText;
        spaceTerminalText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(spaceTerminalStringKeys[1]);
        
        spaceTerminalObj.SetActive(true);
        spaceTerminalAnimator.SetTrigger("TerminalReceive");
        spaceGearAnimator.SetTrigger("WALK");

        StartCoroutine(
            TSUtil.WaitForSeconds(1.8f,
                delegate
                {
                    spaceTerminalObj.SetActive(false);
                    if (callback != null) callback();
                }));
    }

    public void SpaceTerminalDown(Action callback)
    {
        var mainCam = TSRootBehaviour<CameraGroupController>.Instance.cacheMainCam;

        var ss = DOTween.Sequence();
        // From() makes the camera start at Y 9.6 and tween back to its current Y over 1.2s, which
        // reverses SpaceTerminalUp, while the fade from black starts at time 0.
        ss.Append(mainCam.transform.DOMoveY(backRoomCameraY,1.2f).From().SetEase(curve).OnUpdate(CallSetCameraMotionBlur));
        ss.InsertCallback(0f,delegate
            {
                TSRootBehaviour<UIRootController>.Instance.FadeToBlack(false, 0.7f);
            });
        
        ss.OnComplete(delegate
        {
            TSRootBehaviour<CameraGroupController>.Instance.ResetCameraPos(false);        
            if (callback != null) callback();
        });
    }

    #endregion

    #region ----- UpwardTowardSpace -----

    public void SpaceTerminalBack(Action callback)
    {
        // If the current room has no tile, the error is logged and the callback still runs, so the
        // caller's chain continues without any movement.
        var roomTile = roomCtrl.GetShowRoomTile(Singleton<SaveInfoManager>.Instance.playerInfo.currentRoom);
        if (null == roomTile)
        {
            Debug.LogError("EffectSpaceToRoomOut tile null:"+Singleton<SaveInfoManager>.Instance.playerInfo.currentRoom);
            if (callback != null) callback();
            return;
        }
                
        // Every layer jumps to Y -9.6 before tweening, which matches the height the camera reaches
        // in SpaceTerminalUp.
        for (int i = 0; i < roomCtrl.roomLayers.Count; i++)
        {
            roomCtrl.roomLayers[i].SetPosY(-backRoomCameraY);
        }

        roomCtrl.SetRoomResetPosFlag(false);
        var ss = DOTween.Sequence();
        float moveDuring = 1.2f;

        ss.AppendCallback(delegate
            {
               TSRootBehaviour<UIRootController>.Instance.FadeToBlack(false, 0.7f);
            });                
        // Joining to the fade callback places every layer tween at time 0, so all layers move in
        // parallel for 1.2s alongside the fade-in.
        for (int i = 0; i < roomCtrl.roomLayers.Count; i++)
        {
            var tw = roomCtrl.roomLayers[i].MoveToPosY(-roomTile.cacheTrans.position.y, moveDuring).
                OnUpdate(CallSetCameraMotionBlur);
            ss.Join(tw);
        }                       
       
        ss.OnComplete(delegate
            {
                roomCtrl.SetRoomResetPosFlag(true);
                if (callback != null) callback();
            });

       
    }

    #endregion

    #region ----- BackRoom -----
    
    public void SpaceTerminalNormalLaunch(Action callback)
    {
        TSRootBehaviour<CameraGroupController>.Instance.ResetCameraPos(false);
        var roomTile = roomCtrl.GetShowRoomTile(Singleton<SaveInfoManager>.Instance.playerInfo.currentRoom);
        if (null == roomTile)
        {
            Debug.LogError("SpaceTerminalNormalLaunch tile null:"+Singleton<SaveInfoManager>.Instance.playerInfo.currentRoom);
            if (callback != null) callback();
            return;
        }

        for (int i = 0; i < roomCtrl.roomLayers.Count; i++)
        {
            roomCtrl.roomLayers[i].SetPosY(-normalLaunchCameraY);
        }

        roomCtrl.SetRoomResetPosFlag(false); 
        var ss = DOTween.Sequence();       
        float moveDuring = 5.0f;
        
        for (int i = 0; i < roomCtrl.roomLayers.Count; i++)
        {
            var tw = roomCtrl.roomLayers[i].MoveToPosY(-roomTile.cacheTrans.position.y, moveDuring).OnUpdate(CallSetCameraMotionBlur);
            // The first tween is appended and the rest are joined to it, so all layers start
            // together and finish at 5s.
            if (i == 0)
            {
                ss.Append(tw);
            }
            else
            {
                ss.Join(tw);
            }
        }
        
        ss.OnComplete(delegate
            {
                roomCtrl.SetRoomResetPosFlag(true);
                if (callback != null) callback();
            });
    }

    #endregion

    #region ----- FirstTimeIntoGame -----

    /// <summary>
    /// Leaves the layers 100 below their target and the reset flag cleared, because
    /// SpaceTerminalFirstLaunch does neither; if there is no tile it returns before changing
    /// anything.
    /// </summary>
    public void PreSetSpaceTerminalFirstLaunch()
    {
        var roomTile = roomCtrl.GetShowRoomTile(Singleton<SaveInfoManager>.Instance.playerInfo.currentRoom);
        if (null == roomTile)
        {
            Debug.LogError("PreSetSpaceTerminalFirstLaunch tile null:"+Singleton<SaveInfoManager>.Instance.playerInfo.currentRoom);
            return;
        }
        TSRootBehaviour<CameraGroupController>.Instance.ResetCameraPos(false);
        roomCtrl.heroCtrl.animator.SetTrigger("DEAD");
        for (int i = 0; i < roomCtrl.roomLayers.Count; i++)
        {
            roomCtrl.roomLayers[i].SetPosY(-firstLaunchCameraY);
        }
        roomCtrl.SetRoomResetPosFlag(false);
    }

    /// <summary>
    /// Timeline: the layers rise over 18s with no motion blur, then a 2s hold, then audio plays,
    /// then a 0.5s camera punch of 0.3 upward with 10 vibrations, then the voltage is set to
    /// UNSTABLE, then 3s, then DEAD_END, then 5s before completion, about 28.5s in all.
    /// </summary>
    public void SpaceTerminalFirstLaunch(Action callback)
    {
        var roomTile = roomCtrl.GetShowRoomTile(Singleton<SaveInfoManager>.Instance.playerInfo.currentRoom);
        if (null == roomTile)
        {
            Debug.LogError("SpaceTerminalFirstLaunch tile null:"+Singleton<SaveInfoManager>.Instance.playerInfo.currentRoom);
            if (callback != null) callback();
            return;
        }
        var ss = DOTween.Sequence();
        
        float moveDuring = 18f;

        #region ===== Upward the room =====

        for (int i = 0; i < roomCtrl.roomLayers.Count; i++)
        {
            var tw = roomCtrl.roomLayers[i].MoveToPosY(-roomTile.cacheTrans.position.y, moveDuring);
            if (i == 0)
            {
                ss.Append(tw);
            }
            else
            {
                ss.Join(tw);
            }
        }

        #endregion
        
        #region ===== Hold a little while =====

        ss.AppendInterval(2f);
        ss.AppendCallback(() =>
        {
            // Needs an AudioSource on this same GameObject.
            GetComponent<AudioSource>().Play();
            Debug.Log("playing");
        });

        #endregion

        #region ===== Shaking the room =====

        ss.Append(TSRootBehaviour<CameraGroupController>.Instance.cacheMainCam.transform.DOPunchPosition(new Vector3(0f, 0.3f), 0.5f, 10, 1f,false));

        #endregion

        #region ===== Set Room Voltage =====

        ss.AppendCallback(delegate
        {
            Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState = VoltageState.UNSTABLE;
            roomCtrl.ShowRoomsAniState();
        });

        #endregion
        ss.AppendInterval(3f);
        ss.AppendCallback(() =>
        {
            roomCtrl.heroCtrl.animator.SetTrigger("DEAD_END");
        });
        ss.AppendInterval(5f);
        ss.OnComplete(delegate
            {
                roomCtrl.SetRoomResetPosFlag(true);
                if (callback != null) callback();
            });
    }
    #endregion

    /// <summary>
    /// Runs on every update of the moving tweens and passes true to the camera group each frame.
    /// </summary>
    private void CallSetCameraMotionBlur()
    {
        TSRootBehaviour<CameraGroupController>.Instance.OnMainCameraMove_Room(true);
    }

    #endregion
}
