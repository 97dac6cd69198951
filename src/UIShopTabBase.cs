/*
 * Represents one shop tab. Init shows the icon for its EnumShopTab and stores a click callback
 * that receives this tab. SetSelect marks the tab selected when the given tab matches, and that
 * flag reaches the Animator's isSelect parameter in FixedUpdate rather than at once.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using SolvoVik.Utilities;

public class UIShopTabBase : MonoBehaviour
{
    /** param **/
    [HideInInspector]
    public EnumShopTab theTab = EnumShopTab.Game;

    /** ui **/
    public GameObject iconGame;
     public GameObject iconFashion;

    public GameObject iconMisc;

    public Image strip = null;

    /** animation **/
    private Animator animator = null;
    private bool isSelect = false;

    System.Action<UIShopTabBase> onBaseClick = null;

    void Awake()
    {
        EventTriggerListener.Get(gameObject).onClick = OnClick;
        animator = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        // Pushing the flag every fixed step once the Animator is initialized lets SetSelect be
        // called before the Animator is ready without losing the state.
        if (null != animator && animator.isInitialized)
        {
            animator.SetBool("isSelect", isSelect);
        }
    }

    public void Init(EnumShopTab setTab, Action<UIShopTabBase> callback)
    {
        theTab = setTab;

        iconGame.SetActive(false);
        iconFashion.SetActive(false);
        iconMisc.SetActive(false);
        // Tab values other than Game, Fashion and Misc leave all three icons hidden.
        switch (theTab)
        {
            case EnumShopTab.Game:
                iconGame.SetActive(true);
                break;
            case EnumShopTab.Fashion:
                iconFashion.SetActive(true);
                break;
            case EnumShopTab.Misc:
                iconMisc.SetActive(true);
                break;
        }

        onBaseClick = callback;
    }

    /// <summary>
    /// Sets the select.
    /// </summary>
    /// <param name="nowTab">Now tab.</param>
    public void SetSelect(EnumShopTab nowTab)
    {
        if (nowTab == theTab)
        {
            isSelect = true;
        }
        else
        {
            isSelect = false;
        }
    }

    /// <summary>
    /// Ons the click.
    /// <param name="obj">the object.</param>
    /// </summary>
    void OnClick(GameObject obj)
    {
        if (null != onBaseClick)
        {
            onBaseClick(this);
        }
    }
}
