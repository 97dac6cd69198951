using UnityEngine;

/// <summary>
/// Unity shows an Animator's default pose for one frame after it is enabled; evaluating it at once skips that frame.
/// </summary>
public static class FixUnityAnimatorBug
{
    public static void SkipAnimatorFirstFrame(Animator animator)
    {
        if (animator == null || !animator.isActiveAndEnabled)
        {
            return;
        }
        animator.Update(0f);
    }
}
