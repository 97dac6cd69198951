/*
 * Builds a one-time mode selection panel. Show instantiates one button per setting, marks the
 * default mode, saves the platform's current selection and moves focus to the first button one
 * frame later. A click on an unselected mode selects it, and a click on the selected mode confirms
 * it, optionally gated by onPreModeCheck. ConfirmMode unhooks the navigation handler, restores the
 * saved selection, reports the mode through the callback and destroys the panel. Pointer enter
 * selects a mode only on PC or with a joystick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SolvoVik.Utilities;
using SolvoVik.Utilities.MultiPlatform;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UIの操作方法を変更させるコントローラ
/// </summary>
public class UIModeController : MonoBehaviour
{
    /// <summary>
    /// onPreModeCheck receives the clicked mode and a callback; the click goes ahead only if that
    /// callback is called with true.
    /// </summary>
    public class Setting
    {
        public Action<int, Action<bool>> onPreModeCheck;

        public string TitleLocalKey = string.Empty;
        public string NoteLocalKey = string.Empty;

        public IList<UIModeBtnBase.Setting> ButtonSettings = new List<UIModeBtnBase.Setting>();
    }

    /// <summary>
    /// ボタンのプレハブ
    /// </summary>
    public GameObject btnPrefab;

    /// <summary>
    /// btnをプレハブ化した時にいれていく場所
    /// </summary>
    public Transform btnGroup;

    /// <summary>
    /// 大見出し
    /// </summary>
    public Text title;

    /// <summary>
    /// 操作方法の文章を表示する
    /// </summary>
    public Text description;

    /// <summary>
    /// 注釈
    /// </summary>
    public Text note;

    /// <summary>
    /// colorを＋に元の色
    /// </summary>
    public Color defColor;

    /// <summary>
    /// colorを＋にimgから始まる色
    /// </summary>
    public Color defColorImg;

    /// <summary>
    /// colorを＋に選択された時の色(select)
    /// </summary>
    public Color selectColor;

    /// <summary>
    /// colorを＋に選択された時の色(select)
    /// </summary>
    public Color selectColorImg;

    [SerializeField]
    UnityEngine.UI.HorizontalLayoutGroup _buttonLayoutGroup;

    Action<int> onEnd;
    Action<int, Action<bool>> onPreModeCheck;

    /// <summary>
    /// 生成するボタンを列挙する
    /// </summary>
    IList<UIModeBtnBase> btns = new List<UIModeBtnBase>();


    /// <summary>
    /// 現在選択しているボタン
    /// </summary>
    int nowSelectMode = -1;

    /// <summary>
    /// 初期化
    /// </summary>
    public void Show(Setting setting, Action<int> callback)
    {
        FixUnityAnimatorBug.SkipAnimatorFirstFrame(this.GetComponent<Animator>());
        // -1 means nothing is selected until a default button or a click sets a mode.
        nowSelectMode = -1;
        description.text = string.Empty;
        title.SetLocalText(setting.TitleLocalKey);
        note.SetLocalText(setting.NoteLocalKey);

        _SetButtonSpacing();

        btns.Clear();
        for (int i = 0; i < setting.ButtonSettings.Count; ++i)
        {
            var buttonSetting = setting.ButtonSettings[i];
            btns.Add(CreateBtn(buttonSetting));

            // SelectMode here recolors only the buttons already added to btns; if several settings
            // are marked default, the last one wins.
            if (buttonSetting.IsDefaultMode)
            {
                SelectMode(buttonSetting.Mode);
            }
        }

        // PC操作に備え、フォーカスを最初に持たせておく
        Singleton<PlatformControllerManager>.Instance.PushSelectObject();
        if (btns.Count > 0)
        {
            // Focus is set one frame later so the freshly created buttons exist before they are
            // selected.
            StartCoroutine(_SelectFirstItemProcess());
        }
        // Removed again in ConfirmMode; until then, any navigation key pressed while nothing is
        // selected refocuses the first button.
        Singleton<PlatformControllerManager>.Instance.onAnyUiNavigationKeyDown += this._RestoreUiSelectionIfNone;

        onPreModeCheck = setting.onPreModeCheck;
        onEnd = callback;
    }

    void _SetButtonSpacing()
    {
        this._buttonLayoutGroup.spacing = BUTTON_SPACE;
    }

    IEnumerator _SelectFirstItemProcess()
    {
        yield return null;
        // フォーカス直訴
        Singleton<PlatformControllerManager>.Instance.SetSelectObject(btns[0].gameObject);
    }

    void _RestoreUiSelectionIfNone()
    {
        // The count check keeps btns[0] from being read on an empty list.
        if (Singleton<PlatformControllerManager>.Instance.eventSystem.currentSelectedGameObject == null && btns.Count > 0)
        {
            Singleton<PlatformControllerManager>.Instance.SetSelectObject(btns[0].gameObject);
        }
    }

    UIModeBtnBase CreateBtn(UIModeBtnBase.Setting buttonSetting)
    {
        GameObject btnObj = TSUtil.InstantiateForUGUI(btnPrefab, btnGroup);
        UIModeBtnBase btn = btnObj.GetComponent<UIModeBtnBase>();
        // The button gets the shared description Text and the two handlers, which are called with
        // an int mode.
        btn.Init(buttonSetting, description, OnBtnClick, OnBtnEnter);

        return btn;
    }

    /// <summary>
    /// 引数をモードにして選択状態にする
    /// </summary>
    void SelectMode(int mode)
    {
        nowSelectMode = mode;

        for (int i = 0; i < btns.Count; ++i)
        {
            // A mode that matches no button leaves every button in the unselected colors.
            if (mode == btns[i].mode)
            {
                btns[i].Select(this.selectColor, this.selectColorImg);
            }
            else
            {
                btns[i].Unselect(this.defColor, this.defColorImg);
            }
        }
    }

    /// <summary>
    /// 現在選択されているモードで終了の後処理に移る
    /// </summary>
    void ConfirmMode()
    {
        TSRootBehaviour<AudioController>
            .Instance
            .PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);

        //イベント登録解除
        Singleton<PlatformControllerManager>.Instance.onAnyUiNavigationKeyDown -= this._RestoreUiSelectionIfNone;

        // PC操作用に保存しておいた選択オブジェクトを戻す
        Singleton<PlatformControllerManager>.Instance.PopSelectObject();

        //コールバック
        if (null != onEnd) { onEnd(nowSelectMode); }

        //削除
        Destroy(gameObject);
    }

    const float BUTTON_SPACE = 20.0f;

    /// <summary>
    /// ボタンを押した時
    /// </summary>
    void OnBtnClick(int mode)
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);

        // Example: with mode 1 selected, clicking mode 2 selects 2, and clicking 2 again confirms
        // 2.
        Action btnClickAct = () =>
        {
            //選ばれていれば、確定する
            if (nowSelectMode == mode)
            {
                ConfirmMode();
            }
            //選ばれていなければ、選択する
            else
            {
                SelectMode(mode);
            }
        };
        // With a check set, the click acts only when the check answers true, which may happen
        // later; an answer of false drops the click.
        if (null != onPreModeCheck)
        {
            Action<bool> checkResultAction = (bool isCheckOk) =>
            {
                if (isCheckOk)
                {
                    btnClickAct();
                }
            };
            onPreModeCheck(mode, checkResultAction);
        }
        else
        {
            btnClickAct();
        }
    }

    /// <summary>
    /// ボタンにEventTrigeerを登録してEnterした時
    /// </summary>
    void OnBtnEnter(int mode)
    {
        // On other platforms with non-joystick control, pointer enter changes nothing, so only a
        // click selects.
        if (PlatformManager.nowPlatform == EnumPlatform.PC ||
            Singleton<PlatformControllerManager>.Instance.nowControl == EnumPlatformControl.JOYSTICK)
        {
            TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);
            SelectMode(mode);
        }
    }
}
