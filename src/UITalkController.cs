/*
 * A talk panel that stores itself in a static instance on Awake and then hides. Show fills the
 * localized title and text, brings the panel to the front and selects the close button; closing
 * hides it and calls the stored callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;

/// <summary>
/// The bonus talk offered on the main menu once Earth is found; closing it calls back.
/// </summary>
public class UITalkController : MonoBehaviour
{
    public static UITalkController instance;

    public Text titleText;
    public Text talkText;
    public GameObject closeTalkBtn;

    private Action closeCallback;

    void Awake()
    {
        instance = this;
        EventTriggerListener.AssignClickAndSubmit(closeTalkBtn, OnCloseClick);
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        // Clears the static field only if it still points here, so a newer instance is not wiped.
        if (instance == this)
        {
            instance = null;
        }
    }

    public void Show(Action callback)
    {
        closeCallback = callback;
        titleText.SetLocalText("UITalk_Title");
        talkText.SetLocalText("UITalk_Text");
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
        Singleton<PlatformControllerManager>.Instance.SetSelectObject(closeTalkBtn);
    }

    private void OnCloseClick(GameObject obj)
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.MainMenu_BtnPlay);
        gameObject.SetActive(false);

        // The callback is kept, so it runs on every close until Show replaces it.
        if (null != closeCallback)
        {
            closeCallback();
        }
    }
}
