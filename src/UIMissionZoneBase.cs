/*
 * Fills one zone with pooled mission item views and returns how many it placed. It looks up each
 * mission's data, drops the earth mission in free post mode, and can hide finished missions unless
 * they are listed in doneMissions. The items list links Init, SetAlpha and End. End hands every
 * view back to the pool and hides the zone. EffectIn and EffectOut fade the zone's canvas group
 * and return the tween.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using SolvoVik.Utilities;
using SolvoVik.Utilities.ObjectPools;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UIのミッションの進捗を表示する
/// データを受け取って動く
/// </summary>
public class UIMissionZoneBase : MonoBehaviour
{
    #region 処理

    /// <summary>
    /// 初期化する
    /// </summary>
    public int Init(ObjectPool itemPool, string setSeries, IList<MissionInfo> missionInfo, bool isShowItems, bool isEntry, bool isShowIncomplete, Action<MissionData, MissionInfo> onItemClick, List<MissionInfo> doneMissions, Action<GameObject> onItemSelect)
    {
        items.Clear();

        series = setSeries;
        zoneText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(setSeries);
        for (int i = 0; i < missionInfo.Count; ++i)
        {
            MissionInfo info = missionInfo[i];
            // A mission with no data is skipped and left out of the returned count.
            MissionData data = Singleton<GoogleDataLinker>.Instance.missionDataView.GetMissionData(info.missionId);

            if (data != null)
            {
                if (Singleton<SaveInfoManager>.Instance.playerInfo.postMode == EnumPostMode.FREE
                    && data.missionId.Equals(ConstValue.EARTH_MISSIONID))
                {
                    // 自由送信の場合地球排除
                    continue;
                }

                //消すか否かの判定
                //渡されたリストに含まれているミッションは、常に表示する
                if (null == doneMissions || !doneMissions.Contains(info))
                {
                    //trueなら、終わってたらスルー
                    if (isShowIncomplete)
                    {
                        // Finished missions are dropped only when isShowIncomplete is set and the
                        // mission is not in doneMissions. For example, a done mission with
                        // isShowIncomplete true is hidden, but it is shown if doneMissions
                        // contains it.
                        if (info.isDone)
                        {
                            continue;
                        }
                    }
                }
                UIMissionItemBase view = itemPool.GetPoolObject<UIMissionItemBase>();
                items.Add(view);
                view.cacheTrans.SetParent(this.gridColumns);
                view.Init(data, info, TSRootBehaviour<GameDataController>.Instance.missionColor, onItemClick, onItemSelect);
                view.cacheGameObj.SetActive(true);
                // The sibling index is the mission's position in missionInfo, not its position
                // among the items placed, so skipped missions do not shift this value.
                view.transform.SetSiblingIndex(i);
                view.Show(info.isDone);

                // isEntry takes priority and makes the item fully visible. Otherwise isShowItems
                // picks between a fade-in and a hidden item at alpha 0.
                if (isEntry)
                {
                    view.SetAlpha(1f);
                }
                else
                {
                    if (isShowItems)
                    {
                        view.EffectIn();
                    }
                    else
                    {
                        view.SetAlpha(0f);
                    }
                }
            }
        }
        // The count covers only the views placed, after the data, post mode and completion
        // filters.
        return items.Count;
    }

    /// <summary>
    /// ミッションの表示を止める
    /// </summary>
    public void End(ObjectPool itemPool)
    {
        _ReturnMissionItemBases(itemPool);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// UIMissionItemBaseを返却する
    /// </summary>
    void _ReturnMissionItemBases(ObjectPool itemPool)
    {
        for (int i = 0; i < items.Count; ++i)
        {
            // Each view goes back by its cached GameObject. The list is then cleared, so a second
            // End returns nothing.
            itemPool.ReturnPoolObject(items[i].cacheGameObj);
        }
        items.Clear();
    }

    public void SetAlpha(float alpha)
    {
        this.canvasGroup.alpha = alpha;
        // The zone's canvas group and each item get the same alpha, one at a time.
        for (int i = 0; i < items.Count; ++i)
        {
            items[i].SetAlpha(alpha);
        }
    }

    public Tweener EffectIn()
    {
        // Killing first stops an earlier fade on this canvas group from running alongside this
        // one. EffectIn always restarts from 0, while EffectOut fades from the current alpha.
        DOTween.Kill(canvasGroup);
        canvasGroup.alpha = 0f;
        return canvasGroup.DOFade(1f, 0.5f);
    }

    public Tweener EffectOut()
    {
        DOTween.Kill(canvasGroup);
        return canvasGroup.DOFade(0f, 0.5f);
    }
    #endregion

    #region 変数
    /// <summary>
    /// 画面上のTitleTExt
    /// </summary>
    public Text zoneText;

    /// <summary>
    /// ゾーン情報
    /// </summary>
    public string series = string.Empty;

    /// <summary>
    /// 内部のItemを配置する親
    /// </summary>
    public Transform gridColumns;

    /// <summary>
    /// アイテムのリスト
    /// </summary>
    public List<UIMissionItemBase> items = new List<UIMissionItemBase>();

    /// <summary>
    /// アルファチェック
    /// </summary>
    public CanvasGroup canvasGroup;

    #endregion
}
