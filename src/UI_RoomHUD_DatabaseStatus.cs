/*
 * Shows whether database data is waiting for an update: DataNew swaps the button's background and
 * icon between the idle and new colour pairs and sets the Animator's NEW bool to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_RoomHUD_DatabaseStatus : MonoBehaviour
{
    public Image buttonBG;
    public Image buttonIcon;

    public Color BGIdle;
    public Color iconIdle;

    public Color BGNew;
    public Color iconNew;

    public Animator buttonAni;

    /// <summary>
    /// 업데이트 대기중
    /// </summary>
    public void DataNew(bool isNew)
    {
        if (isNew)
        {
            buttonBG.color = BGNew;
            buttonIcon.color = iconNew;

            buttonAni.SetBool("NEW", true);
        }
        else
        {
            buttonBG.color = BGIdle;
            buttonIcon.color = iconIdle;

            buttonAni.SetBool("NEW", false);
        }

    }
}
