using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Attributes;

/// <summary>
/// UI 導航移動控制器
/// </summary>
public class UINavMoveController : TSBaseBehaviour
{
    public RectTransform rectTrans;
    public Transform anchorTrans;
    [ReadOnly]
    public float sfxVolumeMax;
    public Text degreeText;
    public LayoutElement lineLayout;
    public Animator lineAnimator1;
    public Animator lineAnimator2;
    public GameObject compassRoot;
    public Transform compass;
    /// <summary>
    /// 描述欲傳到直線方向的距離
    /// </summary>
    public float directDisRate = 40f;
    /// <summary>
    /// 直線方向的最大距離
    /// </summary>
    [Range(40f, 400f)]
    public float directDisMax = 400;
    /// <summary>
    /// 速率
    /// </summary>
    public float speedRate = 1f;
    /// <summary>
    /// 最大速率
    /// </summary>
    public float speedMax = 5f;
    /// <summary>
    /// 是否移動過
    /// </summary>
    private bool isMove;
    /// <summary>
    /// 透過指派移動、而非觸碰移動（鍵盤/手柄）
    /// </summary>
    private bool _isMovedByKeyboard;

    /// <summary>
    /// 導航移動音效型態
    /// </summary>
    private AudioSpaceHUD.AudioCallType movementAudio;

    /// <summary>
    /// Derives sfxVolumeMax once, so later changes to directDisMax won't update it; with the
    /// default 400 it becomes 200, and the volume formula disVal * 0.5 / sfxVolumeMax then reduces
    /// to disVal / directDisMax, which stays within 0 to 1 because disVal is clamped.
    /// </summary>
    private void Awake()
    {
        sfxVolumeMax = directDisMax / 2f;
    }

    /// <summary>
    /// 重製導航移動狀態，確認當下移動的音效表現
    /// </summary>
    public void ResetNavmove()
    {
        // Call before a move starts: both Moved branches play movementAudio, which otherwise keeps
        // its last value, or the enum default if never set.
        if (Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.ENABLE_BLACKOUT))
        {
            movementAudio = AudioSpaceHUD.AudioCallType.NavMovement_MoveBlockout;
        }
        else
        {
            movementAudio = AudioSpaceHUD.AudioCallType.NavMovement_Move;
        }
    }

    /// <summary>
    /// Drives the drag indicator through one touch gesture. Began anchors it, the first Moved shows
    /// it and starts the loop sound, and Ended hides it and stops the sound; isMove tracks whether
    /// a drag is showing.
    /// </summary>
    private void UserTouchMove(TouchPhase touchPhase, Vector3 now, bool isTutorial = false)
    {
        switch (touchPhase)
        {
            case TouchPhase.Began:
                TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.NavMovement_Click);
                // The touch point becomes the drag origin with z forced to 0, and the line and
                // animator speeds are reset so a new gesture starts from rest.
                Vector3 newNow = new Vector3(now.x, now.y, 0f);
                rectTrans.position = newNow;
                lineLayout.preferredHeight = 0f;
                lineAnimator1.speed = 1f;
                lineAnimator2.speed = 1f;
                isMove = false;
                break;

            case TouchPhase.Moved:
                // Activation and the loop sound happen only on the first Moved of a gesture, so
                // later Moved calls just update size, speed and angle.
                if (isMove == false)
                {
                    cacheGameObj.SetActive(true);
                    if (isTutorial == false)
                    {
                        compassRoot.SetActive(true);
                    }
                    TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceLoop(movementAudio);
                    isMove = true;
                }
                Vector3 nvecotr = new Vector3(now.x, now.y, 0) - cacheTrans.position;
                // dis is the squared distance, so length grows quadratically: an offset of 2 gives
                // dis 4 and disVal 4 * 40 = 160, while an offset of 3.2 gives 409.6, clamped to
                // 400.
                float dis = nvecotr.sqrMagnitude;
                float disVal = dis * directDisRate;
                if (disVal > directDisMax)
                {
                    disVal = directDisMax;
                }
                lineLayout.preferredHeight = Mathf.Lerp(lineLayout.preferredHeight, disVal, 0.2f);
                //--音量控制
                TSRootBehaviour<AudioController>.Instance.SetSfxLoopAudioVolume(disVal * 0.5f / sfxVolumeMax);


                // Also uses the squared distance: dis 4 with speedRate 1 gives animator speed 4,
                // and anything above speedMax 5 is capped.
                float speedVal = dis * speedRate;
                if (speedVal > speedMax)
                {
                    speedVal = speedMax;
                }
                lineAnimator1.speed = speedVal;
                lineAnimator2.speed = speedVal;

                anchorTrans.LookAt(now, Vector3.forward);
                // Negating z reverses the rotation sense from LookAt, and the compass copies the
                // resulting angle.
                anchorTrans.eulerAngles = new Vector3(0, 0, -anchorTrans.eulerAngles.z);
                compass.transform.eulerAngles = new Vector3(0, 0, anchorTrans.eulerAngles.z);

                degreeText.text = string.Format("{0}°", (int)GetVectorAngle(Vector3.up, nvecotr));

                break;

            // The compass is shared with keyboard movement, so it is hidden only if a keyboard
            // move is not also active.
            case TouchPhase.Ended:
                if (isMove == true)
                {
                    isMove = false;
                    TSRootBehaviour<AudioController>.Instance.StopSfxLoopAudio();
                }
                cacheGameObj.SetActive(false);
                if (_isMovedByKeyboard == false)
                {
                    compassRoot.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Keyboard movement only drives the compass, the degree text and the loop sound volume; it
    /// never shows the drag indicator or changes the line.
    /// </summary>
    private void UserKeyboardMove(TouchPhase touchPhase, Vector3 now, bool isTutorial = false)
    {
        switch (touchPhase)
        {
            case TouchPhase.Began:
                _isMovedByKeyboard = false;
                break;

            case TouchPhase.Moved:
                if (_isMovedByKeyboard == false)
                {
                    if (isTutorial == false)
                    {
                        compassRoot.SetActive(true);
                    }
                    TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceLoop(movementAudio);
                    _isMovedByKeyboard = true;
                }
                Vector3 nvector = new Vector3(now.x, now.y, 0) - cacheTrans.position;
                float dis = nvector.sqrMagnitude;
                float disVal = dis * directDisRate;
                if (disVal > directDisMax)
                {
                    disVal = directDisMax;
                }
                //--音量控制
                TSRootBehaviour<AudioController>.Instance.SetSfxLoopAudioVolume(disVal * 0.5f / sfxVolumeMax);

                compass.transform.LookAt(now, Vector3.forward);

                // The angle here is taken from now itself, not from the offset nvector used for
                // the volume.
                degreeText.text = string.Format("{0}°", (int)GetVectorAngle(Vector3.up, now));
                break;

            case TouchPhase.Ended:
                if (_isMovedByKeyboard == true)
                {
                    TSRootBehaviour<AudioController>.Instance.StopSfxLoopAudio();
                    _isMovedByKeyboard = false;
                }
                // Mirrors the touch Ended branch: the compass stays visible while a touch drag is
                // still in progress.
                if (isMove == false)
                {
                    compassRoot.SetActive(false);
                }
                break;
        }
    }

    public void OnTutorialTouchMove(TouchPhase touchPhase, Vector3 now)
    {
        // Passing true keeps the compass hidden when the movement starts.
        UserTouchMove(touchPhase, now, true);
    }

    public void OnTutorialKeyboardMove(TouchPhase touchPhase, Vector3 now)
    {
        UserKeyboardMove(touchPhase, now, true);
    }

    public void OnUserTouchMove(TouchPhase touchPhase, Vector3 now)
    {
        UserTouchMove(touchPhase, now);
    }

    public void OnUserKeyboardMove(TouchPhase touchPhase, Vector3 now)
    {
        UserKeyboardMove(touchPhase, now);
    }

    /// <summary>
    /// Returns the clockwise angle from from to to, from 0 up to 360. With from = up, to = (1,0,0)
    /// gives cross.z = -1 and 90, while to = (-1,0,0) gives cross.z = 1 and 360 - 90 = 270. Callers
    /// truncate it to an int.
    /// </summary>
    private float GetVectorAngle(Vector3 from, Vector3 to)
    {
        float angle;
        Vector3 cross = Vector3.Cross(from, to);
        if (cross.z > 0)
        {
            angle = 360 - Vector3.Angle(from, to);
        }
        else
        {
            angle = Vector3.Angle(from, to);
        }
        return angle;
    }
}
