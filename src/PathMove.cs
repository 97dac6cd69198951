/*
 * Moves the object in an endless loop along a PathManager's points with DOTween, and after each
 * lap hides its sprite for pathCooldown seconds. The tween keeps running while the sprite is
 * hidden, so the object reappears further along the path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SolvoVik.Utilities;
using DG.Tweening;
using SWS;

public class PathMove : MonoBehaviour
{
    public PathManager pathManager;
    public float duration;
    public Ease easeType = Ease.Linear;

    [HideInInspector]
    public Tweener tweener;
    public PathType pathType;


    public float pathCooldown;
    private SpriteRenderer render;

    private void Awake()
    {
        render = GetComponent<SpriteRenderer>();
    }

    public void PlayPath()
    {
        tweener = transform.DOLocalPath(pathManager.GetPathPoints(), duration, pathType).
            SetEase(easeType).
            SetLoops(-1).
            OnStepComplete(() =>
            {
                // StartCoroutine cannot run on an inactive object, so laps completed while
                // inactive skip the hide.
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine(PathPauseAndGo(pathCooldown));
                }
            });
    }

    IEnumerator PathPauseAndGo(float cdTime)
    {
        render.enabled = false;
        yield return new WaitForSeconds(cdTime);
        render.enabled = true;
    }
}
