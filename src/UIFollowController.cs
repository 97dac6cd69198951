/*
 * Popup with two social-page buttons and a dismiss button. Show stores a close callback. The
 * dismiss button, or the Android back key polled on every physics step, plays the close sound,
 * runs that callback and destroys the popup. Awake hides both social buttons, so they respond only
 * once something else activates them. When clicked, each one plays its sound, sends an analytics
 * event and opens its link from ConstValue.
 */
#define DEF_DISABLE_DEBUGLOG

using UnityEngine;

/**
 * Mantis #0054504:
 *  加入「追蹤Facebook & Twitter粉絲專頁，獲得最新消息」Popup
 *
 **/
public class UIFollowController : MonoBehaviour
{
    public GameObject facebookBtn;
    public GameObject twitterBtn;

    public GameObject dismissBtn;

    /// <summary>
    /// Set by Show and may stay null; in that case closing only plays the sound and destroys the
    /// popup.
    /// </summary>
    System.Action closeCallback;
    
    void Awake() {
        SolvoVik.Utilities.EventTriggerListener.Get(facebookBtn).onClick = OnFacebookBtnClick;
        SolvoVik.Utilities.EventTriggerListener.Get(twitterBtn).onClick = OnTwitterBtnClick;
        SolvoVik.Utilities.EventTriggerListener.Get(dismissBtn).onClick = OnDismissBtnClick;

        facebookBtn.SetActive(false);
        twitterBtn.SetActive(false);
    }

    public void Show(System.Action callback)
    {
        this.closeCallback = callback;
        FixUnityAnimatorBug.SkipAnimatorFirstFrame(GetComponent<Animator>());
    }

    void FixedUpdate() {
        if (SolvoVik.Utilities.Singleton<PlatformControllerManager>.Instance.AndroidBackBtnDown()) {
            CloseBtnClick();
        }
    }

    void CloseBtnClick() {
        SolvoVik.Utilities.TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_BtnClose);

        if (null != closeCallback) {
            closeCallback.Invoke();
        }

        // Destroys the whole GameObject, not only this component, so the popup and its buttons go
        // away together.
        Destroy(this.gameObject);
    }

    void OnFacebookBtnClick(GameObject obj) {
        SolvoVik.Utilities.TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.AboutUs_BtnFB);

        SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.SendEndShareFacebook();

        Application.OpenURL(ConstValue.FACEBOOK_LINK);
    }
    void OnTwitterBtnClick(GameObject obj) {
        SolvoVik.Utilities.TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.AboutUs_BtnTwitter);

        SolvoVik.Utilities.Singleton<AnalyticManager>.Instance.SendEndShareTwitter();

        Application.OpenURL(ConstValue.TWITTER_LINK);
    }
    
    void OnDismissBtnClick(GameObject obj) {
        CloseBtnClick();
    }
    
}
