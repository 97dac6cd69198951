/*
 * Checks that the health warning stays fully opaque, fades partway by 1.6 seconds, and by 1.9
 * seconds is transparent, has run its callback and is destroyed.
 */
using UnityEngine;
using Xunit;

public class TweenTest : Stage
{
    [Fact]
    public void HealthWarningStaysThenFadesThenCallsBackAndGoesAway()
    {
        var warning = new GameObject("HealthWarning").AddComponent<UIHealthWarningController>();
        var called = false;
        warning.Show(() => called = true);

        PlayerLoop.Wait(1.4f);
        Assert.Equal(1f, warning.canvasGroup.alpha);
        PlayerLoop.Wait(0.2f);
        Assert.InRange(warning.canvasGroup.alpha, 0.01f, 0.99f);
        Assert.False(called);
        PlayerLoop.Wait(0.3f);
        Assert.Equal(0f, warning.canvasGroup.alpha);
        Assert.True(called);
        // Unity's overloaded == reports a destroyed object as null, even though the reference is
        // still set.
        Assert.True(warning == null);
    }
}
