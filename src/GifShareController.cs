/*
 * Drives a share popup. Show captures a screenshot into the preview image and logs the entry. The
 * share button hands that screenshot to NativeShare with localized texts and closes the popup when
 * the share callback fires. The enableHotkey flag gates every close and share path: the close
 * button, the Android back key polled in FixedUpdate, and the platform back callback registered
 * while the popup is enabled.
 */
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class GifShareController : TSBaseBehaviour {
	public static readonly string UploadingLocalKey = "UIGIF_Uploading";
	public static readonly string MessageLocalKey = "UIGIF_Msg";
	public static readonly string ShareMessageLocalKey = "UIGIF_ShareMsg";
	
	[SerializeField]
	GameObject closeBtn;
	[SerializeField]
	GameObject shareBtn;
	[SerializeField]
	GameObject loaderObj;
	[SerializeField]
	Image loader;
	[SerializeField]
	RawImage gifImage;
	[SerializeField]	
	Image gifMask;
	[SerializeField]
	GameObject giphyNote;
	[SerializeField]
	Text statusText;

	[HideInInspector]
	public string starId;

	NativeShare share;
	bool enableHotkey = true;

	/// <summary>
	/// GetComponent returns null if the UI camera from CameraGroupController has no NativeShare
	/// component, and the preview and share calls then have nothing to call.
	/// </summary>
	void Awake() {
		share = TSRootBehaviour<CameraGroupController>.Instance.cacheUICam.GetComponent<NativeShare>();
		EventTriggerListener.Get(closeBtn).onClick = OnCloseBtnClick;
		EventTriggerListener.Get(shareBtn).onClick = OnShareBtnClick;
	}

	void OnEnable() {
		Singleton<PlatformControllerManager>.Instance.RegisterOnBackDown(OnBack);
	}

	/// <summary>
	/// Deregisters only when applicationIsInstance is true, so no manager instance is requested
	/// when none exists.
	/// </summary>
	void OnDisable() {
		if (Singleton<PlatformControllerManager>.applicationIsInstance) {
			Singleton<PlatformControllerManager>.Instance.DeregisterOnBackDown(OnBack);
		}
	}

	void FixedUpdate() {
		if (enableHotkey && closeBtn.activeInHierarchy
			&& Singleton<PlatformControllerManager>.Instance.AndroidBackBtnDown()) {
			CloseBtnClick();
		}
	}
	
	public void Show(string id) {
		starId = id;

		gameObject.SetActive(true);
		giphyNote.SetActive(false);
		loader.fillAmount = 0f;
		loaderObj.SetActive(false);

		ResetShareGifInfomation();
		PreviewNoGiphy();

		Singleton<AnalyticManager>.Instance.ShowShareGifEnter(starId);
	}
	
	/// <summary>
	/// Deactivating the object triggers OnDisable, which removes the back-button callback.
	/// </summary>
	private void End() {
		gameObject.SetActive(false);
		StopAllCoroutines();
	}

	public void Reset() { }

	void OnBack(bool isDown) {
		if (enableHotkey) 
			CloseBtnClick();
	}

	void CloseBtnClick() {
	    TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.StarReport_BtnClose);
		End();
	}

	void OnCloseBtnClick(GameObject obj) {
		if (!enableHotkey)
			return;
		CloseBtnClick();
	}

	void OnShareBtnClick(GameObject obj) {
		if (!enableHotkey)
			return;
		// Blocks closing and a second share until ShareNoGiphy sets the flag back.
		enableHotkey = false;
		Singleton<AnalyticManager>.Instance.ShowShareGifClick(starId);
	    ShareNoGiphy(delegate { End(); });
	}

	void ResetShareGifInfomation() {
		statusText.text = MessageLocalKey.ToLocalText();
		giphyNote.SetActive(false);
		loader.fillAmount = 0f;
	}

	void PreviewNoGiphy() {
		var texture = share.GetScreenshotTexture();
		gifImage.texture = texture;
	    gifMask.gameObject.SetActive(false);
	}

	void ShareNoGiphy(System.Action callback) {
	    share.ShareScreenshot(ShareMessageLocalKey.ToLocalText(), MessageLocalKey.ToLocalText(), callback);
		// Runs as soon as ShareScreenshot returns, not when its callback fires, so input is
		// re-enabled right after the share call.
		enableHotkey = true;
	}
}
