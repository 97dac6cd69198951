/*
 * A mode selection button set up from a Setting. It turns the setting's texture into a sprite,
 * sets a localized title and reports its mode number to callbacks. Pointer click and submit go to
 * the click callback. Pointer enter and select go to the enter callback, so mouse and navigation
 * input act the same. Select writes this button's help text into a description Text supplied by
 * Init and sets colors; Unselect sets colors only. Init must therefore run before Select.
 */
using System;
using TypeSafe;
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UIのモード選択ボタン
/// </summary>
public class UIModeBtnBase : MonoBehaviour
{
    public class Setting
    {
        /// <summary>
        /// This is the number sent to the click and enter callbacks.
        /// </summary>
        public int Mode;
        public Resource<Texture2D> UiTexture;
        public bool IsDefaultMode;

        public string TitleLocalKey = string.Empty;
        public string DescriptionLocalKey = string.Empty;
    }

    [HideInInspector]
    public int mode;

    /// <summary>
    /// アイコン？
    /// text中に詳細用の説明があるアレ
    /// </summary>
    public Image icon;

    /// <summary>
    /// モード説明？
    /// </summary>
    public Image img;

    /// <summary>
    /// 大見出し
    /// </summary>
    public Text title;

    /// <summary>
    /// モード説明
    /// </summary>
    Text description;

    /// <summary>
    /// ボタンを押した時のevent
    /// </summary>
    Action<int> onBtnClick;

    /// <summary>
    /// ボタンにenterした時のevent
    /// </summary>
    Action<int> onBtnEnter;

    //ヘルプの説明文用のキー
    string descriptionLocalKey = string.Empty;

    /// <summary>
    /// 寿命開始
    /// </summary>
    private void Awake()
    {
        // Submit goes to the same handler as click, and select to the same handler as enter.
        EventTriggerListener.Get(gameObject).onClick = OnBtnClick;
        EventTriggerListener.Get(gameObject).onEnter = OnEnter;
        EventTriggerListener.Get(gameObject).onSubmit = OnBtnClick;
        EventTriggerListener.Get(gameObject).onSelect = OnEnter;
    }

    /// <summary>
    /// 状態を初期化してから挙動させる
    /// </summary>
    public void Init(Setting buttonSetting, Text setDescription, Action<int> onClickCallback, Action<int> onEnterCallback)
    {
        mode = buttonSetting.Mode;
        // The description Text comes from outside, so each Select call overwrites whatever another
        // caller last wrote into it.
        description = setDescription;
        descriptionLocalKey = buttonSetting.DescriptionLocalKey;

        var buttonTex = buttonSetting.UiTexture.Load();
        // The rect covers the whole texture, and the Vector2.zero pivot places the sprite's origin
        // at its bottom-left corner.
        Rect rect = new Rect(0, 0, buttonTex.width, buttonTex.height);
        this.img.sprite = Sprite.Create(buttonTex, rect, Vector2.zero);

        this.title.SetLocalText(buttonSetting.TitleLocalKey);

        this.onBtnClick = onClickCallback;
        this.onBtnEnter = onEnterCallback;
    }

    /// <summary>
    /// ボタンを押した時に処理される
    /// </summary>
    private void OnBtnClick(GameObject target)
    {
        // A missing callback is ignored. Otherwise the button's mode is passed on.
        if (null != onBtnClick)
        {
            onBtnClick(mode);
        }
    }

    /// <summary>
    /// Enterした時に処理される
    /// </summary>
    private void OnEnter(GameObject target)
    {
        if (null != onBtnEnter)
        {
            onBtnEnter(mode);
        }
    }

    /// <summary>
    /// 選ばれた時の表示
    /// </summary>
    public void Select(Color iconColor, Color imgColor)
    {
        // An empty key clears the description instead of leaving the previous text in place.
        if (string.IsNullOrEmpty(descriptionLocalKey))
        {
            description.text = string.Empty;
        }
        else
        {
            description.SetLocalText(descriptionLocalKey);
        }

        SetColor(iconColor, imgColor);
    }

    /// <summary>
    /// 通常の表示
    /// </summary>
    public void Unselect(Color iconColor, Color imgColor)
    {
        // The description is left unchanged, so it keeps whatever the last selected button wrote.
        SetColor(iconColor, imgColor);
    }

    /// <summary>
    /// 色をセットする
    /// </summary>
    void SetColor(Color iconColor, Color imgColor)
    {
        icon.color = iconColor;
        img.color = imgColor;
    }
}
