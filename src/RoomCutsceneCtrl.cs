/*
 * Plays a room cutscene chosen by enum value, turning the room cameras off while it runs and back
 * on before the caller's optional callback.
 */
using UnityEngine;
using SolvoVik.Utilities;
using CinemaDirector;
using System.Linq;

/// <summary>
/// 房間的過場動畫控制
/// </summary>
public class RoomCutsceneCtrl : CutsceneController
{
    public void PlayRoomCutscene(EnumRoomCutscene effect, System.Action callback)
    {
        TSRootBehaviour<CameraGroupController>.Instance.EnableCameras(false);
        int cutsceneId = (int)effect;
        // The enum member's integer value is passed straight through as the cutscene id.
        PlayCutscene(cutsceneId, ()=>
        {
            TSRootBehaviour<CameraGroupController>.Instance.EnableCameras(true);
            
            if (callback != null)
                callback();
        });
    }

    [ContextMenu("Collect Cutscenes")]
    void CollectCutsceneListInChildren()
    {
        cutscenes = GetComponentsInChildren<Cutscene>().ToList();
        Debug.Log("Collect cutscene end");

    }
}
