/*
 * The star report panel. Show fills the texts from a star's sheet data and stores the names and a
 * close callback, while the space and room variants choose which buttons appear and which entry
 * animation runs. On close, a typed name replaces the planet name if the input is visible and not
 * blank, and the callback receives the planet and system names. Other methods play the
 * collection's scale-in and toggle its base particles.
 */
using System;
using DG.Tweening;
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 星球報告
/// </summary>
public class StarReportController : TSBaseBehaviour
{
    public GameObject reportCloseBtn;
    public GameObject gifShareBtn;
    //命名星球
    public InputField planetNameInput;
    public Text planetNameText;
    public Text systemNameText;
    public Text starTypeText;
    public Text descriptionText;
    public Text statsText;
    //收集的星球
    public Transform colleTrans;
    public ParticleSystem colleBaseParticles;

    /// <summary>
    /// Taken from this same GameObject in Awake; it plays the new and review entry animations.
    /// </summary>
    private UIStarReportEntry entry;
    private StarGoogleData nowStarData;
    private string nowPlanetName;
    private string nowSystemName;
    private Action<string, string> closeCallback;

    void Awake()
    {
        entry = GetComponent<UIStarReportEntry>();
        EventTriggerListener.Get(reportCloseBtn).onClick = OnCloseBtnClick;
        EventTriggerListener.Get(gifShareBtn).onClick = OnGifShareBtnClick;
    }

    /// <summary>
    /// 太空中掃描後顯示報告
    /// </summary>
    public void ShowForSpace(StarGoogleData starData, string planetName, string systemName, bool canSetName, bool isFullGame, Action<string, string> closeCallback)
    {
        Show(starData, planetName, systemName, canSetName, closeCallback);
        gifShareBtn.SetActive(isFullGame);
        // The close button stays hidden until EntryNew invokes its callback.
        reportCloseBtn.SetActive(false);
        entry.EntryNew(() =>
        {
            reportCloseBtn.SetActive(true);
        });
    }

    /// <summary>
    /// 房間中(資料庫)顯示報告
    /// </summary>
    public void ShowForRoom(StarGoogleData starData, string planetName, string systemName, bool shareBtn, Action<string, string> closeCallback)
    {
        Show(starData, planetName, systemName, false, closeCallback);
        gifShareBtn.SetActive(shareBtn);
        reportCloseBtn.SetActive(true);
        entry.EntryReview();
    }

    /// <summary>
    /// 開關收集的底部粒子
    /// </summary>
    public void EnableColleBaseParticles(bool isEnable)
    {
        if (isEnable)
        {
            colleBaseParticles.Play();
        }
        else
        {
            colleBaseParticles.Stop();
        }
    }

    /// <summary>
    /// 播放新收集的登錄
    /// </summary>
    public void PlayColleEntryNew(float duration, AnimationCurve curve)
    {
        // Killing the transform's tweens first stops an earlier scale tween from running alongside
        // the new one when this is replayed.
        DOTween.Kill(colleTrans);
        colleTrans.localScale = Vector3.zero;
        colleTrans.DOScale(Vector3.one, duration).SetEase(curve);
    }

    /// <summary>
    /// 播放收集的回顧
    /// </summary>
    public void PlayColleEntryReview(float duration)
    {
        DOTween.Kill(colleTrans);
        colleTrans.localScale = Vector3.zero;
        colleTrans.DOScale(Vector3.one, duration);
    }

    private void Show(StarGoogleData starData, string planetName, string systemName, bool canSetName, Action<string, string> setCloseCallback)
    {
        nowStarData = starData;
        nowPlanetName = planetName;
        nowSystemName = systemName;
        closeCallback = setCloseCallback;

        cacheGameObj.SetActive(true);
        // Only one of the input and the plain text is visible, and both start with the same name.
        planetNameInput.gameObject.SetActive(canSetName);
        planetNameText.gameObject.SetActive(!canSetName);
        planetNameInput.text = planetName;
        planetNameText.text = planetName;
        systemNameText.text = systemName;
        starTypeText.text = ("UIStarReport_Type_" + starData.starType).ToLocalText();
        descriptionText.text = starData.planetDescription;
        // planetScore is multiplied by 100 before formatting, so a score of 0.85 is passed as 85.
        statsText.text = string.Format("UIStarReport_Stats".ToLocalText(), starData.planetTotal, starData.planetDiameter, starData.planetMass, starData.planetWater, starData.planetScore * 100f);
    }

    void OnCloseBtnClick(GameObject obj)
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.StarReport_BtnClose);

        // A blank or whitespace-only input keeps the previous name.
        if (planetNameInput.gameObject.activeSelf && !string.IsNullOrEmpty(planetNameInput.text.Trim()))
        {
            nowPlanetName = planetNameInput.text.Trim();
        }
        cacheGameObj.SetActive(false);

        if (null != closeCallback)
        {
            // The field is cleared before the call, so the callback runs once per Show, and a Show
            // called from inside the callback keeps its new callback.
            var callback = closeCallback;
            closeCallback = null;
            callback(nowPlanetName, nowSystemName);
        }
    }

    void OnGifShareBtnClick(GameObject obj)
    {
        TSRootBehaviour<UIRootController>.Instance.ShowGifShare(nowStarData.starId);
    }
}
