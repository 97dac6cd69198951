using SolvoVik.Utilities;
using SolvoVik.Utilities.Localization;
using SolvoVik.Utilities.ObjectPools;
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
        Play("tap Nothing");
        Assert.Contains("no object named Nothing", output.ToString());
    }

    [Fact]
    public void PoolHandsOutAReturnedCopyAgain()
    {
        var pool = new GameObject("Pool").AddComponent<ObjectPool>();
        var first = pool.GetPoolObject<Transform>().gameObject;
        var second = pool.GetPoolObject<Transform>().gameObject;
        Assert.NotSame(first, second);
        pool.ReturnPoolObject(first);
        Assert.False(first.activeSelf);
        Assert.Same(first, pool.GetPoolObject<Transform>().gameObject);
        Assert.Equal(2, pool.objPool.Count);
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
        Assert.Equal("ERROR Localization Key", "NoSuchKey".ToLocalText());
    }
}
