using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Save;
using PELTARO;
using Prime31;

/// <summary>
/// The Main scene's root: boots the game (settings, save, analytics, language, audio, the publisher's services),
/// shows the splashes, the language choice on a first launch, the loader and the login, then the main menu;
/// its play callback takes a new game through the version and mode choices and the loader into the room.
/// </summary>
public class MainController : TSRootBehaviour<MainController>
{
    /// <summary>
    /// The joystick's cursor: dialogs hide it while they are open and give it back when they close.
    /// </summary>
    public class CursorController : MonoBehaviour
    {
        public bool GetAndDisableCursorActive()
        {
            bool isActive = gameObject.activeSelf;
            SetCursorActive(false);
            return isActive;
        }

        public void SetCursorActive(bool isActive)
        {
            gameObject.SetActive(isActive);
        }
    }

    /// <summary>
    /// Holds the GoogleData views (StarGoogleDataView, StringDataBaseView, ...) that GoogleDataLinker reaches.
    /// </summary>
    public GameObject googleDataCtrl;

    /// <summary>
    /// Where the room's characters wait while they are not in a room.
    /// </summary>
    public GameObject hideRoomObj;

    public CursorController cursorCtrl;

    public NotificationController notificationCtrl;

    [HideInInspector]
    public List<IAPProductInfo> _IAPProductList = new List<IAPProductInfo>();

    public float fadeDuration = 0.5f;

    private bool _hasSavedGame;
    private bool _isResetGame;
    private bool _isLoginDone;

    void Awake()
    {
        cursorCtrl.SetCursorActive(Singleton<PlatformControllerManager>.Instance.nowControl == EnumPlatformControl.JOYSTICK);
    }

    void Start()
    {
        Singleton<GameSettingController>.Instance.Initialize();

        Singleton<SaveInfoManager>.Instance.InitialDeviceId();
        _hasSavedGame = Singleton<SaveInfoManager>.Instance.LoadGame();

        Singleton<AnalyticManager>.Instance.LoadAnalyticInfo();
        Singleton<AnalyticManager>.Instance.SendFirstLaunch();

        // no option saved yet: the player has not chosen a language
        bool isFirstLaunch = null == Singleton<SaveHelper>.Instance.LoadFile<OptionInfo>(SaveInfoManager.optionInfoKey);

        OptionInfo optionInfo = Singleton<SaveInfoManager>.Instance.optionInfo;
        TSSingleton<LocalizationManager>.Instance.nowLanguage = optionInfo.language;
        TSRootBehaviour<AudioController>.Instance.EnableMusic(optionInfo.enableMusic);
        TSRootBehaviour<AudioController>.Instance.EnableSound(optionInfo.enableSound);

        _InitServices();

        UIRootController uiRoot = TSRootBehaviour<UIRootController>.Instance;
        uiRoot.HealthWarningController.Show(() =>
        {
            uiRoot.headphonesCtrl.Show(() =>
            {
                if (isFirstLaunch)
                {
                    _ShowLanguageSelect(_ShowLoaderAndLogin);
                }
                else
                {
                    _ShowLoaderAndLogin();
                }
            });
        });
    }

    #region Boot

    /// <summary>
    /// The publisher's services: who the device is, the store's products, analytics, and the account login.
    /// </summary>
    private void _InitServices()
    {
        string deviceId = Singleton<SaveInfoManager>.Instance.DeviceId;

        ServiceHelper.Init(deviceId, string.Empty, string.Empty, string.Empty, string.Empty, config =>
        {
            // the orders carry the prices the store gives
            FetchShopProducts(products =>
            {
                IAPManager.instance.Init(_IAPProductList, (sdkinfo, result, data) =>
                {
                    Debug.Log("IAPManager init " + result);
                });
            });
        });

        AnalyticsManager.instance.Init();
        AnalyticsManager.instance.StartSession();

        LoginManager.instance.InitWithSDK();
        LoginManager.instance.SetDeviceID(deviceId);
        LoginManager.instance.OnLogin += _OnLogin;
    }

    private void _ShowLanguageSelect(Action callback)
    {
        TSRootBehaviour<UIRootController>.Instance.languageCtrl.Show(language =>
        {
            Singleton<SaveInfoManager>.Instance.optionInfo.language = language;
            Singleton<SaveInfoManager>.Instance.SaveOptionInfo();
            TSSingleton<LocalizationManager>.Instance.nowLanguage = language;

            if (null != callback)
            {
                callback();
            }
        });
    }

    private void _ShowLoaderAndLogin()
    {
        UIRootController uiRoot = TSRootBehaviour<UIRootController>.Instance;
        uiRoot.loaderCtrl.Show(() =>
        {
            StartCoroutine(_LoginProcess());
        });
    }

    private IEnumerator _LoginProcess()
    {
        _isLoginDone = false;
        LoginManager.instance.Login(LoginSDKEnum.MsdkLoginSDKInfo, null);
        while (!_isLoginDone)
        {
            yield return null;
        }

        TSRootBehaviour<UIRootController>.Instance.UILoaderEnd();
        _ShowMainMenu();
    }

    private void _OnLogin(int code, string info, Hashtable data)
    {
        if (code != RetCode.OK)
        {
            Debug.LogWarning("Login failed: " + code + " " + info);
        }
        _isLoginDone = true;
    }

    #endregion

    #region Main Menu

    private void _ShowMainMenu()
    {
        bool isNewGame = _isResetGame || !_hasSavedGame ||
            Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode == EnumDifficultyMode.NONE;
        _isResetGame = false;

        MainMenuController mainMenu = TSRootBehaviour<UIRootController>.Instance.mainMenuController;

        TSRootBehaviour<AudioController>.Instance.PlayMainMenuBGM();
        Singleton<AnalyticManager>.Instance.ShowMainMenu();

        mainMenu.Show(isNewGame, () =>
        {
            _OnPlay(isNewGame);
        });
    }

    private void _OnPlay(bool isNewGame)
    {
        // the menu saved the game before calling back
        _hasSavedGame = true;

        if (isNewGame)
        {
            Singleton<AnalyticManager>.Instance.SendMainMenu_Start();
            // without the full game, the version is chosen first
            if (Singleton<SaveInfoManager>.Instance.CheckProduct(EnumProduct.FULL_GAME))
            {
                _ShowModeSelect(_EnterRoom);
            }
            else
            {
                TSRootBehaviour<UIRootController>.Instance.selectCtrl.Show(() => _ShowModeSelect(_EnterRoom));
            }
        }
        else
        {
            Singleton<AnalyticManager>.Instance.SendMainMenu_Continue();
            _EnterRoom();
        }
    }

    private void _ShowModeSelect(Action callback)
    {
        Singleton<AnalyticManager>.Instance.ShowModeSelect();

        var setting = new UIModeController.Setting();
        setting.TitleLocalKey = "UIMode_Title";
        setting.NoteLocalKey = "UIMode_Note";
        setting.ButtonSettings.Add(new UIModeBtnBase.Setting
        {
            Mode = (int)EnumDifficultyMode.VERY_EASY,
            UiTexture = SRResources.UIModeIcons.UI_Mode_IconBook,
            TitleLocalKey = "UIOption_GameMode_VeryEasy",
            DescriptionLocalKey = "UIMode_VeryEasy_Description"
        });
        setting.ButtonSettings.Add(new UIModeBtnBase.Setting
        {
            Mode = (int)EnumDifficultyMode.EASY,
            UiTexture = SRResources.UIModeIcons.UI_Mode_IconStar,
            IsDefaultMode = true,
            TitleLocalKey = "UIOption_GameMode_Easy",
            DescriptionLocalKey = "UIMode_Easy_Description"
        });
        setting.ButtonSettings.Add(new UIModeBtnBase.Setting
        {
            Mode = (int)EnumDifficultyMode.HARD,
            UiTexture = SRResources.UIModeIcons.UI_Mode_IconKeys,
            TitleLocalKey = "UIOption_GameMode_Hard",
            DescriptionLocalKey = "UIMode_Hard_Description"
        });

        UIModeController modeController = TSRootBehaviour<UIRootController>.Instance.modeController;
        modeController.Show(setting, mode =>
        {
            var difficultyMode = (EnumDifficultyMode)mode;
            Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode = difficultyMode;
            Singleton<SaveInfoManager>.Instance.SaveOptionInfo();
            Singleton<AnalyticManager>.Instance.SendModeSelect(difficultyMode);
            Singleton<AnalyticManager>.Instance.SendGoogleEvent_SelectMode(difficultyMode);

            if (null != callback)
            {
                callback();
            }
        });
    }

    private void _EnterRoom()
    {
        UIRootController uiRoot = TSRootBehaviour<UIRootController>.Instance;
        TSRootBehaviour<AudioController>.Instance.ChangeSnapsht_MainMenuToLoading();
        uiRoot.MainMenuEnd();
        uiRoot.loaderCtrl.Show(() =>
        {
            uiRoot.UILoaderEnd();
            TSRootBehaviour<AudioController>.Instance.ChangeAudio_LoadingToRoom();
            TSRootBehaviour<GameController>.Instance.StartGame();
        });
    }

    /// <summary>
    /// Leaves what is shown (the room, or the menu after a reset) for the main menu, behind a fade to black.
    /// </summary>
    public void BackToMainMenu()
    {
        StartCoroutine(_BackToMainMenuProcess());
    }

    private IEnumerator _BackToMainMenuProcess()
    {
        UIRootController uiRoot = TSRootBehaviour<UIRootController>.Instance;
        uiRoot.ShowTouchBlock(true);

        bool isFaded = false;
        uiRoot.FadeToBlack(true, fadeDuration, () => { isFaded = true; });
        while (!isFaded)
        {
            yield return null;
        }

        foreach (UIOptionController option in uiRoot.GetComponentsInChildren<UIOptionController>())
        {
            // its changes are kept: its own close applies and saves them, then ends it
            option.gameObject.BroadcastMessage("OnCloseClick", option.closeBtn);
        }
        uiRoot.MainMenuEnd();
        TSRootBehaviour<GameController>.Instance.EndGame();
        uiRoot.roomHUDCtrl.cacheGameObj.SetActive(false);
        uiRoot.spaceHUDCtrl.cacheGameObj.SetActive(false);
        uiRoot.notificationCtrl.cacheGameObj.SetActive(false);

        // the old menu is gone at the end of this frame
        yield return null;

        uiRoot.ShowTouchBlock(false);
        _ShowMainMenu();
        uiRoot.FadeToBlack(false, fadeDuration);
    }

    /// <summary>
    /// The next main menu offers a new game (the saved game was reset).
    /// </summary>
    public void SetResetGameFlag()
    {
        _isResetGame = true;
    }

    #endregion

    public void StartWaitForEndOfFrame(Action callback)
    {
        StartCoroutine(TSUtil.WaitForEndOfFrame(callback));
    }

    /// <summary>
    /// Asks the store for the shop's products; keeps their prices for the purchases and hands them to the callback.
    /// </summary>
    public void FetchShopProducts(Action<List<IAPProduct>> callback)
    {
        string[] iapIds = Singleton<GoogleDataLinker>.Instance.IAPDataView.GetIAPIDs();
        var skus = new string[iapIds.Length];
        for (int i = 0; i < iapIds.Length; i++)
        {
            skus[i] = IAPCN.Instance.ExchangeOpusIdToCISsku(iapIds[i]);
        }

        IAP.requestProductData(null, skus, products =>
        {
            if (null != products)
            {
                _IAPProductList = new List<IAPProductInfo>();
                foreach (IAPProduct product in products)
                {
                    _IAPProductList.Add(new IAPProductInfo(product.productId, product.title, product.description,
                        _ParsePrice(product.price), product.currencyCode, IAPProductType.NonConsumable, null));
                }
            }

            if (null != callback)
            {
                callback(products);
            }
        });
    }

    private static double _ParsePrice(string price)
    {
        var digits = new System.Text.StringBuilder();
        foreach (char c in price ?? string.Empty)
        {
            if (char.IsDigit(c) || c == '.')
            {
                digits.Append(c);
            }
        }
        double value;
        return double.TryParse(digits.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0;
    }
}
