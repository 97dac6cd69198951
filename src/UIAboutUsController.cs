#if !DEF_DISABLE_DEBUGLOG
#define DEF_ENABLE_DEBUGLOG
#endif

using System;
using DG.Tweening;
using SolvoVik.Utilities;
using SolvoVik.Utilities.MultiPlatform;
using SolvoVik.Utilities.UGUI;
using UnityEngine;
using UnityEngine.UI;

public class UIAboutUsController : MonoBehaviour
{
	public GameObject closeBtn;
	public GameObject creditBtn;
	public Text creditBtnText;

	[Header("Links")] public GameObject linksObj;
	public Transform gridTrans;
	public GameObject twitterBtn;
	public GameObject fbBtn;
	public GameObject weiboBtn;
	public GameObject linkBtn;
	public GameObject leftBtn;
	public GameObject rightBtn;
	public GameObject[] ourgameBtns;
	public string[] ourgameLinks;
	public float ourgameSpace = 790f;
	private int nowIdx = 1;

	[Header("Credits")] public GameObject creditObj;
	public Text creditContent;
	public UGUIScrollMouseWheel scrollMouseWheel;
	public ScrollRect creditScrollRect;

	public float joystickCreditScrollSpeed = 0.025f;

	private bool isShowCredit;
	private bool cursorAct;

	#region MonoBehaviour

	private void Awake()
	{
		EventTriggerListener.Get(closeBtn).onClick = OnCloseBtnClick;
		EventTriggerListener.Get(creditBtn).onClick = OnCreditBtnClick;
		EventTriggerListener.Get(twitterBtn).onClick = OnTwitterBtnClick;
		EventTriggerListener.Get(fbBtn).onClick = OnFBBtnClick;
		EventTriggerListener.Get(weiboBtn).onClick = OnWeiboBtnClick;
		EventTriggerListener.Get(linkBtn).onClick = OnSiteBtnClick;

		for (int i = 0; i < ourgameBtns.Length; i++)
			EventTriggerListener.Get(ourgameBtns[i]).onClick = OnLinkBtnClick;

		EventTriggerListener.Get(closeBtn).onSubmit = OnCloseBtnClick;
		EventTriggerListener.Get(creditBtn).onSubmit = OnCreditBtnClick;
		EventTriggerListener.Get(twitterBtn).onSubmit = OnTwitterBtnClick;
		EventTriggerListener.Get(fbBtn).onSubmit = OnFBBtnClick;
		EventTriggerListener.Get(weiboBtn).onSubmit = OnWeiboBtnClick;
		EventTriggerListener.Get(linkBtn).onSubmit = OnSiteBtnClick;

		for (int i = 0; i < ourgameBtns.Length; i++)
			EventTriggerListener.Get(ourgameBtns[i]).onSubmit = OnLinkBtnClick;

		EventTriggerListener.Get(leftBtn).onDown = OnLeftBtnDown;
		EventTriggerListener.Get(rightBtn).onDown = OnRightBtnDown;

		if (PlatformManager.nowPlatform == EnumPlatform.PC)
		{
			leftBtn.SetActive(false);
			rightBtn.SetActive(false);
		}
		
		if (ourgameLinks.Length != this.ourgameBtns.Length)
		{
			Debug.LogError("ourgameLinks length error");
		}

		isShowCredit = false;

		nowIdx = 1;
		EffectOurGames();

		twitterBtn.SetActive(false);
		fbBtn.SetActive(false);
		weiboBtn.SetActive(false);
	}

	private void OnEnable()
	{
		Singleton<PlatformControllerManager>.Instance.RegisterOnBackDown(OnBack);
		Singleton<PlatformControllerManager>.Instance.onAboutUsDown += OnBack;
		if (Singleton<PlatformControllerManager>.Instance.nowControl == EnumPlatformControl.JOYSTICK)
		{
			Singleton<PlatformControllerManager>.Instance.onMouseScroll += OnMouseScroll;
		}
	}

	private void OnDisable()
	{
		if (Singleton<PlatformControllerManager>.applicationIsInstance)
		{
			Singleton<PlatformControllerManager>.Instance.DeregisterOnBackDown(OnBack);
		}
		if (Singleton<PlatformControllerManager>.applicationIsInstance)
		{
			Singleton<PlatformControllerManager>.Instance.onAboutUsDown -= OnBack;
		}
		if (Singleton<PlatformControllerManager>.applicationIsInstance)
		{
			Singleton<PlatformControllerManager>.Instance.onMouseScroll -= OnMouseScroll;
		}
	}

	private void OnBack(bool isDown)
	{
		CloseBtnClick();
	}

	private void OnMouseScroll(float value)
	{
		if (isShowCredit)
		{
			float vp = creditScrollRect.verticalNormalizedPosition;
			vp -= value * joystickCreditScrollSpeed;
			if (vp < 0.0f) vp = 0.0f;
			if (vp >= 1.0f) vp = 1.0f;
			creditScrollRect.verticalNormalizedPosition = vp;
		}
	}

	private void FixedUpdate()
	{
		if (Singleton<PlatformControllerManager>.Instance.AndroidBackBtnDown())
		{
			CloseBtnClick();
		}
	}

	#endregion // MonoBehaviour

	public void Show(bool launch = false, Action callback = null)
	{
		gameObject.SetActive(true);
		FixUnityAnimatorBug.SkipAnimatorFirstFrame(gameObject.GetComponent<Animator>());
		if (launch)
		{
			closeCallback = callback;
			JoystickStart();
		}

		creditObj.SetActive(isShowCredit);

		Singleton<PlatformControllerManager>.Instance.SetSelectObject(creditBtn);

		if (isShowCredit)
		{
			creditBtnText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIAbout_Back");
			ShowLinkObj(false);
			closeBtn.SetActive(false);
			StartCoroutine(TSUtil.WaitForEndOfFrame(() => { scrollMouseWheel.Reset(); }));
		}
		else
		{
			creditBtnText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString("UIAbout_Credits");
			if (launch)
			{
				creditBtn.SetActive(false);
				ShowLinkObj(false);
				closeBtn.SetActive(false);

				var s = DOTween.Sequence();
				s.AppendInterval(0.6f);
				s.AppendCallback(() =>
				{
					creditBtn.SetActive(true);
				});
				s.AppendInterval(0.15f);
				s.AppendCallback(() =>
				{
					ShowLinkObj(true);
				});
				s.AppendInterval(0.15f);
				s.AppendCallback(() =>
				{
					closeBtn.SetActive(true);
				});
			}
			else
			{
				creditBtn.SetActive(true);
				closeBtn.SetActive(true);
				ShowLinkObj(true);
			}
		}
	}

	private void JoystickStart()
	{
		cursorAct = TSRootBehaviour<MainController>.Instance.cursorCtrl.GetAndDisableCursorActive();
		Singleton<PlatformControllerManager>.Instance.PushSelectObject();
	}

	private void JoystickEnd()
	{
		TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive(cursorAct);
		Singleton<PlatformControllerManager>.Instance.PopSelectObject();
	}

	#region LinkEffect

	private void EffectOurGames()
	{
		if (nowIdx < 0 || nowIdx >= ourgameBtns.Length)
		{
			Debug.LogError("EffectOurGames nowIdx error: " + nowIdx);
			return;
		}

		var x = (ourgameSpace - (nowIdx * ourgameSpace));
		gridTrans.DOLocalMoveX(x, 0.25f);
	}

	#endregion

	private Action closeCallback;

	private void linkBtnClick(GameObject obj, string website)
	{
		obj.transform.DOKill(true);
		obj.transform.DOScale(0.95f, 0.2f).From();
		Application.OpenURL(website);
	}

	private void CloseBtnClick()
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_BtnClose);
		JoystickEnd();
		if (closeCallback != null)
			closeCallback();
		Destroy(gameObject);
	}

	private void ShowLinkObj(bool isShow)
	{
		isShow = false;
		linksObj.SetActive(isShow);
	}

	#region OnClick

	private void OnCloseBtnClick(GameObject obj)
	{
		CloseBtnClick();
	}

	private void OnCreditBtnClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.AboutUs_BtnTwitter);
		isShowCredit = !isShowCredit;

		Show();
	}

	private void OnLeftBtnDown(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.AboutUs_BtnLeft);
		nowIdx--;
		if (nowIdx < 0) nowIdx = 0;
		EffectOurGames();
	}

	private void OnRightBtnDown(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.AboutUs_BtnRight);
		nowIdx++;
		if (nowIdx >= ourgameBtns.Length) nowIdx = ourgameBtns.Length - 1;
		EffectOurGames();
	}

	private void OnTwitterBtnClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.AboutUs_BtnTwitter);
		Singleton<AnalyticManager>.Instance.SendAboutUs(EnumAboutUs.Twitter);
		linkBtnClick(obj, ConstValue.TWITTER_LINK);
	}

	private void OnFBBtnClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.AboutUs_BtnFB);
		Singleton<AnalyticManager>.Instance.SendAboutUs(EnumAboutUs.Facebook);
		linkBtnClick(obj, ConstValue.FACEBOOK_LINK);
	}

	private void OnWeiboBtnClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.AboutUs_BtnFB);
		Singleton<AnalyticManager>.Instance.SendAboutUs(EnumAboutUs.Weibo);
		linkBtnClick(obj, ConstValue.WEIBO_LINK);
	}

	private void OnSiteBtnClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.AboutUs_BtnSite);
		Singleton<AnalyticManager>.Instance.SendAboutUs(EnumAboutUs.Website);
		linkBtnClick(obj, ConstValue.WEB_LINK);
	}

	private void OnLinkBtnClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.AboutUs_Slide_Zip);
		if (nowIdx >= 0 && nowIdx < ourgameLinks.Length)
		{
			switch (nowIdx)
			{
				case 0:
					Singleton<AnalyticManager>.Instance.SendAboutUs(EnumAboutUs.CastleRider);
					break;
				case 1:
					Singleton<AnalyticManager>.Instance.SendAboutUs(EnumAboutUs.HyperSquare);
					break;
				case 2:
					Singleton<AnalyticManager>.Instance.SendAboutUs(EnumAboutUs.Earthworm);
					break;
			}

			linkBtnClick(obj, ourgameLinks[nowIdx]);
		}
	}

	#endregion
}
