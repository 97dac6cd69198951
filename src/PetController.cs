/*
 * Moves a pet back and forth along local X between -5 and 5. Each walk is a relative DOTween move
 * with a random direction, speed and duration. When a walk finishes, walkTw is set to null.
 * FixedUpdate then counts down stayDuration before starting the next walk. Crossing a border calls
 * Walk again, which turns the pet around. Clicking the pet starts a walk if it is idle, sends
 * analytics and runs a story check. Room interaction stays off until that check's callback runs.
 */
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.Rendering;
using DG.Tweening;

public class PetController : TSBaseBehaviour
{
    [Range(0.1f, 5f)]
    public float walkSpeedMin = 3f;
    [Range(0.1f, 5f)]
    public float walkSpeedMax = 3f;
    [Range(0.1f, 5f)]
    public float walkDurationMin = 3f;
    [Range(0.1f, 5f)]
    public float walkDurationMax = 3f;
    [Range(1, 20)]
    public float stayDuration = 3f;
    /// <summary>
    /// The stay countdown. Walk resets it, and FixedUpdate runs it down only while no tween exists.
    /// </summary>
    public float nowStayTime = 0f;

    public Animator animator;

    /// <summary>
    /// While this is null, the pet is idle.
    /// </summary>
    Tweener walkTw;
    bool goRight;

    private const float borderOffset = 1.5f;
    private const float borderMaxX = 5f;
    private const float borderMinX = -5f;

    public string useStoryId;

    void Awake()
    {
        // Clicks on this object go to OnPetClick. Awake also turns off every child SortingGroup.
        EventTriggerListener.Get(cacheGameObj).onClick = OnPetClick;

        var sortingGroups = cacheGameObj.GetComponentsInChildren<SortingGroup>();

        for (int i = 0; i < sortingGroups.Length; ++i)
        {
            sortingGroups[i].enabled = false;
        }
    }

    private void OnDisable()
    {
        StopWalk();
    }

    void FixedUpdate()
    {
        if (null == walkTw)
        {
            nowStayTime -= Time.fixedDeltaTime;
            if (nowStayTime <= 0)
            {
                nowStayTime = stayDuration;
                Walk();
            }
        }

        // This check runs even while idle. At x = 5.2 with goRight true, Walk is called, and in
        // both random branches the pet turns left.
        if (goRight)
        {
            if (cacheTrans.localPosition.x >= borderMaxX)
            {
                Walk();
            }
        }
        else
        {
            if (cacheTrans.localPosition.x <= borderMinX)
            {
                Walk();
            }
        }
    }

    void IdleOrSit()
    {
        if(false == cacheGameObj.activeInHierarchy)
        {
            return;
        }

        // The integer Range excludes 100, so values 0 to 50 (51 of 100) set Act to 0. The rest set
        // Act to 2.
        if(UnityEngine.Random.Range(0, 100) <= 50)
        {
            animator.SetInteger("Act", 0);
        }
        else
        {
            animator.SetInteger("Act", 2);
        }
    }

    void StopWalk()
    {
        if(null != walkTw)
        {
            walkTw.Kill();
            walkTw = null;
        }
    }

    public void Walk()
    {

        StopWalk();
        // Walk resets the stay timer, so a walk started by a click or at a border also delays the
        // next automatic walk.
        nowStayTime = stayDuration;

        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            goRight = true;

            if (cacheTrans.localPosition.x > 0)
            {
                // Near the edge, the direction flips. At x = 4, |4 − 5| = 1 ≤ 1.5, so right
                // becomes left.
                if (Mathf.Abs(cacheTrans.localPosition.x - borderMaxX) <= borderOffset)
                {
                    goRight = false;
                }
            }
        }
        else
        {
            goRight = false;

            if (cacheTrans.localPosition.x < 0)
            {
                if (Mathf.Abs(cacheTrans.localPosition.x - borderMinX) <= borderOffset)
                {
                    goRight = true;
                }
            }
        }

        // The float Range includes both ends. With the defaults of 3 and 3, moveX is 3 × 3 = 9
        // units over 3 seconds.
        var duration = UnityEngine.Random.Range(walkDurationMin, walkDurationMax);

        var speed = UnityEngine.Random.Range(walkSpeedMin, walkSpeedMax);

        var moveX = speed * duration;

        if (goRight)
        {
            // A negative X scale mirrors the pet when it walks right.
            cacheTrans.localScale = new Vector3(-1f, 1, 1);
        }
        else
        {
            moveX = -moveX;
            cacheTrans.localScale = Vector3.one;
        }

        animator.SetInteger("Act", 1);
        // With SetRelative, moveX is an offset from the current X, not a target position.
        walkTw = cacheTrans.DOLocalMoveX(moveX, duration).
            SetRelative().
            SetAutoKill().
            OnComplete(() =>
            {
                IdleOrSit();
                walkTw = null;
            });
    }

    private void OnPetClick(GameObject obj)
    {
        if (null == walkTw)
        {
            Walk();
        }

        AnalyticManager.Instance.SendRoomPropIAP(useStoryId);
        TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(false);
        TSRootBehaviour<GameController>.Instance.CheckStoryProgress(useStoryId, () =>
        {
            TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(true);
        });
    }
}
