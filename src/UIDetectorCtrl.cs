/*
 * Drives the HUD marker for a detected planet. Each EnumHUDDetector value except the default shows
 * the object and sets the animator "State"; any other value hides the object.
 */
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;

// 偵測到星球的用
// UI Detector
public class UIDetectorCtrl : TSBaseBehaviour
{
    public RectTransform targetRectTransform;// 星球座標位置

    private Animator animator;

    private void Awake()
    {
        animator = GetComponent<Animator>();
        Image[] images = GetComponentsInChildren<Image>();
        // Starting at index 1 and stepping by 2 tints every second Image in hierarchy order (1, 3,
        // 5, …) with the alert colour.
        for (int i = 1; i < images.Length; i += 2)
        {
            images[i].color = TSRootBehaviour<GameDataController>.Instance.alertColor;

        }
    }

    public void ShowDetector(EnumHUDDetector type)
    {
        switch (type)
        {
            case EnumHUDDetector.TUTORIALENTRY:
                cacheGameObj.SetActive(true);
                // The tutorial entry adds an extra trigger but then uses the same state 1 as
                // NORMAL.
                animator.SetTrigger("TUTORIALENTRY");
                animator.SetInteger("State", 1);
                break;
            case EnumHUDDetector.NORMAL:
                cacheGameObj.SetActive(true);
                animator.SetInteger("State", 1);
                break;
            case EnumHUDDetector.CLOSE:
                cacheGameObj.SetActive(true);
                animator.SetInteger("State", 2);
                break;
            case EnumHUDDetector.IDLE:
                cacheGameObj.SetActive(true);
                animator.SetInteger("State", 0);
                break;
            default:
                cacheGameObj.SetActive(false);
                break;
        }
    }
}
