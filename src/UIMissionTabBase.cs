/*
 * A tab button for one star group. It shows the icon whose index matches the group, passes clicks
 * to a callback set by Init, and mirrors its selected state into the animator's isSelect bool. The
 * state is kept in nowSelect because the animator can be uninitialized when SetSelect runs;
 * OnEnable writes the stored value again.
 */
using UnityEngine;
using SolvoVik.Utilities;
using System;

/// <summary>
/// UIの「ミッション、フリーミッション」スクロールビュー表示タブ
/// データを受け取って動く
/// </summary>
public class UIMissionTabBase : MonoBehaviour
{
    #region override function
    private void Awake()
    {
        // The animator is fetched here because SetSelect and OnEnable depend on it, and Awake runs
        // before the first OnEnable.
        animator = this.GetComponent<Animator>();

        //クリック登録
        EventTriggerListener.Get(gameObject).onClick = OnTabClick;
    }

    private void OnEnable()
    {
        //アニメーションを元通りにする
        SetSelect(nowSelect);
    }

    #endregion

    #region 処理

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init(EnumStarGroup setTab, Action<UIMissionTabBase> callback)
    {
        tab = setTab;

        // The icon index is the enum's integer value. A value of 2 turns on icons[2] only; a value
        // outside the array hides every icon.
        int tabInt = (int)tab;
        for (int i = 0; i < icons.Length; i++)
        {
            if (tabInt == i)
            {
                icons[i].SetActive(true);
            }
            else
            {
                icons[i].SetActive(false);
            }
        }

        onTabClick = callback;
    }

    /// <summary>
    /// 選択状態をセットする
    /// </summary>
    public void SetSelect(bool isSelect)
    {
        nowSelect = isSelect;
        // While the animator is not initialized, only nowSelect is stored. OnEnable applies it
        // later.
        if (animator.isInitialized)
        {
            animator.SetBool("isSelect", isSelect);
        }
    }

    /// <summary>
    /// クリック
    /// </summary>
    private void OnTabClick(GameObject obj)
    {
        // Clicks before Init has set the callback are ignored.
        if (null != onTabClick)
        {
            onTabClick(this);
        }
    }
    #endregion

    #region 変数

    /// <summary>
    /// タブのアイコン達
    /// </summary>
    public GameObject[] icons;

    /// <summary>
    /// タブの連動アニメータ
    /// </summary>
    Animator animator;

    /// <summary>
    /// タブ
    /// </summary>
    [HideInInspector]
    public EnumStarGroup tab;

    Action<UIMissionTabBase> onTabClick;
    bool nowSelect;

    #endregion
}
