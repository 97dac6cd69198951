/*
 * Each entry in the collection database list. Init binds the item to a CollectionData row and a
 * selection callback, which must happen first. UpdateData looks up the player's saved info for
 * that id, trying the collection record first and the memory record second, then sets the label
 * state and which texts show. A click plays a sound and opens a report: memory-group entries run a
 * slide cutscene with their own music, and other entries open the star report. Both paths hide the
 * database panel and show it again when they finish.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Extensions;
using SolvoVik.Utilities.UGUI;
using DG.Tweening;

public class UIDatabaseItemBase : MonoBehaviour
{
    /// <summary>
    /// Wired to OnBtnClick in Awake, so every click opens this item's report.
    /// </summary>
    public Button clickBtn;
    public Image labelImg;
    public Animator labelAnimator;
    public Text typeText;
    public Text nameText;
    public Text unknownText;
    public Animator animator;

    /// <summary>
    /// Label state passed to labelAnimator "STATE": 0 means no saved info, 1 means seen before, 2
    /// means shown as new for the first time.
    /// </summary>
    public int nowState;

    /// <summary>
    /// Set only by Init; while it is null, UpdateData and the report methods log an error and stop.
    /// </summary>
    private CollectionData collectionData;
    private Action<GameObject> onSelect;

    private void Awake()
    {
        clickBtn.onClick.AddListener(OnBtnClick);

        // Selection forwarding is hooked up only when the object also carries a
        // UGUINavigationCtrl; without it onSelect is never called.
        var uiEventHandle = this.gameObject.GetComponent<UGUINavigationCtrl>();
        if (uiEventHandle != null)
        {
            uiEventHandle.onSelect = OnItemSelect;
        }
    }

    private void OnEnable()
    {
        // Replays the last state on enable, because UpdateData only pushes it while labelAnimator
        // is initialized.
        labelAnimator.SetInteger("STATE", nowState);
    }

    public void Init(CollectionData data, Action<GameObject> selectCallback)
    {
        onSelect = selectCallback;
        collectionData = data;
        // typeText is filled once here; UpdateData only toggles whether it is visible.
        typeText.text = LocalizationManager.Instance.GetLocalizationString(data.type);
    }

    // 根據資料更新外觀
    public bool UpdateData(bool isEntry)
    {
        // Init must run before this call.
        if (collectionData == null)
        {
            Debug.LogError("UIDatabaseItemBase UpdateData Error");
            return false;
        }

        bool isNew = false;

        // Same lookup order as ShowCollectionReport and the zone's completion count, so all three
        // agree on whether an entry is unlocked.
        CollectionInfo colleInfo = SaveInfoManager.Instance.GetCollectionInfo(collectionData.id);
        if (colleInfo == null)
        {
            // 秘密記錄
            colleInfo = SaveInfoManager.Instance.GetMemoryInfo(collectionData.id);
        }

        // Cleared first so a name from an earlier call does not stay behind when no info is found.
        nameText.text = string.Empty;
        if (colleInfo != null)
        {
            // 標籤是否曾看過
            if (!colleInfo.isNew)
            {
                nowState = 1;// NotNew
            }
            else
            {
                // Clearing the flag makes "New" show only once. For example, the first call after
                // an unlock sees isNew true, sets state 2 and returns true so the caller saves;
                // the next call sees false and sets state 1.
                colleInfo.isNew = false;
                nowState = 2;// New
                isNew = true;// 存檔用
            }

            nameText.text = colleInfo.planetName;
            typeText.gameObject.SetActive(true);
            nameText.gameObject.SetActive(true);
            unknownText.gameObject.SetActive(false);
        }
        else
        {
            nowState = 0;
            // Only the locked branch resets the label colour.
            labelImg.color = Color.white;
            typeText.gameObject.SetActive(false);
            nameText.gameObject.SetActive(false);
            unknownText.gameObject.SetActive(true);

            // 如果沒有解鎖，則顯示未知類型
            if (collectionData.typeLock != string.Empty)
            {
                unknownText.text = LocalizationManager.Instance.GetLocalizationString(collectionData.typeLock);
            }
        }

        // 是否換場景
        if (!isEntry && animator.isInitialized)
        {
            // Fires only when the update is not a scene entry and the item animator is ready.
            animator.SetTrigger("NO_ENTRY");
        }
        // 沒有換場景統一在這播放動態
        if (labelAnimator.isInitialized)
        {
            labelAnimator.SetInteger("STATE", nowState);
        }

        // True only when this call cleared a new flag, meaning the save data changed.
        return isNew;
    }

    // 顯示紀錄
    private void ShowCollectionReport()
    {
        if (collectionData == null)
        {
            Debug.LogError("UIDatabaseItemBase ShowCollectionReport Error");
            return;
        }

        CollectionInfo colleInfo = SaveInfoManager.Instance.GetCollectionInfo(collectionData.id);
        if (colleInfo == null)
        {
            // 秘密記錄
            colleInfo = SaveInfoManager.Instance.GetMemoryInfo(collectionData.id);
        }

        // Entries with no saved info open nothing; a click only logs a warning.
        if (colleInfo == null)
        {
            Debug.LogWarning("UIDatabaseItemBase colleInfo null: " + collectionData.id);
            return;
        }

        // 判斷星球或是秘密
        if (collectionData.group == EnumStarGroup.Memory)
        {
            ShowMemoryReport(colleInfo);
        }
        else
        {
            ShowStarReport(colleInfo);
        }
    }

    // 顯示秘密記錄
    private void ShowMemoryReport(CollectionInfo colleInfo)
    {
        if (collectionData == null)
        {
            Debug.LogError("UIDatabaseItemBase ShowMemoryReport Error");
            return;
        }

        Debug.Log("MemoryReport: " + colleInfo.stardId);

        // Analytic
        AnalyticManager.Instance.SendDatabase(colleInfo.stardId);

        // Blocks input for the whole cutscene; both completion branches below remove the block.
        TSRootBehaviour<UIRootController>.Instance.ShowTouchBlock(true);

        // 記錄原本的BGM，離開時恢復
        AudioBGM.AudioCallType originBgm = TSRootBehaviour<AudioController>.Instance.currentBgm;

        AudioBGM.AudioCallType newBgm;
        // The row's bgm string is parsed as an enum; if it does not parse, music is muted for the
        // cutscene instead.
        if (collectionData.bgm.TryEnum(out newBgm))
        {
            TSRootBehaviour<AudioController>.Instance.PlayBGM(newBgm, true, 0.5f, 0.0f, 0.5f);
        }
        else
        {
            TSRootBehaviour<AudioController>.Instance.MuteBGM();
        }

        TSRootBehaviour<UIRootController>.Instance.databaseCtrl.Show(false, true);

        // The first callback restores input and the database panel, and the second replays the
        // music captured before the cutscene.
        CinemaCutsceneController.Instance.PlaySlideCutscene(colleInfo.stardId, () =>
        {
            // Both branches end the same way; the fade branch only delays the restore until the
            // fade finishes.
            if (TSRootBehaviour<UIRootController>.Instance.changePanel.color.a > 0)
            {
                // Workaround: the changePanel fade sometimes never completes, which
                // leaves the game stuck, so fade it out here before continuing.
                TSRootBehaviour<UIRootController>.Instance.changePanel.DOFade(0.0f, 0.5f).OnComplete(() =>
                {
                    TSRootBehaviour<UIRootController>.Instance.ShowTouchBlock(false);
                    TSRootBehaviour<UIRootController>.Instance.databaseCtrl.Show(true, false);
                });
            }
            else
            {
                TSRootBehaviour<UIRootController>.Instance.ShowTouchBlock(false);
                TSRootBehaviour<UIRootController>.Instance.databaseCtrl.Show(true, false);
            }
        }, () =>
        {
            TSRootBehaviour<AudioController>.Instance.PlayBGM(originBgm, true, 0.5f, 0.0f, 0.5f);
        });
    }

    // 顯示星球記錄
    private void ShowStarReport(CollectionInfo colleInfo)
    {
        if (collectionData == null)
        {
            Debug.LogError("UIDatabaseItemBase ShowStarReport Error");
            return;
        }

        // Checked before the panel is hidden, so a missing row leaves the database on screen.
        StarGoogleData starData = GoogleDataLinker.Instance.starGoogleDataView.GetData(collectionData.id);
        if (starData == null)
        {
            Debug.LogError("UIDatabaseItemBase starData null: " + collectionData.id);
            return;
        }

        // Analytic
        AnalyticManager.Instance.SendDatabase(collectionData.id);

        TSRootBehaviour<UIRootController>.Instance.databaseCtrl.Show(false, true);
        // The close callback ignores both string arguments and only shows the database again.
        TSRootBehaviour<UIRootController>.Instance.ShowStarReportForRoom(starData, colleInfo.planetName, colleInfo.systemName, true, (str1, str2) =>
        {
            TSRootBehaviour<UIRootController>.Instance.databaseCtrl.Show(true, false);
        });
    }

    // 子物件點擊事件
    private void OnBtnClick()
    {
        TSRootBehaviour<AudioController>.Instance.PlayAudioMission(AudioMission.AudioCallType.MissionItem_Click);// 音效
        ShowCollectionReport();
    }

    private void OnItemSelect(GameObject obj)
    {
        // 轉交給外部處理
        if (onSelect != null)
        {
            // The callback receives this item's own GameObject.
            onSelect(gameObject);
        }
    }
}
