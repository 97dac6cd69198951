/*
 * Sets a UIImageBlink's alpha and interval, then checks the image's alpha: 0 one frame after
 * activation, then toggling between 0.5 and 0 every second.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTest : Stage
{
    [Fact]
    public void ImageBlinkAlternatesItsAlphaEveryInterval()
    {
        var go = new GameObject("Blink");
        // Inactive, so both settings are in place before the component's activation callbacks run.
        go.SetActive(false);
        var image = go.AddComponent<Image>();
        var blink = go.AddComponent<UIImageBlink>();
        blink.blinkAlpha = 0.5f;
        blink.blinkInterval = 1f;
        go.SetActive(true);

        PlayerLoop.Frame();
        Assert.Equal(0f, image.color.a);
        PlayerLoop.Wait(1f);
        Assert.Equal(0.5f, image.color.a);
        PlayerLoop.Wait(1f);
        Assert.Equal(0f, image.color.a);
    }
}
