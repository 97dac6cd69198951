/*
 * Three library checks: a tap on a UIButtonDown puts its animator in DOWN, HttpManager hands an
 * already answered request's status to its callback, and ToLocalText reads the current language's
 * row.
 */
using SolvoVik.Utilities;
using SolvoVik.Utilities.Localization;
using UnityEngine;
using Xunit;

public class LibraryTest : Stage
{
    [Fact]
    public void TapReachesTheEventTriggerListenerOfAButton()
    {
        var button = new GameObject("PressMe").AddComponent<UIButtonDown>();
        Play("tap PressMe");
        Assert.True(button.buttonAni.GetCurrentAnimatorStateInfo(0).IsName("DOWN"));
    }

    [Fact]
    public void ARequestAnsweredBeforeItsHandlerRunsStillReachesItsCallback()
    {
        var request = new WWW("http://127.0.0.1:18931/redeem/register?device=1");
        Assert.False(request.keepWaiting);
        // The request is left to finish before SendRequest is called, so the handler gets one
        // already answered.
        Play("wait 0.1");
        int status = -1;
        Singleton<HttpManager>.Instance.SendRequest(request, (code, text) => status = code);
        Play("wait 0.1");
        Assert.Equal(403, status);
    }

    [Fact]
    public void LocalizedStringComesFromTheRowOfTheLanguageAndChsIsSimplified()
    {
        Boot.BuildScene();
        var localization = LocalizationManager.Instance;
        localization.nowLanguage = EnumLanguage.EN;
        Assert.Equal("Credits", "UIAbout_Credits".ToLocalText());
        localization.nowLanguage = EnumLanguage.CHS;
        Assert.Equal("制作团队", "UIAbout_Credits".ToLocalText());
        // A key with no row gives this fixed text.
        Assert.Equal("ERROR Localization Key", "NoSuchKey".ToLocalText());
    }
}
