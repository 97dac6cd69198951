/*
 * Gathers the scene's main and UI cameras and drives the main camera's effects. Awake tags the
 * main camera and caches its effect component, its blur and its start position, so later calls
 * rely on Awake having run. Most effect switches only store a flag or number in public fields. The
 * standby float and the position reset keep their tween handles so that a new call kills the old
 * tween. The filter tween starts from the current filterValue.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Colorful;
using SolvoVik.Utilities;

/// <summary>
/// The scene's cameras (main and UI) and the main camera's effects: blur, drift, shake, standby float,
/// filter, glitch, hue/saturation, raycaster.
/// </summary>
public class CameraGroupController : TSRootBehaviour<CameraGroupController>
{
    public Camera cacheMainCam;
    public Camera cacheUICam;

    public GlobalCameraDrift mainCamDrift;
    public GlobalCameraShaker mainCamShaker;

    /// <summary>
    /// Not serialized; it is filled from the main camera in Awake.
    /// </summary>
    [NonSerialized]
    public RadialBlur mainCamRadiaBlur;
    private CameraEffectController _mainCamEffect;

    [HideInInspector]
    public bool enableCamSizeChange = true;

    [HideInInspector]
    public Tweener camStandbyTW;

    public float filterDuration = 0.3f;
    public float resetPosDuration = 0.3f;

    // effects of the main camera, as values
    [HideInInspector]
    public float standbyOffset;
    [HideInInspector]
    public float filterValue;
    [HideInInspector]
    public bool isGlitch;
    [HideInInspector]
    public float glitchAmount;
    [HideInInspector]
    public bool isHueSaturationValue;
    [HideInInspector]
    public bool isRaycaster = true;
    [HideInInspector]
    public bool isMainCamMoving;

    /// <summary>
    /// Local position captured in Awake; it is the target that ResetCameraPos returns to.
    /// </summary>
    private Vector3 _mainCamOriginPos;
    private Tweener _resetPosTW;

    void Awake()
    {
        // Tagging the camera here makes Camera.main resolve to it.
        cacheMainCam.tag = "MainCamera";
        _mainCamEffect = cacheMainCam.GetComponent<CameraEffectController>();
        mainCamRadiaBlur = cacheMainCam.GetComponent<RadialBlur>();
        _mainCamOriginPos = cacheMainCam.transform.localPosition;
    }

    public void EnableCameras(bool isEnable)
    {
        cacheMainCam.enabled = isEnable;
        cacheUICam.enabled = isEnable;
    }

    public void BlurMainCamera(bool isBlur)
    {
        if (isBlur)
        {
            _mainCamEffect.EnableOptimizedBlur();
        }
        else
        {
            _mainCamEffect.DisableOptimizedBlur();
        }
    }

    public void EnableDrift(bool isEnable)
    {
        mainCamDrift.enabled = isEnable;
    }

    /// <summary>
    /// The main camera's slow float while the space is shown.
    /// </summary>
    public void EnableCameraStandbyForSpace(bool isEnable)
    {
        // Any running float is killed first so repeated calls never stack two loops. The offset
        // then drops to 0 whether or not a new float starts.
        if (null != camStandbyTW)
        {
            camStandbyTW.Kill();
            camStandbyTW = null;
        }
        standbyOffset = 0f;

        if (isEnable)
        {
            GameDataController gameData = TSRootBehaviour<GameDataController>.Instance;
            // Distance and period are drawn anew on each enable from the game data ranges. For
            // example, distance 0.2 and duration 4 run standbyOffset from 0 to 0.2 in 4 s and back
            // again; with -1 loops and Yoyo this repeats without end.
            float distance = UnityEngine.Random.Range(gameData.spaceCamStandbyDisMin, gameData.spaceCamStandbyDisMax);
            float duration = UnityEngine.Random.Range(gameData.spaceCamStandbyDurationMin, gameData.spaceCamStandbyDurationMax);
            camStandbyTW = DOVirtual.Float(0f, distance, duration, value => { standbyOffset = value; })
                .SetLoops(-1, LoopType.Yoyo);
        }
    }

    /// <summary>
    /// Turns the space's filter on or off, then calls back.
    /// </summary>
    public void EffectFilter(bool isOn, Action callback)
    {
        // The tween starts from the current filterValue rather than from 0 or 1, so switching
        // mid-fade continues from where it is. For example, turning off at 0.4 takes the full
        // filterDuration to go from 0.4 to 0. The callback runs only when the tween completes.
        DOVirtual.Float(filterValue, isOn ? 1f : 0f, filterDuration, value => { filterValue = value; })
            .OnComplete(() =>
            {
                if (null != callback)
                {
                    callback();
                }
            });
    }

    public void EnableGlitch(bool isEnable)
    {
        isGlitch = isEnable;
    }

    public void SetGlitch(float amount)
    {
        glitchAmount = amount;
    }

    public void EnableHueSaturationValue(bool isEnable)
    {
        isHueSaturationValue = isEnable;
    }

    public void EnableRaycaster(bool isEnable)
    {
        isRaycaster = isEnable;
    }

    /// <summary>
    /// The main camera moves between the room's floors.
    /// </summary>
    public void OnMainCameraMove_Room(bool isMove)
    {
        isMainCamMoving = isMove;
    }

    /// <summary>
    /// Puts the main camera back where it started.
    /// </summary>
    public void ResetCameraPos(bool isTween)
    {
        // The moving flag is cleared first, so the camera is not left marked as moving after a
        // reset.
        isMainCamMoving = false;
        if (null != _resetPosTW)
        {
            _resetPosTW.Kill();
            _resetPosTW = null;
        }

        Transform camTrans = cacheMainCam.transform;
        // Also kills any other tweens that target the camera transform, so they cannot fight the
        // reset.
        DOTween.Kill(camTrans);
        if (!isTween)
        {
            // Without tweening, the camera jumps straight back and no tween handle is kept.
            camTrans.localPosition = _mainCamOriginPos;
            return;
        }

        // The lerp starts from the position at call time while the tween runs 0 to 1 over
        // resetPosDuration. At 0.5 the camera sits halfway between from and the origin.
        Vector3 from = camTrans.localPosition;
        _resetPosTW = DOVirtual.Float(0f, 1f, resetPosDuration, value =>
        {
            camTrans.localPosition = Vector3.Lerp(from, _mainCamOriginPos, value);
        });
    }
}
