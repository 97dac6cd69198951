#define DEF_DISABLE_DEBUGLOG
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using SolvoVik.Utilities;

using DG.Tweening;

#if DEF_DISABLE_DEBUGLOG
using Debug = SolvoVik.Utilities.TSNoDebug;
#endif

public class UIScanBtnController : MonoBehaviour
{
    public Button scanBtn;
    public Image[] rings;

    private Animator animator;

    [HideInInspector]
    public bool canScan;
    private Action scanBtnCallback;

    void Awake()
    {
        scanBtn.onClick.AddListener(OnScanBtnClick);

        animator = GetComponent<Animator>();
    }

    public void Init(Action callback)
    {
        scanBtnCallback = callback;
        canScan = false;
    }

    public void SetScanColor(Color color)
    {
        for (int i = 0; i < rings.Length; i++)
        {
            rings[i].color = color;
        }
    }

    public void EnableScan(bool enable)
    {
        canScan = enable;
    }

    public void EffectScan(bool isEffect)
    {
        if (null != animator)
        {
            animator.SetBool("active", isEffect);
        }
    }

    public void EffectScanDown()
    {
        if (null != animator)
        {
            animator.SetTrigger("DOWN");
        }
    }

    private void OnScanBtnClick()
    {
        if (!canScan)
        {
            return;
        }

        if (null != scanBtnCallback)
        {
            scanBtnCallback();
        }
    }
}
