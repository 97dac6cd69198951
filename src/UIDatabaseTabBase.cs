/*
 * A category tab. Init shows the icon whose index matches the tab's group and stores a click
 * callback, and a click hands the tab itself to that callback. Selection is stored so it can be
 * applied again on enable.
 */
using System;
using UnityEngine;
using SolvoVik.Utilities;

// 分類TAB
public class UIDatabaseTabBase : MonoBehaviour
{
    public GameObject[] icons;

    [HideInInspector]
    public EnumStarGroup tab = EnumStarGroup.Main;

    private Animator animator;

    private Action<UIDatabaseTabBase> onTabClick;
    /// <summary>
    /// Kept so OnEnable can reapply a selection that was set while the animator could not take it.
    /// </summary>
    private bool nowSelect;

    private void Awake()
    {
        animator = GetComponent<Animator>();
        EventTriggerListener.Get(gameObject).onClick = OnTabClick;
    }

    private void OnEnable()
    {
        SetSelect(nowSelect);
    }

    public void Init(EnumStarGroup setTab, Action<UIDatabaseTabBase> callback)
    {
        tab = setTab;
        int idx = (int)tab;
        for (int i = 0; i < icons.Length; i++)
        {
            // The enum's integer value picks the icon; if it is outside the array, every icon is
            // hidden.
            if (idx == i)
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

    public void SetSelect(bool isSelect)
    {
        nowSelect = isSelect;
        // SetBool is skipped when the animator is not initialized; OnEnable applies nowSelect
        // later.
        if (animator.isInitialized)
        {
            animator.SetBool("isSelect", isSelect);
        }
    }

    // 滑鼠點擊或搖桿確定
    private void OnTabClick(GameObject obj)
    {
        if (onTabClick != null)
        {
            onTabClick(this);
        }
    }
}
