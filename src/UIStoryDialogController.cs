/*
 * Plays a list of story lines one at a time. Each line sets the avatar, the room characters'
 * animations and the speaker's name, then types its localized text with a tween whose length grows
 * with the text. A click or the platform's next input first completes a line that is still typing
 * and otherwise moves to the next line. After the last line, or when no list is given, the panel
 * hides and the close callback runs once.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Extensions.StringExtension;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 劇情對話: 一行一行顯示(頭像, 名字, 文字), 點擊下一行, 結束時Callback
/// </summary>
public class UIStoryDialogController : TSBaseBehaviour
{
    public GameObject storyNextBtn;
    public Image avatarImg;
    public Text avatarName;
    public Text storyText;
    public GameObject nextObj;
    public Animator animator;

    [Range(0.01f, 1f)]
    public float secOfChar = 0.05f;

    /// <summary>
    /// Index of the next line to show; ShowMsg increments it after starting a line, so it points
    /// past the current one.
    /// </summary>
    private int nowMsgIdx;
    private List<StoryReportData> msgDatas;
    /// <summary>
    /// Non-null only while text is typing, and cleared in OnComplete, which is what lets the next
    /// click advance.
    /// </summary>
    private Tweener msgTween;
    private Action closeCallback;

    void Awake()
    {
        EventTriggerListener.Get(storyNextBtn).onClick = OnNextBtnClick;
    }

    #region pcmgr event
    void OnEnable()
    {
        Singleton<PlatformControllerManager>.Instance.onNextDown += OnNextDown;
    }

    void OnDisable()
    {
        if (Singleton<PlatformControllerManager>.applicationIsInstance)
        {
            Singleton<PlatformControllerManager>.Instance.onNextDown -= OnNextDown;
        }
    }

    void OnNextDown(bool isDown)
    {
        OnNextBtnClick(storyNextBtn);
    }
    #endregion

    /// <summary>
    /// 顯示劇情對話
    /// </summary>
    public void Show(List<StoryReportData> datas, bool enableEntry, EnumDialogTransferIcon transferIcon, Action callback)
    {
        this.closeCallback = callback;
        this.nowMsgIdx = 0;
        this.msgDatas = datas;

        if (null == this.msgDatas)
        {
            // The callback still runs on a null list, so the caller's flow continues.
            Debug.LogError("UIStoryDialogController msgDatas null");
            End();
            return;
        }

        this.cacheGameObj.SetActive(true);
        if (enableEntry)
        {
            this.animator.SetTrigger("ENTRY");
        }

        ShowMsg();
    }

    /// <summary>
    /// 播放訊息
    /// </summary>
    private void ShowMsg()
    {
        // Reaching the end of the list ends the dialog instead of reading past it, and an empty
        // list ends on the first call.
        if (this.nowMsgIdx >= this.msgDatas.Count)
        {
            End();
            return;
        }

        var msgData = this.msgDatas[this.nowMsgIdx];
        // The avatar is hidden first and shown again only when the key is not empty and a sprite
        // is found.
        this.avatarImg.gameObject.SetActive(false);
        if (!msgData.avatar.Equals(string.Empty))
        {
            var sp = Singleton<ResourceManager>.Instance.GetAvatarImg(msgData.avatar);
            if (null != sp)
            {
                this.avatarImg.sprite = sp;
                this.avatarImg.gameObject.SetActive(true);
            }
        }

        //房間角色的動作
        var roomCtrl = TSRootBehaviour<GameController>.Instance.roomCtrl;
        roomCtrl.heroCtrl.PlayAni(msgData.heroAni);
        roomCtrl.heroineCtrl.PlayAni(msgData.heroineAni);

        this.avatarName.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(ConstValue.LOCKEY_AVATAR + msgData.dialoguer);
        var text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(msgData.locKey);
        // The duration is measured before line breaks are inserted: 40 characters at 0.05 s each
        // type in 2 s.
        var secOfLine = text.Length * secOfChar;

        if (TSSingleton<LocalizationManager>.Instance.CheckRoman())
        {
            text = text.AddChangeLineSymbol(TSRootBehaviour<UIRootController>.Instance.charOfLine);
        }

        this.nextObj.SetActive(false);
        this.storyText.text = string.Empty;
        this.msgTween = this.storyText.DOText(text, secOfLine)
            .SetAutoKill()
            .OnStart(() => { TSRootBehaviour<AudioController>.Instance.PlayAudioDefaultLoop(AudioDefault.AudioCallType.Dialogue_DefRunText); })
            .OnComplete(() =>
            {
                TSRootBehaviour<AudioController>.Instance.StopSfxLoopAudio();
                this.nextObj.SetActive(true);
                this.msgTween = null;
            });

        this.nowMsgIdx++;
    }

    /// <summary>
    /// 結束
    /// </summary>
    private void End()
    {
        this.cacheGameObj.SetActive(false);

        if (null != this.closeCallback)
        {
            var callback = this.closeCallback;
            this.closeCallback = null;
            callback();
        }
    }

    #region UI Event
    void OnNextBtnClick(GameObject obj)
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.SpaceDialog_Next);

        //文字還在跑: 先顯示完整
        if (null != this.msgTween)
        {
            // Completing the tween fires OnComplete, which clears msgTween and shows the next
            // marker, so the following click advances.
            this.msgTween.Complete();
        }
        else
        {
            ShowMsg();
        }
    }
    #endregion
}
