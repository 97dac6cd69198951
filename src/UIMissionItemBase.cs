/*
 * Shows one mission entry in a list and plays its completion effect. Awake wires the button click,
 * the navigation select hook and the Animator and CanvasGroup, which OnEnable then uses to hook
 * the state machine's exit event. Init stores the mission data, colors and callbacks, and caches
 * the title that Show needs. Show switches between the plain title view and the completed view
 * with the Earth-likeness percent and planet name. EffectDone types those texts in after a pause,
 * and OnSMExit runs its stored callback once the "UIMissionListItemComplete" animator state is
 * left.
 */
using DG.Tweening;
using SolvoVik.Utilities;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// UIのミッションの進捗を表示する
/// </summary>
public class UIMissionItemBase : TSBaseBehaviour
{
    #region override function
    private void Awake()
    {
        // The object must carry a Button, an Animator and a CanvasGroup; the navigation component
        // is optional.
        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(OnItemClick);

        animator = GetComponent<Animator>();
        canvasGroup = GetComponent<CanvasGroup>();
        UGUINavigationCtrl navgition = this.gameObject.GetComponent<UGUINavigationCtrl>();
        if (null != navgition)
        {
            navgition.onSelect = OnItemSelect;
        }
    }

    private void OnEnable()
    {
        // animator is set in Awake, which Unity runs before OnEnable; assigning with = rather than
        // += means re-enabling replaces the handler instead of stacking it.
        StandardStateMachine sm = animator.GetBehaviour<StandardStateMachine>();
        sm.onStateExit = OnSMExit;
    }

    #endregion

    #region 処理

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init(MissionData setData, MissionInfo setInfo, Color color, Action<MissionData, MissionInfo> clickCallback, Action<GameObject> selectCallback)
    {
        missionData = setData;
        missionInfo = setInfo;

        if (null != missionData)
        {
            titleStr = missionData.missionTitle;
        }
        else
        {
            // Only logs; titleStr keeps its earlier value (null on a first Init), and the title
            // text is still set from it.
            Debug.LogError("MissionItem Init missionData null : " + (null != missionInfo ? missionInfo.missionId.ToString() : string.Empty));
        }

        titleText.text = titleStr;

        //argbのうちaだけ、ベースとなるカラーから引き継ぐ
        Color statusBgColor = color;
        statusBgColor.a = statusBg.color.a;
        statusBg.color = statusBgColor;

        //コンプリート時のカラーを登録
        completeImg.color = color;
        colorTag.color = color;

        //位置情報を見えなくする
        completeLocatedText.gameObject.SetActive(false);
        completeNameText.text = string.Empty;

        ItemClick = clickCallback;
        onSelect = selectCallback;
    }

    /// <summary>
    /// 終了
    /// </summary>
    public void End()
    {
        missionData = null;
        missionInfo = null;
    }

    /// <summary>
    /// 表示
    /// </summary>
    public void Show(bool isDone)
    {
        if (isDone)
        {
            //枠色をコンプリート期間にする
            frame.color = frameDoneColor;
            titleText.text = string.Empty;

            completeLocatedText.gameObject.SetActive(true);
            completeLocatedText.text = GetLikeEarthPercent();
            completeNameText.text = GetPlanetName();
        }
        else
        {
            //枠色を戻す
            frame.color = frameDefColor;
            titleText.text = titleStr;

            completeLocatedText.gameObject.SetActive(false);
            completeNameText.text = string.Empty;
        }

        // The "isComplete" bool keeps the animator state in step with the text view chosen above.
        animator.SetBool("isComplete", isDone);
    }

    public void SetAlpha(float alpha)
    {
        canvasGroup.alpha = alpha;
    }

    public Tweener EffectIn()
    {
        // Killing tweens on canvasGroup stops a running fade so the new one does not fight it;
        // EffectIn restarts from 0, while EffectOut fades from whatever alpha is current.
        DOTween.Kill(canvasGroup);
        canvasGroup.alpha = 0f;
        return canvasGroup.DOFade(1f, 0.5f);
    }

    public Tweener EffectOut()
    {
        DOTween.Kill(canvasGroup);
        return canvasGroup.DOFade(0f, 0.5f);
    }

    public void EffectDone(Action callback)
    {
        // Starts from the not-done look with the title blanked; after 1.2 s both texts type in
        // over 0.8 s, the loop sound plays while the percent line types and stops when it ends,
        // and then "Enter" is triggered.
        Show(isDone: false);
        titleText.text = string.Empty;

        const float interval = 1.2f;
        const float durationEnd = 0.8f;

        Sequence doneSeq = DOTween.Sequence();
        doneSeq.AppendInterval(interval);
        doneSeq.OnComplete(() =>
        {
            Debug.Log("OnComplete");

            completeNameText.text = string.Empty;
            completeNameText.DOText(GetPlanetName(), durationEnd, true);

            completeLocatedText.gameObject.SetActive(true);
            completeLocatedText.text = string.Empty;
            completeLocatedText.DOText(GetLikeEarthPercent(), durationEnd, true).OnStart(() =>
            {
                TSRootBehaviour<AudioController>.Instance.PlayAudioMissionLoop(AudioMission.AudioCallType.MissionItem_RunText);
            }).OnComplete(() =>
            {
                TSRootBehaviour<AudioController>.Instance.StopSfxLoopAudio();
                animator.SetTrigger("Enter");
            });
        });
        // Any callback still pending from an earlier EffectDone is overwritten; OnSMExit runs it
        // later.
        doneEffectCallback = callback;
    }

    /// <summary>
    /// 惑星名を取得する
    /// </summary>
    private string GetPlanetName()
    {
        if (missionInfo == null)
        {
            Debug.LogError("UIMissionItemBase SetPlanetName missioninfo null");
            return string.Empty;
        }
        // Returns empty when the save data has no collection entry for this star.
        CollectionInfo info = Singleton<SaveInfoManager>.Instance.GetCollectionInfo(missionInfo.starId);
        if (null != info)
        {
            return info.planetName;
        }
        return string.Empty;
    }

    /// <summary>
    /// %情報を表示する
    /// </summary>
    private string GetLikeEarthPercent()
    {
        if (missionInfo == null)
        {
            Debug.LogError("UIMissionItemBase GetLikeEarthPercent missioninfo null");
            return string.Empty;
        }
        StarGoogleData star = Singleton<GoogleDataLinker>.Instance.starGoogleDataView.GetData(missionInfo.starId);
        if (null != star)
        {
            // Example: planetScore 0.456 gives percent 45, and the text reads "title = 46%"
            // because {1:00} rounds the unscaled 45.6; any score under 0.01 truncates to 0 and
            // shows the title alone.
            int percent = (int)(star.planetScore * 100f);
            if (percent == 0)
            {
                return string.Format("{0}", titleStr);
            }
            else
            {
                return string.Format("{0} = {1:00}%", titleStr, star.planetScore * 100f);
            }

        }
        return string.Empty;
    }

    /// <summary>
    /// クリック
    /// </summary>
    private void OnItemClick()
    {
        if (null != ItemClick) ItemClick(missionData, missionInfo);
    }

    private void OnSMExit(AnimatorStateInfo info)
    {
        // Fires only on leaving that state, and the callback is cleared so it runs once per
        // EffectDone.
        if (info.IsName("UIMissionListItemComplete"))
        {
            if (null != doneEffectCallback)
            {
                doneEffectCallback();
                doneEffectCallback = null;
            }
        }
    }

    /// <summary>
    /// 選択時
    /// </summary>
    private void OnItemSelect(GameObject obj)
    {
        // The object passed in is ignored; the caller always receives this item's own GameObject.
        if (null != onSelect) onSelect(this.gameObject);
    }

    #endregion

    #region 変数

    /// <summary>
    /// 枠画像
    /// </summary>
    public Image frame;

    /// <summary>
    /// タイトル
    /// </summary>
    public Text titleText;

    /// <summary>
    /// 位置情報
    /// </summary>
    public Text completeLocatedText;

    /// <summary>
    /// 惑星名?
    /// </summary>
    public Text completeNameText;

    /// <summary>
    /// カテゴリー表示用のImage
    /// </summary>
    public Image statusBg;

    /// <summary>
    /// コンプリート時のImage
    /// </summary>
    public Image completeImg;

    /// <summary>
    /// カテゴリー表示の親となるImage
    /// </summary>
    public Image colorTag;


    /// <summary>
    /// ミッションの情報
    /// </summary>
    public MissionInfo missionInfo;

    /// <summary>
    /// イベントの情報
    /// </summary>
    public MissionData missionData;

    /// <summary>
    /// クリックイベント登録
    /// </summary> 
    Action<MissionData, MissionInfo> ItemClick;

    /// <summary>
    /// 通常時枠カラー
    /// </summary>
    public Color frameDefColor;

    /// <summary>
    /// コンプリート時枠カラー
    /// </summary>
    public Color frameDoneColor;

    Animator animator;
    CanvasGroup canvasGroup;
    /// <summary>
    /// Cached by Init so Show(false) can restore the title after Show(true) or EffectDone blanked
    /// it.
    /// </summary>
    string titleStr;

    Action doneEffectCallback;
    Action<GameObject> onSelect;
    #endregion
}
