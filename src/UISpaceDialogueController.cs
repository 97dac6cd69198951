/*
 * Plays a list of dialogue messages one at a time with typed-out text, an avatar and a speaker
 * name. Show starts at the first message and takes input; ShowRealTime picks one random message,
 * fades in without blocking input, and hides itself after showTime. ShowMsg types the message at
 * nowMsgIdx and advances the index at once. Each close click, next key or Android back press
 * either finishes the running typing or shows the next message, and once the index passes the end,
 * End hides the object and runs the callback.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Extensions.StringExtension;
using UnityEngine;
using UnityEngine.UI;

public class UISpaceDialogueController : TSBaseBehaviour {
	public GameObject closeBtn;
	public Image avatarImg;
	public Text msgText;
	public GameObject nextObj;
	public Animator animator;

    public Text avatarName;

	/// <summary>
	/// Seconds per character when typing in Show and on clicks; ShowRealTime uses the faster
	/// secOfCharForRealTime.
	/// </summary>
	[Range(0.01f,1f)]
	public float secOfChar = 0.1f;
    [Range(0.01f, 1f)]
    public float secOfCharForRealTime = 0.01f;

	/// <summary>
	/// Index of the next message to show, since ShowMsg increments it right after starting a
	/// message.
	/// </summary>
	private int nowMsgIdx;
	private List<StoryReportData> msgDatas;
    private Tweener msgTween;
    private Action closeCallback;
    private CanvasGroup canvasGroup;

    void Awake()
	{
		EventTriggerListener.Get(closeBtn).onClick = OnCloseBtnClick;

        this.canvasGroup = GetComponent<CanvasGroup>();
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
        OnCloseBtnClick(closeBtn);
    }

    /// <summary>
    /// After a handled back press, further presses are ignored for 0.05 s. Show resets it to 0 so
    /// the first press is taken at once.
    /// </summary>
    float timerAndroidBackBtn;
    void FixedUpdate()
	{
        timerAndroidBackBtn -= Time.fixedDeltaTime;
        if (timerAndroidBackBtn <= 0f &&  Singleton<PlatformControllerManager>.Instance.AndroidBackBtnDown())
        {
            OnCloseBtnClick(closeBtn);

            timerAndroidBackBtn = 0.05f;
        }
    }
    #endregion

    #region Realtime
    /// <summary>
    /// 顯示即時對話
    /// </summary>
    public void ShowRealTime(List<StoryReportData> datas, float showTime, Action callback)
    {
        this.closeCallback = callback;

        // Integer Random.Range excludes the max, giving 0..Count-1. An empty list gives 0, which
        // ShowMsg treats as past the end and closes.
        this.nowMsgIdx = UnityEngine.Random.Range(0,datas.Count);
        this.msgDatas = datas;
        // Already visible: swaps the text without replaying the entry animation.
        if (this.cacheGameObj.activeSelf)
        {
            ShowMsg(secOfCharForRealTime);
            this.canvasGroup.alpha = 1f;
            this.canvasGroup.blocksRaycasts = false;
        }
        else
        {
            this.cacheGameObj.SetActive(true);

            this.animator.SetTrigger("ENTRY");

            //節省Animator效能第一幀要強制回FALSE
            FixUnityAnimatorBug.SkipAnimatorFirstFrame(this.animator);

            ShowMsg(secOfCharForRealTime);

            this.canvasGroup.alpha = 0f;
            this.canvasGroup.blocksRaycasts = false;
            this.canvasGroup.DOFade(1f, 0.2f).SetEase(Ease.OutQuad);
        }

        // Restarts the timer so each new real-time message gets the full showTime.
        CancelInvoke("EndRealTime");
        Invoke("EndRealTime", showTime);
    }

    /// <summary>
    /// 結束即時劇情
    /// </summary>
    public void EndRealTime()
    {
        if (this.cacheGameObj.activeInHierarchy)
        {
            CancelInvoke("EndRealTime");

            // The callback runs only after the fade-out completes, because End is called from
            // OnComplete.
            this.canvasGroup.DOFade(0f, 0.1f).SetEase(Ease.InQuad).OnComplete(() =>
            {
                End();
            });
        }
    }
    #endregion

    /// <summary>
    /// 一般顯示
    /// </summary>
	public void Show(List<StoryReportData> datas, bool isEntry, Action callback)
	{
        //Android返回鍵慣性
        timerAndroidBackBtn = 0f;

        this.closeCallback = callback;

        this.nowMsgIdx = 0;
        this.msgDatas = datas;
        this.canvasGroup.blocksRaycasts = true;
        this.canvasGroup.alpha = 1f;

        // A null list closes at once and still invokes the callback.
        if (null == this.msgDatas)
        {
            Debug.LogError("UISpaceDialogueController msgDatas null");
            this.End();
            return;
        }

        this.cacheGameObj.SetActive(true);

        if (isEntry)
        {
            this.animator.SetTrigger("ENTRY");
        }

        //節省Animator效能第一幀要強制回FALSE
        FixUnityAnimatorBug.SkipAnimatorFirstFrame(this.animator);

        ShowMsg(secOfChar);
	}

	/// <summary>
	/// 播放訊息
	/// </summary>
	private void ShowMsg(float charTime)
	{
		// Past the last message, closes instead of reading out of range.
		if (this.nowMsgIdx >= this.msgDatas.Count)
		{
			End();
			return;
		}
		
		var msgData = this.msgDatas[this.nowMsgIdx];
		this.avatarImg.gameObject.SetActive(false);
		// The avatar stays hidden unless a name is given and a sprite is found.
		if(!msgData.avatar.Equals(string.Empty))
		{
			var sp = Singleton<ResourceManager>.Instance.GetAvatarImg(msgData.avatar);
			if(null != sp)
			{
				this.avatarImg.sprite = sp;
				this.avatarImg.gameObject.SetActive(true);
                this.avatarImg.SetNativeSize();
			}
		}

        var avatarNameLocKey = ConstValue.LOCKEY_AVATAR + msgData.dialoguer;
        this.avatarName.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(avatarNameLocKey);
        var text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(msgData.locKey);
        // Typing time is length × charTime: 40 characters at 0.1 s take 4 s. It is computed before
        // break symbols are added, so they don't lengthen it.
        var secOfLine = text.Length * charTime;

        // When CheckRoman is true, break symbols are inserted using UIRootController's charOfLine.
        if (TSSingleton<LocalizationManager>.Instance.CheckRoman())
        {
            text = text.AddChangeLineSymbol(TSRootBehaviour<UIRootController>.Instance.charOfLine);
        }

        this.msgText.text = string.Empty;

		// Loop audio plays while typing and stops on completion. The next marker shows only if
		// messages remain, because the index was already advanced. Clearing msgTween marks typing
		// as finished.
		this.msgTween = this.msgText.DOText(text, secOfLine)
							.SetAutoKill()
							.OnStart(() => { TSRootBehaviour<AudioController>.Instance.PlayAudioDefaultLoop(AudioDefault.AudioCallType.Dialogue_DefRunText); })
							.OnComplete(() => {
								TSRootBehaviour<AudioController>.Instance.StopSfxLoopAudio();
                                
                                if (this.nowMsgIdx >= this.msgDatas.Count)
                                {
                                    this.nextObj.SetActive(false);
                                }
                                else
                                {
                                    this.nextObj.SetActive(true);
                                }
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
            this.closeCallback();
        }
	}

    #region UI Event
    void OnCloseBtnClick(GameObject obj)
	{
        TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.SpaceDialog_Next);

        // The first press finishes the running text, whose OnComplete clears msgTween; the next
        // press moves on to the following message.
        if (null != this.msgTween)
        {
            this.msgTween.Complete();
        }
        else
        {
            ShowMsg(secOfChar);
        }    
        
	}
    #endregion
}
