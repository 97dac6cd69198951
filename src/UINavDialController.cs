/*
 * Keeps the navigation dial's area name, sub-area name and coordinates in step with position
 * updates. It plays a CHANGE trigger when a name changes and lights link lines when the area
 * changes. The area key, sub-area key and last section info from each call are kept and compared
 * on the next call. OnEnable shows or hides the area and zone animators from game progress flags.
 * CHANGE fires only while an animator is active in the hierarchy, so a hidden part updates its
 * text without animating.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;

/// <summary>
/// UIの航宙方位分/ゾーン表示のレイヤー
/// </summary>
public class UINavDialController : MonoBehaviour
{
    #region override function

    private void OnEnable()
    {
        // With no player info, the animators keep their current visibility.
        if (Singleton<SaveInfoManager>.Instance.playerInfo == null)
        {
            return;
        }

        // 初期化時に、座標の進捗をチェックして隠す
        if (Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.UI_TARGET_SECTION))
        {
            animatorArea.gameObject.SetActive(true);
        }
        else
        {
            animatorArea.gameObject.SetActive(false);
        }

        // 初期化時に、ゾーン文字の進捗をチェックして隠す
        if (Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.UI_TARGET_ZONE))
        {
            animatorZone.gameObject.SetActive(true);
        }
        else
        {
            animatorZone.gameObject.SetActive(false);
        }

    }

    #endregion

    /// <summary>
    /// 以前にSectionの座標が書かれた時の区域名
    /// colouringによる判定に用いる
    /// </summary>
    string lastAreaLocKey = string.Empty;

    /// <summary>
    /// 以前にZoneの座標が書かれた時の区域名
    /// colouringによる判定に用いる
    /// </summary>
    string lastSubAreaLocKey = string.Empty;

    /// <summary>
    /// 回転の演出時間
    /// </summary>
    public float effectDuration = 0.3f;

    /// <summary>
    /// This holds the last info whose area key differed from the one before. It is used to light
    /// the old area's link lines along with the new ones.
    /// </summary>
    CoordinateInfo lastSectionInfo;

    #region 処理

    /// <summary>
    /// 処理
    /// </summary>
    public void OnSpaceMainLayerPosUpdate(CoordinateInfo info)
    {
        // Both keys stay empty when info is null. For example, area A, then null, then A again:
        // the stored key becomes empty, so A counts as a change and triggers CHANGE again.
        string currentAreaLocKey = string.Empty;
        string currentSubAreaLocKey = string.Empty;

        if (null == info)
        {
            // ロードなし（消滅など）
            areaName.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(ConstValue.LOCKEY_NOSECTION);
            // The sub-area name shows this fixed placeholder when there is no position.
            subAreaName.text = "???";
            axisX.text = string.Empty;
            axisY.text = string.Empty;
        }
        else
        {
            #region Sectionの時

            // The Equals calls below assume areaLocKey is not null.
            currentAreaLocKey = info.areaLocKey;

            //区域名ローカライズキー
            //と最後に書かれた名前が違うなら、演出を挟む
            if (!currentAreaLocKey.Equals(lastAreaLocKey))
            {
                //区域名を更新する
                //エリアがなければ初めの状態
                if (currentAreaLocKey.Equals(string.Empty))
                {
                    //初回　＝　空間航海計画
                    areaName.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(ConstValue.LOCKEY_NOSECTION);
                }
                //あるなら、元もない初回からスライドさせる
                else
                {
                    //初回からスライド
                    areaName.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(currentAreaLocKey);
                }

                if (animatorArea.gameObject.activeInHierarchy)
                {
                    animatorArea.SetTrigger("CHANGE");
                }

                //前回から情報が切り替わった時、エリア間の線を光らせる
                if(lastSectionInfo != null)
                {
                    if(null != info.lineLink)
                    {
                        info.lineLink.PlayLines();
                    }
                    if (null != lastSectionInfo.lineLink)
                    {
                        lastSectionInfo.lineLink.PlayLines();
                    }
                }
                // This is updated only when the area key changes, not on every call.
                lastSectionInfo = info;
            }

            #endregion

            #region Zoneの時
            currentSubAreaLocKey = info.subAreaLocKey;
            // With an empty sub-area key, the name keeps its old text, but the stored key becomes
            // empty. Coming back to the same sub-area later then triggers CHANGE again.
            if (!currentSubAreaLocKey.Equals(string.Empty))
            {
                //区域ローカライズキー
                //と最後に書かれたキーが違うなら、演出を挟む
                if (!currentSubAreaLocKey.Equals(lastSubAreaLocKey))
                {
                    if (animatorZone.gameObject.activeInHierarchy)
                    {
                        animatorZone.SetTrigger("CHANGE");
                    }
                    // The trigger and the new text are both set in the same call.
                    subAreaName.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(currentSubAreaLocKey);
                }

            }
            #endregion

            #region 位置情報

            // Coordinates appear only for a non-empty area key; otherwise the whole coordinate
            // object is hidden.
            if (!info.areaLocKey.Equals(string.Empty))
            {
                // SetActive is called only when the object is currently inactive.
                if (coordinateObject.activeSelf == false) { coordinateObject.SetActive(true); }

                /* スタジオでの「未だマッピングされていない」区域を隠す指定があるようです。
                 * UISE-2316
                 */
                if (info.isHidePos)
                {
                    axisX.text = "??";
                    axisY.text = "??";
                }
                else
                {
                    // The "00" format pads to at least two digits: 7 becomes "07", and longer
                    // values keep all their digits.
                    axisX.text = string.Format("{0:00}", info.areaX);
                    axisY.text = string.Format("{0:00}", info.areaY);
                }
            }
            else
            {
                axisX.text = string.Empty;
                axisY.text = string.Empty;
                coordinateObject.SetActive(false);
            }

            #endregion
        }

        // 次回の比較用
        lastAreaLocKey = currentAreaLocKey;
        // These are stored so the next call can tell whether the names changed.
        lastSubAreaLocKey = currentSubAreaLocKey;
    }
    #endregion

    #region 変数

    /// <summary>
    /// 方位(X)：現在いるエリアのX座標（実数）
    /// </summary>
    public Text axisX;

    /// <summary>
    /// 方位(Y)：現在いるエリアのY座標（実数）
    /// </summary>
    public Text axisY;

    /// <summary>
    /// エリア名：現在いるエリアの名前
    /// </summary>
    public Text areaName;

    /// <summary>
    /// サブエリア名：現在いるサブエリアの名前
    /// </summary>
    public Text subAreaName;

    /// <summary>
    /// 座標を示すGameObjectを丸ごとSetActive/非SetActiveして表示/非表示を切り替えたい。
    /// であるから、Animationさせない。
    /// </summary>
    public GameObject coordinateObject;

    /// <summary>
    /// カーブはコンポーネントに指定する
    /// </summary>
    public AnimationCurve curve;

    /// <summary>
    /// 各レイヤーの動きは、一番上の親のScaleRotationに影響を受けている。
    /// Animatorを回すと、その影響も受けて共倒れしてたので、
    /// TextのみをAnimationさせる
    /// 
    /// ScaleRotationには
    /// ・AnchoredPositionによる初期の左下詰め（ー）
    /// ・地球セーブデータが無い時のOmegaと深海データによる半透明化
    /// が仕込まれているので、Animationで変更すると共倒れする。
    /// </summary>
    public Animator animatorArea;
    /// <summary>
    /// This animator gets the CHANGE trigger for sub-area name changes. OnEnable shows or hides it
    /// with the zone progress flag.
    /// </summary>
    public Animator animatorZone;

    #endregion
}
