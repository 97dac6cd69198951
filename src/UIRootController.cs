#define DEF_DISABLE_DEBUGLOG
using System;
using System.Linq;
using System.Collections.Generic;
using SolvoVik.Utilities;
using SolvoVik.Utilities.LocalizeFramework;
using SolvoVik.Utilities.ObjectPools;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using TypeSafe;
using SolvoVik.Utilities.MultiPlatform;

#if DEF_DISABLE_DEBUGLOG
using Debug = SolvoVik.Utilities.TSNoDebug;
#endif

public class UIRootController : TSRootBehaviour<UIRootController>
{
    private MainMenuController _MainMenuController;
    public MainMenuController mainMenuController
    {
        get
        {
            if (null == _MainMenuController)
            {
                _MainMenuController = TSUtil.InstantiateForUGUI(SRResources.Prefabs.UIMainMenu.Load(), transform).GetComponent<MainMenuController>();
                _MainMenuController.transform.SetAsFirstSibling();
            }
            return _MainMenuController;
        }
    }

    private UILoaderController _LoaderController;
    public UILoaderController loaderCtrl
    {
        get
        {
            if (null == _LoaderController)
            {
                _LoaderController = TSUtil.InstantiateForUGUI(SRResources.Prefabs.UILoader.Load(), transform).GetComponent<UILoaderController>();
            }
            return _LoaderController;
        }
    }

    public GameObject spaceHUDPrefab;

    [HideInInspector]
    public UIHUDController spaceHUDCtrl;

    public GameObject roomHUDPrefab;
    [HideInInspector]
    public UIRoomHUDController roomHUDCtrl;

    public GameObject starReportPrefab;
    private StarReportController starReportCtrl;

    public GameObject gifSharePrefab;
    private GifShareController gifShareCtrl;

    public GameObject starScanPrefab;
    private UIStarScanController starScanCtrl;

    public GameObject storyDialogPrefab;
    private UIStoryDialogController storyDialogCtrl;

    public GameObject missionDialogPrefab;
    private UIMissionDialogController _missionDialogCtrl;
    [HideInInspector]
    public UIMissionDialogController missionDialogCtrl
    {
        get
        {
            if (null == _missionDialogCtrl)
            {
                _missionDialogCtrl = TSUtil.InstantiateForUGUI(missionDialogPrefab, transform).GetComponent<UIMissionDialogController>();
                _missionDialogCtrl.transform.SetSiblingIndex(notificationCtrl.transform.GetSiblingIndex() - 1);
                _missionDialogCtrl.gameObject.SetActive(false);
            }
            return _missionDialogCtrl;
        }
    }

    public GameObject notificationPrefab;
    [HideInInspector]
    public UINotificationController notificationCtrl;

    public GameObject spaceDialoguePrefab;
    private UISpaceDialogueController spaceDiaglogueCtrl;

    public GameObject uiResultsPrefab;
    private UIResultsController _UiResultsCtrl;
    public UIResultsController uiResultsCtrl
    {
        get
        {
            if (null == _UiResultsCtrl)
            {
                _UiResultsCtrl = TSUtil.InstantiateForUGUI(uiResultsPrefab, transform).GetComponent<UIResultsController>();
            }
            return _UiResultsCtrl;
        }
    }

    public GameObject shopPrefab;
    private UIShopController _ShopCtrl;
    public UIShopController shopCtrl
    {
        get
        {
            if (null == _ShopCtrl)
            {
                _ShopCtrl = TSUtil.InstantiateForUGUI(shopPrefab, transform).GetComponent<UIShopController>();
                _ShopCtrl.transform.SetAsLastSibling();
            }
            return _ShopCtrl;
        }
    }

    public GameObject paywallPrefab;
    private UIPaywallController _PaywallCtrl;
    public UIPaywallController paywallCtrl
    {
        get
        {
            if (null == _PaywallCtrl)
            {
                _PaywallCtrl = TSUtil.InstantiateForUGUI(paywallPrefab, transform).GetComponent<UIPaywallController>();
                _PaywallCtrl.transform.SetAsLastSibling();
            }
            return _PaywallCtrl;
        }
    }

    public GameObject notificationFullPrefab;
    private UINotificationFullController _NotificationFullCtrl;
    public UINotificationFullController notificationFullCtrl
    {
        get
        {
            if (null == _NotificationFullCtrl)
            {
                _NotificationFullCtrl = TSUtil.InstantiateForUGUI(notificationFullPrefab, transform).GetComponent<UINotificationFullController>();
                _NotificationFullCtrl.transform.SetAsLastSibling();
            }
            return _NotificationFullCtrl;
        }
    }

    private UIHeadphonesController _HeadphonesCtrl;
    
    public UIHeadphonesController headphonesCtrl
    {
        get
        {
            return _GetOrInstantiateUGUI(ref _HeadphonesCtrl, SRResources.Prefabs.UIHeadphones.Load());
        }
    }

    private T _GetOrInstantiateUGUI<T>(ref T cachedReference, GameObject prefab) where T : Component
    {
        return cachedReference ?? (cachedReference = _InstantiateUGUI<T>(prefab));
    }

    private T _InstantiateUGUI<T>(GameObject prefab) where T : Component
    {
        return TSUtil.InstantiateForUGUI(prefab, transform).GetComponent<T>();
    }

    [SerializeField]
    private GameObject _uiHealthWarningControllerPrefab = default;
    private UIHealthWarningController _healthWarningController;
    public UIHealthWarningController HealthWarningController
    {
        get
        {
            return _GetOrInstantiateUGUI(ref _healthWarningController, _uiHealthWarningControllerPrefab);
        }
    }

    public GameObject databasePrefab;
    private UIDatabaseController _DatabaseCtrl;
    public UIDatabaseController databaseCtrl
    {
        get
        {
            if (null == _DatabaseCtrl)
            {
                _DatabaseCtrl = TSUtil.InstantiateForUGUI(databasePrefab, transform).GetComponent<UIDatabaseController>();
            }
            return _DatabaseCtrl;
        }
    }

    public GameObject aboutUsPrefab;
    private UIAboutUsController _AboutUsCtrl;
    public UIAboutUsController aboutUsCtrl
    {
        get
        {
            if (null == _AboutUsCtrl)
            {
                _AboutUsCtrl = TSUtil.InstantiateForUGUI(aboutUsPrefab, transform).GetComponent<UIAboutUsController>();
            }
            return _AboutUsCtrl;
        }
    }

    public GameObject optionPrefab;
    private UIOptionController _OptionCtrl;
    public UIOptionController optionCtrl
    {
        get
        {
            if (null == _OptionCtrl)
            {
                _OptionCtrl = TSUtil.InstantiateForUGUI(optionPrefab, transform).GetComponent<UIOptionController>();
            }
            return _OptionCtrl;
        }
    }

    private RectTransform _rectTrans;
    private int _CharOfLine = 28;
    public int charOfLine
    {
        get
        {
            if (PlatformManager.nowPlatform == EnumPlatform.IPHONE || PlatformManager.nowPlatform == EnumPlatform.IPHONEX)
            {
                if (null == _rectTrans)
                {
                    _rectTrans = GetComponent<RectTransform>();
                    _CharOfLine = (int)((_rectTrans.sizeDelta.x - 274) / 28);
                    Debug.Log("_CharOfLine is " + _CharOfLine);
                }
            }
            else
            {
                _CharOfLine = 46;
                Debug.Log("_CharOfLine is " + _CharOfLine);
            }
            return _CharOfLine;
        }
    }

    public GameObject spaceTermianlPrefab;
    private GameObject _SpaceTerminalObj;
    [HideInInspector]
    public GameObject spaceTerminalObj
    {
        get
        {
            if (null == _SpaceTerminalObj)
            {
                _SpaceTerminalObj = TSUtil.InstantiateForUGUI(spaceTermianlPrefab, transform);
            }
            return _SpaceTerminalObj;
        }
    }

    private Text _SpaceTerminalText;
    public Text spaceTerminalText
    {
        get
        {
            if (null == _SpaceTerminalText)
            {
                _SpaceTerminalText = spaceTerminalObj.transform.Find("Text").GetComponent<Text>();
            }
            return _SpaceTerminalText;
        }
    }

    public GameObject uiSelectPrefab;
    private UISelectController _SelectCtrl;
    public UISelectController selectCtrl
    {
        get
        {
            if (null == _SelectCtrl)
            {
                _SelectCtrl = TSUtil.InstantiateForUGUI(uiSelectPrefab, transform).GetComponent<UISelectController>();
            }
            return _SelectCtrl;
        }
    }

    public GameObject uiFollowPrefab;
    private UIFollowController _FollowCtrl;
    public UIFollowController followCtrl
    {
        get
        {
            if (null == _FollowCtrl)
            {
                _FollowCtrl = TSUtil.InstantiateForUGUI(uiFollowPrefab, transform).GetComponent<UIFollowController>();
            }
            return _FollowCtrl;
        }
    }

    public GameObject uiUnlockPrefab;
    private UIUnlockItemController _UnlockCtrl;
    public UIUnlockItemController unlockCtrl
    {
        get
        {
            if (null == _UnlockCtrl)
            {
                _UnlockCtrl = TSUtil.InstantiateForUGUI(uiUnlockPrefab, transform).GetComponent<UIUnlockItemController>();
                _UnlockCtrl.transform.SetAsLastSibling();
            }
            return _UnlockCtrl;
        }
    }

    private UIModeController _ModeController;
    public UIModeController modeController
    {
        get
        {
            if (null == _ModeController)
            {
                _ModeController = TSUtil.InstantiateForUGUI(SRResources.Prefabs.UIMode.Load(), transform).GetComponent<UIModeController>();
                _ModeController.transform.SetAsLastSibling();
            }
            return _ModeController;
        }
    }
    
    private UICutscenePlayerController _CutscenePlayerCtrl;
    private UILanguageController _LanguageCtrl;

    public UICutscenePlayerController cutscenePlayerCtrl
    {
        get
        {
            if (null == _CutscenePlayerCtrl)
            {
                _CutscenePlayerCtrl = TSUtil.InstantiateForUGUI(SRResources.Prefabs.UICutscenePlayer.Load(), transform).GetComponent<UICutscenePlayerController>();
                _CutscenePlayerCtrl.transform.SetAsLastSibling();
            }
            return _CutscenePlayerCtrl;
        }
    }

    public UILanguageController languageCtrl
    {
        get
        {
            if (null == _LanguageCtrl)
            {
                _LanguageCtrl = TSUtil.InstantiateForUGUI(SRResources.Prefabs.UILangauge.Load(), transform).GetComponent<UILanguageController>();
                _LanguageCtrl.transform.SetAsLastSibling();
            }
            return _LanguageCtrl;
        }
    }

    public Image changePanel;
    public Image touchBlockPanel;

    public ObjectPool uiLockPool;

    void Awake()
    {
        spaceHUDCtrl = TSUtil.InstantiateForUGUI(spaceHUDPrefab, transform).GetComponent<UIHUDController>();
        spaceHUDCtrl.cacheGameObj.SetActive(false);

        roomHUDCtrl = TSUtil.InstantiateForUGUI(roomHUDPrefab, transform).GetComponent<UIRoomHUDController>();
        roomHUDCtrl.cacheGameObj.SetActive(false);

        starReportCtrl = TSUtil.InstantiateForUGUI(starReportPrefab, transform).GetComponent<StarReportController>();
        starReportCtrl.cacheGameObj.SetActive(false);

        gifShareCtrl = TSUtil.InstantiateForUGUI(gifSharePrefab, transform).GetComponent<GifShareController>();
        gifShareCtrl.cacheGameObj.SetActive(false);

        starScanCtrl = TSUtil.InstantiateForUGUI(starScanPrefab, transform).GetComponent<UIStarScanController>();
        starScanCtrl.cacheGameObj.SetActive(false);

        storyDialogCtrl = TSUtil.InstantiateForUGUI(storyDialogPrefab, transform).GetComponent<UIStoryDialogController>();
        storyDialogCtrl.cacheGameObj.SetActive(false);

        notificationCtrl = TSUtil.InstantiateForUGUI(notificationPrefab, transform).GetComponent<UINotificationController>();
        notificationCtrl.cacheGameObj.SetActive(false);

        spaceDiaglogueCtrl = TSUtil.InstantiateForUGUI(spaceDialoguePrefab, transform).GetComponent<UISpaceDialogueController>();
        spaceDiaglogueCtrl.cacheGameObj.SetActive(false);

        changePanel.transform.SetAsLastSibling();

        touchBlockPanel.transform.SetAsLastSibling();
        ShowTouchBlock(false);

        spaceTerminalObj.SetActive(false);
    }

    public void MainMenuEnd()
    {
        if (null != mainMenuController)
        {
           mainMenuController.Free();
        }
    }

    public void UILoaderEnd()
    {
        if (null != loaderCtrl)
        {
            loaderCtrl.Free();
        }
    }

    public void ShowGifShare(string starId)
    {
        gifShareCtrl.Show(starId);
    }

    public void ResetGifShare()
    {
        gifShareCtrl.Reset();
    }

    #region Camera
    public void ShowStarReportForSpace(StarGoogleData starData, string planetName, string systemName, bool canSetName, Action<string,string> closeCallback = null)
    {
        TSRootBehaviour<CameraGroupController>.Instance.BlurMainCamera(true);
        spaceHUDCtrl.IsInteractable = false;
        spaceHUDCtrl.FadeHUD(1.0f, 0.0f, 0.25f);

        TSRootBehaviour<CameraGroupController>.Instance.enableCamSizeChange = false;
        bool isFullGameNow = Singleton<SaveInfoManager>.Instance.CheckProduct(EnumProduct.FULL_GAME);
        starReportCtrl.ShowForSpace(starData, planetName, systemName, canSetName, isFullGameNow, (rePlanetName, reSystemName) =>
            {
                TSRootBehaviour<CameraGroupController>.Instance.enableCamSizeChange = true;
                TSRootBehaviour<CameraGroupController>.Instance.BlurMainCamera(false);
                spaceHUDCtrl.FadeHUD(0.0f, 1.0f, 0.25f);
                spaceHUDCtrl.IsInteractable = true;

                if (null != closeCallback)
                {
                    closeCallback(rePlanetName, reSystemName);
                }
            });
    }

    public void ShowStarReportForRoom(StarGoogleData starData, string planetName, string systemName, bool shareBtn, Action<string,string> closeCallback = null)
    {
        TSRootBehaviour<CameraGroupController>.Instance.BlurMainCamera(true);
        spaceHUDCtrl.IsInteractable = false;
        spaceHUDCtrl.FadeHUD(1.0f, 0.0f, 0.25f);

        TSRootBehaviour<GameController>.Instance.ForceDisableFilter();
        spaceHUDCtrl.filterCtrl.ShowToggle(false);

        bool enableCamDrift = TSRootBehaviour<CameraGroupController>.Instance.mainCamDrift.enabled;
        TSRootBehaviour<CameraGroupController>.Instance.EnableDrift(false);

        bool enableCamStandby = (null == TSRootBehaviour<CameraGroupController>.Instance.camStandbyTW) ? false : true;
        TSRootBehaviour<CameraGroupController>.Instance.EnableCameraStandbyForSpace(false);

        bool enableCamShaker = TSRootBehaviour<CameraGroupController>.Instance.mainCamShaker.CheckCameraShake();
        TSRootBehaviour<CameraGroupController>.Instance.mainCamShaker.PauseCameraShake();

        if (shareBtn)
        {
            bool isFullGameNow = Singleton<SaveInfoManager>.Instance.CheckProduct(EnumProduct.FULL_GAME);
            if (isFullGameNow)
            {
                shareBtn = true;
            }
            else
            {
                shareBtn = false;
            }
        }

        starReportCtrl.ShowForRoom(starData, planetName, systemName, shareBtn, (rePlanetName, reSystemName) =>
            {
                TSRootBehaviour<CameraGroupController>.Instance.BlurMainCamera(false);
                spaceHUDCtrl.FadeHUD(0.0f, 1.0f, 0.25f);
                spaceHUDCtrl.IsInteractable = true;

                TSRootBehaviour<CameraGroupController>.Instance.EnableDrift(enableCamDrift);
                TSRootBehaviour<CameraGroupController>.Instance.EnableCameraStandbyForSpace(enableCamStandby);

                TSRootBehaviour<CameraGroupController>.Instance.ResetCameraPos(false);

                if (enableCamShaker)
                {
                    TSRootBehaviour<CameraGroupController>.Instance.mainCamShaker.StartCameraShake(true);
                }

                if (null != closeCallback)
                {
                    closeCallback(rePlanetName, reSystemName);
                }
            });
    }
    #endregion

    public void PlayStarScanAnimation(StarBase starBase, StarGoogleData starData, Action callback)
    {
        TSRootBehaviour<GameController>.Instance.spaceCtrl.MoveToPosition(starBase.GetPosForFocusStar(), () =>
            {
                TSRootBehaviour<GameController>.Instance.spaceCtrl.EnableDetector(false);
                TSRootBehaviour<GameController>.Instance.ResetLock();

                SetHUDScanBtn(false);

                starScanCtrl.PlayStarScanAnimation(starBase, starData, () =>
                    {
                        if (null != callback)
                        {
                            callback();
                        }
                    });
            });
    }

    public void ShowTouchBlock(bool isShow)
    {
        if (isShow)
        {
            touchBlockPanel.transform.SetAsLastSibling();
        }
        touchBlockPanel.gameObject.SetActive(isShow);
    }

    public void ShowStoryReportDialog(List<StoryReportData> datas, bool enableEntry, Action callback, EnumDialogTransferIcon transferIcon = EnumDialogTransferIcon.disable)
    {
        var siblingIdx = storyDialogCtrl.cacheTrans.GetSiblingIndex();
        storyDialogCtrl.cacheTrans.SetAsLastSibling();

        storyDialogCtrl.Show(datas, enableEntry, transferIcon, () =>
            {
                storyDialogCtrl.cacheTrans.SetSiblingIndex(siblingIdx);
                if (null != callback)
                {
                    callback();
                }
            });
    }

    public bool CheckSpaceDialogueShow()
    {
        return spaceDiaglogueCtrl.cacheGameObj.activeInHierarchy;
    }

    public void ShowSpaceDialogue(List<StoryReportData> datas, bool isEntry, Action callback)
    {
        spaceDiaglogueCtrl.Show(datas, isEntry, callback);
    }

    public void ShowSpaceDiaglogueRealTime(List<StoryReportData> datas, float duration = 3.0f, Action callback = null)
    {
        spaceDiaglogueCtrl.ShowRealTime(datas, duration, callback);
    }

    public void ShowOffSpaceDialogueRealTime()
    {
        spaceDiaglogueCtrl.EndRealTime();
    }

    public void ShowAllLock(bool isShow)
    {
        for (int i = 0; i < uiLockPool.objPool.Count; i++)
        {
            uiLockPool.objPool[i].GetComponent<UILockBase>().image.enabled = isShow;
        }
    }

    public void EndAllLock()
    {
        for (int i = 0; i < uiLockPool.objPool.Count; i++)
        {
            uiLockPool.objPool[i].SetActive(false);
        }
    }

    public void ShowMission(List<MissionInfo>[] newMissions, Action callback, string targetStarId)
    {
        TSRootBehaviour<CameraGroupController>.Instance.BlurMainCamera(true);
        spaceHUDCtrl.IsInteractable = false;
        spaceHUDCtrl.FadeHUD(1.0f, 0.0f, 0.25f);

        ShowAllLock(false);

        missionDialogCtrl.Show(newMissions, () =>
            {
                spaceHUDCtrl.FadeHUD(0.0f, 1.0f, 0.25f);
                spaceHUDCtrl.IsInteractable = true;
                ShowAllLock(true);

                TSRootBehaviour<CameraGroupController>.Instance.BlurMainCamera(false);

                if (null != callback)
                    callback();
            }, targetStarId);
    }

    public void ShowMissionDone(List<MissionInfo> doneMissions, Action callback)
    {
        TSRootBehaviour<CameraGroupController>.Instance.BlurMainCamera(true);
        spaceHUDCtrl.IsInteractable = false;
        spaceHUDCtrl.FadeHUD(1.0f, 0.0f, 0.25f);

        ShowAllLock(false);
        missionDialogCtrl.ShowDone(doneMissions, () =>
            {
                spaceHUDCtrl.FadeHUD(0.0f, 1.0f, 0.25f);
                spaceHUDCtrl.IsInteractable = true;
                ShowAllLock(true);

                TSRootBehaviour<CameraGroupController>.Instance.BlurMainCamera(false);

                if (null != callback)
                {
                    callback();
                }
            });
    }

    public void ForceCloseMissionDialog()
    {
        missionDialogCtrl.cacheGameObj.SetActive(false);
    }

    public void SetHUDScanBtn(bool isInteractable, bool isScanned = false)
    {
        spaceHUDCtrl.scanCtrl.EnableScan(isInteractable);

        if (isInteractable && !isScanned)
        {
            spaceHUDCtrl.scanCtrl.EffectScan(true);
            spaceHUDCtrl.scanCtrl.SetScanColor(TSRootBehaviour<GameDataController>.Instance.lockColor);
        }
        else
        {
            spaceHUDCtrl.scanCtrl.EffectScan(false);
            spaceHUDCtrl.scanCtrl.SetScanColor(Color.white);
        }
    }

    public void FadeToColor(Color color, bool isFadeTo, float duration, Action callback, bool isOriginAlpha = true)
    {
        changePanel.transform.SetAsLastSibling();
        changePanel.enabled = true;

        float from = 1.0f, to = 0.0f;
        if (isFadeTo)
        {
            from = 0.0f;
            to = 1.0f;
        }

        if (isOriginAlpha)
        {
            color.a = changePanel.color.a;
        }
        else
        {
            color.a = from;
        }

        changePanel.color = color;

        if (duration <= 0.0f)
        {
            if (null != callback)
            {
                callback();
            }
        }
        else
        {
            changePanel.DOFade(to, duration).OnComplete(() =>
                {
                    if (null != callback)
                    {
                        callback();
                    }
                });
        }
    }

    public void FadeToBlack(bool isFadeTo, float duration, Action callback = null, bool isOriginAlpha = true)
    {
        FadeToColor(Color.black, isFadeTo, duration, callback, isOriginAlpha);
    }

    public void GotoBlack()
    {
        Color col = Color.black;
        col.a = 1;
        changePanel.color = col;
    }

    public void GotoWhite()
    {
        Color col = Color.white;
        col.a = 1;
        changePanel.color = col;
    }

    public void GotoColor(Color col)
    {
        Color _col = col;
        _col.a = 1;
        changePanel.color = _col;
    }

    public void ShowRoomHUD(bool isShow, bool haveNewColle = false, bool btnSpaceShowNew = false)
    {
        roomHUDCtrl.Show(isShow, haveNewColle, btnSpaceShowNew);
    }

    public void ExecuteGlitch(bool isExecute)
    {
        if (isExecute)
        {
            if (roomHUDCtrl.cacheGameObj.activeSelf)
            {
                roomHUDCtrl.hudGlitch.ExecuteGlitch(true);
            }

            if (spaceHUDCtrl.cacheGameObj.activeSelf)
            {
                spaceHUDCtrl.hudGlitch.ExecuteGlitch(true);
            }
        }
        else
        {
            roomHUDCtrl.hudGlitch.ExecuteGlitch(false);
            spaceHUDCtrl.hudGlitch.ExecuteGlitch(false);
        }
    }
}
