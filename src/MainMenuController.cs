/*
 * Runs the main menu. Show picks which buttons appear from the new-game flag and the save data,
 * and stores the callback that Play runs. Every button handler and both quit paths first check
 * _isProcessingButtonClick, so only one action runs at a time. Confirm dialogs and the talk screen
 * hand control back through callbacks that clear that flag after a short delay. _SetNavigationLock
 * turns off the main buttons' Selectable components and stops focus from being restored while
 * another screen owns input.
 */
using System;
using UnityEngine;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Localization;
using UnityEngine.UI;
using PELTARO;
using DG.Tweening;

public class MainMenuController : MonoBehaviour
{
    public Image logoImg;
    public Sprite logoCn;

    public GameObject playBtn;
    public GameObject playText;
    public GameObject continueText;

    public GameObject restartBtn;

    public GameObject talkBtn;

    public GameObject merchRoot;
    public GameObject merchBtn;

    public GameObject shopMenu;

    /// <summary>
    /// Set by Show and invoked by the Play button. It may be null, which Play checks.
    /// </summary>
    private Action playCallback;

    public Text versionText;

    /// <summary>
    /// Set when a handler starts. On the cancel paths it is cleared after 0.1 s. The Play path
    /// leaves it set until the next Show.
    /// </summary>
    private bool _isProcessingButtonClick;
    private bool _isNavigationLocked;

    private void Awake()
    {
        // ADD BUTTON LISTENERS
        EventTriggerListener.AssignClickAndSubmit(playBtn, OnPlayBtnClick);
        EventTriggerListener.AssignClickAndSubmit(restartBtn, OnRestartBtnClick);
        EventTriggerListener.AssignClickAndSubmit(talkBtn, OnTalkBtnClick);

        EventTriggerListener.AssignClickAndSubmit(merchBtn, OnMerchBtnClick);

        _SetTitleImage();
    }

    private void _SetTitleImage()
    {
        // Runs once in Awake, and always swaps in logoCn.
        logoImg.sprite = logoCn;
    }

    private void OnEnable()
    {
        // Subscribes here and unsubscribes in OnDisable, so a hidden menu gets no quit or
        // navigation events.
        PlatformControllerManager.Instance.onQuit += OnQuitGame;
        PlatformControllerManager.Instance.onAnyUiNavigationKeyDown += _RestoreUiSelectionIfNone;
        // Clears any lock left by Play or Restart, so a re-enabled menu can be navigated again.
        _SetNavigationLock(false);
    }

    private void OnDisable()
    {
        // When applicationIsInstance is false, OnDisable skips unsubscribing.
        if (PlatformControllerManager.applicationIsInstance)
        {
            PlatformControllerManager.Instance.onAnyUiNavigationKeyDown -= _RestoreUiSelectionIfNone;
            PlatformControllerManager.Instance.onQuit -= OnQuitGame;
        }
    }
    #region UI Navigation

    private void _RestoreUiSelectionIfNone()
    {
        // If a navigation key is pressed while nothing is selected, focus goes back to playBtn.
        if (!_isNavigationLocked && PlatformControllerManager.Instance.eventSystem.currentSelectedGameObject == null)
        {
            PlatformControllerManager.Instance.SetSelectObject(playBtn);
        }
    }

    private void _SetNavigationLock(bool isLocked)
    {
        _isNavigationLocked = isLocked;
        // merchBtn is not part of the lock.
        playBtn.GetComponent<Selectable>().enabled = !isLocked;
        restartBtn.GetComponent<Selectable>().enabled = !isLocked;
        talkBtn.GetComponent<Selectable>().enabled = !isLocked;
    }

    #endregion

    #region Run Events

    /// <summary>
    /// Quit game
    /// </summary>
    /// <param name="isDown"></param>
    private void OnQuitGame(bool isDown)
    {
        if (_isProcessingButtonClick) return;
        QuitGame();
    }
    /// <summary>
    /// Polls the Android back button on every fixed step. The flag check stops it from opening a
    /// second quit dialog while one is open.
    /// </summary>
    private void FixedUpdate()
    {
        // Android Back Btn
        if (!_isProcessingButtonClick &&
            PlatformControllerManager.Instance.AndroidBackBtnDown())
        {
            QuitGame();
        }
    }

    public void Show(bool isNewGame, Action setPlayCallback)
    {
        Debug.Log("Start Show Main Menu After Login");
        // Focus is set before the menu object is activated.
        PlatformControllerManager.Instance.SetSelectObject(playBtn);

        // Clears the flag that Play left set.
        _isProcessingButtonClick = false;

        gameObject.SetActive(true);
        FixUnityAnimatorBug.SkipAnimatorFirstFrame(gameObject.GetComponent<Animator>());
        // A new game shows the play label and hides both the continue label and restart. Talk
        // shows only once isFoundEarth is set.
        playText.SetActive(isNewGame);
        continueText.SetActive(!isNewGame);
        restartBtn.SetActive(!isNewGame);
        talkBtn.SetActive(SaveInfoManager.Instance.playerInfo.isFoundEarth);

        playCallback = setPlayCallback;

        AnalyticManager.Instance.SendMainMenuEnter();

        merchRoot.SetActive(false);
        // Shows the account ID in the version text field.
        versionText.text = LoginManager.instance.AccountID;
    }

    private void _CheckGameAnalytics()
    {
    }

    #endregion

    public void Free()
    {
        Destroy(gameObject);
    }

    #region Buttons Callback

    private void OnPlayBtnClick(GameObject obj)
    {
        if (_isProcessingButtonClick) return;

        AudioController.Instance.PlayAudioDefault(AudioDefault.AudioCallType.MainMenu_BtnPlay);

        // Calls RestoreMemory before the play callback runs.
        SaveInfoManager.Instance.RestoreMemory();
        if (SaveInfoManager.Instance.playerInfo.isFoundEarth)
        {
            AnalyticManager.Instance.SendGoogleEvent_EndMenuContinue();
        }

        // The lock and flag stay set after Play. OnEnable and Show reset them.
        _SetNavigationLock(true);
        _isProcessingButtonClick = true;

        // invoke play CB
        if (playCallback != null)
        {
            playCallback();
        }
    }

    private void OnRestartBtnClick(GameObject obj)
    {
        if (_isProcessingButtonClick) return;

        AudioController.Instance.PlayAudioDefault(AudioDefault.AudioCallType.MainMenu_BtnReset);

        _isProcessingButtonClick = true;
        _SetNavigationLock(true);

        // RESET
        UIRootController.Instance.notificationCtrl.ShowConfirm("UINotification_Confirm_Restart",
            ConstValue.SYSTEM_AVATAR_IMG, ConstValue.SYSTEM_AVATAR_NAME_LOCKEY,
            isConfirmingReset =>
            {
                // Yes wipes the save. No waits 0.1 s before unlocking, so input that arrives just
                // as the dialog closes still hits the early return.
                if (isConfirmingReset)
                {
                    _ResetPlayer();
                }
                else
                {
                    StartCoroutine(TSUtil.WaitForSeconds(0.1f, () =>
                    {
                        _SetNavigationLock(false);
                        _isProcessingButtonClick = false;
                    }));
                }
            });
    }

    /// <summary>
    /// Keeps the player and option objects from before PlayerPrefs.DeleteAll, then re-initialises
    /// and saves them. This rewrites the stored data after the wipe.
    /// </summary>
    private void _ResetPlayer()
    {
        AnalyticManager.Instance.SendRestartYes();

        PlayerInfo playerInfo = SaveInfoManager.Instance.playerInfo;
        OptionInfo optionInfo = SaveInfoManager.Instance.optionInfo;

        PlayerPrefs.DeleteAll();

        // RESET
        if (optionInfo != null)
        {
            // The difficulty is reset to NONE before the options are saved again.
            optionInfo.difficultyMode = EnumDifficultyMode.NONE;
            SaveInfoManager.Instance.SaveOptionInfo();
        }

        if (playerInfo != null)
        {
            SaveInfoManager.Instance.InitPlayerInfo(playerInfo);
            SaveInfoManager.Instance.SaveGame();
        }

        // Runs after DeleteAll, and before the hint, social and analytics data are rebuilt.
        SaveInfoManager.Instance.RestoreDeviceId();
        
        HintV2Manager.Instance.InitHintV2Info();
        SocialController.Instance.InitSocialInfo();
        AnalyticManager.Instance.SaveAnalyticInfo();

        // The reset flag is set before BackToMainMenu is called.
        TSRootBehaviour<MainController>.Instance.SetResetGameFlag();
        TSRootBehaviour<MainController>.Instance.BackToMainMenu();

        _isProcessingButtonClick = false;
    }

    private void QuitGame()
    {
        if (_isProcessingButtonClick) return;

        AudioController.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.BtnReposition_Click);
        
        // For the three channels listed, the method only calls IAPManager UnInit. It shows no
        // dialog and leaves the flag unset.
        if (GameChannelManager.GetChannel() == GameChannel.Oppo ||
            GameChannelManager.GetChannel() == GameChannel.UC ||
            GameChannelManager.GetChannel() == GameChannel.WDJ)
        {
            IAPManager.instance.UnInit();
        }
        else
        {
            // The flag is set before the dialog appears, so repeated quit events are ignored while
            // it is open.
            _isProcessingButtonClick = true;
            Action<bool> quitGameAction = isYes =>
            {
                if (isYes)
                {
                    // The analytics session ends before Application.Quit.
                    AnalyticsManager.instance.EndSession();
                    Application.Quit();
                }
                else
                {
                    StartCoroutine(TSUtil.WaitForSeconds(0.1f, () =>
                    {
                        _isProcessingButtonClick = false;
                    }));
                }
            };

            UIRootController.Instance.notificationCtrl.ShowConfirm(ConstValue.LOCKEY_EXITGAME,
                ConstValue.SYSTEM_AVATAR_IMG, ConstValue.SYSTEM_AVATAR_NAME_LOCKEY, quitGameAction);
        }
    }

    private void OnTalkBtnClick(GameObject obj)
    {
        if (_isProcessingButtonClick) return;

        AudioController.Instance.PlayAudioDefault(AudioDefault.AudioCallType.MainMenu_BtnPlay);

        AnalyticManager.Instance.SendMainMenu_Talk();
        AnalyticManager.Instance.SendGoogleEvent_EndBonus();
        _isProcessingButtonClick = true;
        // Background music is muted and navigation is locked while the talk screen is open. The
        // Show callback undoes both and restores the main menu music.
        AudioController.Instance.MuteBGM();
        _SetNavigationLock(true);
        UITalkController.instance.Show(() =>
        {
            _SetNavigationLock(false);
            AudioController.Instance.PlayMainMenuBGM();
            // The flag is cleared 0.1 s after the talk screen closes.
            StartCoroutine(TSUtil.WaitForSeconds(0.1f, () => { _isProcessingButtonClick = false; }));
        });
    }

    #endregion

    /// <summary>
    /// MERCH Button
    /// </summary>
    /// <param name="obj"></param>
    private void OnMerchBtnClick(GameObject obj)
    {
        if (_isProcessingButtonClick) return;
        _isProcessingButtonClick = true;
        AudioController.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.BtnReposition_Click);
        AnalyticManager.Instance.SendMainMenu_Merch();
        // Opens the first merch URL constant for CHS or UNKNOWN, and the second for any other
        // language.
        if (LocalizationManager.Instance.nowLanguage == EnumLanguage.CHS || LocalizationManager.Instance.nowLanguage == EnumLanguage.UNKNOWN) {
            Application.OpenURL(ConstValue.MERCH_PINKOI_LINK);
        }
        else{
            Application.OpenURL(ConstValue.MERCH_DORRARIA_LINK);
        }
        

        // The flag is cleared in the same call, so it only blocks re-entry while this method runs.
        _isProcessingButtonClick = false;
    }
}
