/*
 * Opens the about-us panel when this prop is clicked and plays a press animation when it is
 * touched; room interaction and the room HUD are switched off while the panel shows and restored
 * from its close callback.
 */
using UnityEngine;
using SolvoVik.Utilities;
using DG.Tweening;

public class RoomPropAboutUs : MonoBehaviour 
{    
    void Awake()
    {
        EventTriggerListener.Get(this.gameObject).onClick = this.OnPropClick;
        EventTriggerListener.Get(this.gameObject).onDown = this.OnPropDown;
    }

    private void OnPropDown(GameObject obj)
    {
        // Completing earlier tweens first makes the scale read next the resting one, so the tween
        // shrinks from scale times touchScaleRate back to it.
        transform.DOKill(true);
        var scale = transform.localScale;
        var scaleTarget = scale * touchScaleRate;
        transform.DOScale(scaleTarget, 0.15f).From();
    }

    private void OnPropClick(GameObject obj)
    {
        Singleton<AnalyticManager>.Instance.SendAboutUsBtn();

        TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(false);

        TSRootBehaviour<UIRootController>.Instance.ShowRoomHUD(false, false, false);

        TSRootBehaviour<UIRootController>.Instance.aboutUsCtrl.Show(true, () => {
            TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(true);
            TSRootBehaviour<UIRootController>.Instance.ShowRoomHUD(true, Singleton<SaveInfoManager>.Instance.CheckCollectionNew(), false);
        });
    }
    
    /// <summary>
    ///  點擊時的縮放比例
    /// </summary>
    public float touchScaleRate = 1.1f;
   
   
}
