/*
 * Represents one social panel tab. Init shows the icon whose index equals the tab's
 * EnumUISocialTab value and stores a click callback that receives the tab. SetSelect drives the
 * Animator's isSelect flag.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using SolvoVik.Utilities;

public class UISocialTabBase : MonoBehaviour
{
    [Header("參照EnumUISocialTab")]
    public GameObject[] icons = null;

    private Animator animator = null;
    public EnumUISocialTab currentTab;

    Action<EnumUISocialTab> onTabClick = null;
    bool nowSelect = false;

    void Awake()
    {
        animator = GetComponent<Animator>();
        EventTriggerListener.Get(gameObject).onClick = OnTabClick;
    }

    void OnEnable()
    {
        // Reapplies the stored selection, since SetSelect only stores the flag while the Animator
        // is not initialized.
        SetSelect(nowSelect);
    }

    public void Init(EnumUISocialTab tab, System.Action<EnumUISocialTab> clickCallback)
    {
        // The icons array is indexed by EnumUISocialTab value; an out-of-range tab logs an error
        // and returns, leaving currentTab, the callback and the icons unchanged.
        int setTab = (int)tab;

        if (setTab < 0 || setTab >= icons.Length)
        {
            Debug.LogError("UISocialTabBase Init ERROR: " + tab.ToString());
            return;
        }

        currentTab = tab;

        onTabClick = clickCallback;

        for (int i = 0; i < icons.Length; ++i)
        {
            if (setTab == i)
            {
                icons[i].SetActive(true);
            }
            else
            {
                icons[i].SetActive(false);
            }
        }
    }

    public void SetSelect(bool select)
    {
        nowSelect = select;

        if (animator.isInitialized)
        {
            animator.SetBool("isSelect", select);
        }
    }

    /// <summary>
    /// Ons the tab click.
    /// </summary>
    /// <param name="obj">Object.</param>
    void OnTabClick(GameObject obj)
    {
        if (null != onTabClick)
        {
            onTabClick(currentTab);
        }
    }
}
