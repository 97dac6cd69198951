/*
 * An on/off filter button. A click swaps the two icons and reports the new on state to the
 * callback set by Init, while ShowToggle sets the icons without calling it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;

// filter UI
public class UIFilterController : MonoBehaviour
{
    public Button toggleBtn;// on/off
    public GameObject offIcon;
    public GameObject onIcon;
    public GameObject tutorialObj;

    private Action<bool> onToggleClick;

    private void Awake()
    {
        toggleBtn.onClick.AddListener(OnToggleClick);
        tutorialObj.SetActive(false);
    }

    public void Init(Action<bool> toggleCallback)
    {
        onToggleClick = toggleCallback;
    }

    // Toggle開關
    public void ShowToggle(bool isToggle)
    {
        // Sets the icons only; it does not call onToggleClick.
        onIcon.SetActive(isToggle);
        offIcon.SetActive(!isToggle);
    }

    // 教學顯示
    public void ShowTutorial(bool isShow)
    {
        tutorialObj.SetActive(isShow);
    }

    // Toggle點下
    public void OnToggleClick()
    {
        // Each icon is flipped on its own, so the reported value is onIcon's state after the flip.
        onIcon.SetActive(!onIcon.activeSelf);
        offIcon.SetActive(!offIcon.activeSelf);

        if (onToggleClick != null)
        {
            onToggleClick(onIcon.activeSelf);
        }
    }
}
