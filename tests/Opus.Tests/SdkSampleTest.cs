/*
 * Builds each sample scene with Boot.BuildScene, or calls a manager directly (LoginManager,
 * ClientProtocol, ServiceHelper, Messenger), and scripts input through Play commands such as wait,
 * tap and type. Each test then checks one or more of three records: text written to output, the
 * scene as PlayerLoop.Show renders it, and the requests listed in PeltaroServer.Received. The QR
 * tests pass their image or launch string to the scene through process environment variables.
 * Dispose clears those variables after every test, so a setting from one test cannot reach the
 * next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using PELTARO;
using PeltaroServices;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

// The SDK sample scenes, started as `dotnet run --project src -- <Sample>` starts them, and the framework's jobs.
public class SdkSampleTest : Stage
{
    [Fact]
    public void PurchaseEndsUnpaidAndQueriesFindNothing()
    {
        Boot.BuildScene("IAPTest");
        // The query of all purchases runs after the failed buy. It must not log a processed
        // transaction, yet a request to an /iap/ path must still have been made.
        Play("wait 1", "tap BuyButtonClicked", "wait 1", "tap GetAllPurchase", "wait 1");
        Assert.Contains("IAP test failed:Failed", output.ToString());
        Assert.DoesNotContain("Processed IAP TransactionID", output.ToString());
        Assert.Contains(PeltaroServer.Received, c => c.Path.StartsWith("/iap/"));
    }

    [Fact]
    public void LoginSignsInAGuestWithAnAccountIdFromTheDevice()
    {
        Boot.BuildScene("LoginSampleMsdk");
        Play("wait 1", "tap 拉起MSDK QQ登录", "wait 1");
        // The expected id comes from the server, given the same device id the SDK reads. So it
        // must match both the login callback's log line with code 0 and LoginManager's stored
        // AccountID.
        var account = PeltaroServer.GuestAccountId(DeviceID.GetDeviceID());
        Assert.Contains("onLogin callback 0 " + account, output.ToString());
        Assert.Equal(account, LoginManager.instance.AccountID);
    }

    // An SMS login screen where the player types the code he got and confirms it.
    class CodeTypedUI : ILoginCustomUI
    {
        public event Action<Action<List<string>>> GetCountryCode;
        public event Action<string, string, Action<int>> RequestToken;
        public event Action Close;
        public event Action<string, string, string> Verify;
        /// <summary>
        /// Opening the screen fires Verify at once with a country code, phone and code, so no input
        /// is needed. The other events are never raised by this class.
        /// </summary>
        public void Open() => Verify?.Invoke("86", "13800138000", "123456");
    }

    [Fact]
    public void SignInsReportTheServersAnswer()
    {
        Boot.BuildScene("LoginSampleSMS");
        Play("wait 1");
        // -1 marks a callback that never ran, so it cannot be mistaken for any answer code.
        int login = -1, transcode = -1;
        LoginManager.instance.OnLogin += (code, info, data) => login = code;
        // Set before Login so the SMS login uses CodeTypedUI. Its Open sends the code 123456,
        // which the signin request body is checked for below.
        LoginManager.instance.SDKsetOption(LoginSDKEnum.SMSLoginSDKInfo, new Hashtable { { "CUSTOM_UI", new CodeTypedUI() } });
        LoginManager.instance.Login(LoginSDKEnum.SMSLoginSDKInfo, null);
        ClientProtocol.Instance.API_SigninTranscode(DeviceID.GetDeviceID(), "transfer-1", (code, dic) => transcode = code);
        // Both requests are answered during this wait. The callback codes are read only after it.
        Play("wait 1");
        // the stand-in signs in guests only
        Assert.Equal(8500, login);
        Assert.Equal(8500, transcode);
        Assert.Contains(PeltaroServer.Received, c => c.Path == "/account/signin" && c.Body.Contains("123456"));
    }

    [Fact]
    public void AnticrackCheckRefuses()
    {
        Boot.BuildScene("AnticrackTest");
        Play("wait 1", "tap StartCheck", "wait 1");
        Assert.Contains("GoToStore", output.ToString());
    }

    [Fact]
    public void RemoteConfigIsReadFromThePortal()
    {
        JObject config = null;
        // The callback stores the config the portal returned. The one-second wait lets the request
        // finish before the key is read.
        ServiceHelper.Init("user", "", "", "", "", c => config = c);
        PlayerLoop.Wait(1f);
        // The key must exist and hold an empty array. A missing key would make the indexer return
        // null and fail the assertion.
        Assert.Empty(config["AdManager_BannedSDKs"]);
        Assert.Contains(PeltaroServer.Received, c => c.Path.Contains("generalconfig"));
    }

    [Fact]
    public void AnalyticsEventIsSentWithItsValue()
    {
        AnalyticsManager.instance.Init();
        AnalyticsManager.instance.LogEventWithData("Shop", "Buy", "IAP_FullGame", 3);
        Assert.Contains("GA: event category=Shop action=Buy label=IAP_FullGame value=3", output.ToString());
    }

    [Fact]
    public void CachedConfigOutlivesARefreshThatFails()
    {
        // This first Init runs while the portal is reachable, so a config is fetched before the
        // portal is cut off.
        ServiceHelper.Init("user", "", "", "", "");
        PlayerLoop.Wait(1f);
        ConfigureService.Init("http://127.0.0.1:1/api/"); // the portal is out of reach from the next launch on
        JObject config = null;
        // Two launches with the portal unreachable, each with a new loader. The config must still
        // be non-null after the second launch.
        for (int launch = 0; launch < 2; launch++)
        {
            new FrameworkConfigLoader("PELTARO.FrameworkConfig", ConfigureEnum.FrameworkConfig).Init(c => config = c);
            PlayerLoop.Wait(1f);
        }
        Assert.NotNull(config);
    }

    [Fact]
    public void SignalReachesEveryListenerWhenOneLeavesOnHearingIt()
    {
        bool heard = false;
        // Declared null first so the lambda can name itself when it unregisters.
        Action<string, string> once = null;
        // This listener leaves the list while SendSignal is dispatching to it. The listener
        // registered after it must still be called.
        once = (sender, message) => Messenger.UnregisterListener("PELTARO_FrameworkConfig", once);
        Messenger.RegisterListener("PELTARO_FrameworkConfig", once);
        Messenger.RegisterListener("PELTARO_FrameworkConfig", (sender, message) => heard = true);
        Messenger.SendSignal("PELTARO_FrameworkConfig", "PELTARO_Support", "{}");
        Assert.True(heard);
    }

    [Fact]
    public void LocaleInfoShowsTheSystemLanguageByUnitysName()
    {
        var culture = CultureInfo.CurrentUICulture;
        // The culture is restored in finally, so later tests keep the original UI culture even if
        // an assertion throws.
        CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
        try
        {
            Boot.BuildScene("LocaleInfoTest");
            Play("wait 1");
            Assert.Contains("sysLanguage:French", PlayerLoop.Show());
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void AchievementsLoadAfterTheGameCenterSignIn()
    {
        Boot.BuildScene("PELTAROGameCenterManagerSample");
        Play("wait 1", "tap Init Dummy GameCenter", "tap Active", "wait 1");
        IAchievement[] achievements = null;
        // No wait follows this call, so achievements is set only if the callback runs before the
        // call returns.
        SingletonMonoBehaviourClass<GameCenterManager>.instance.GetAchievements(a => achievements = a);
        Assert.NotNull(achievements);
    }

    [Fact]
    public void LocalNotificationIsScheduledThenCleared()
    {
        Boot.BuildScene("LocalNotificationTest");
        Play("wait 1", "tap send notification", "wait 1");
        // AndroidJavaObject.Scheduled lists what was scheduled: exactly one entry after send, and
        // none after clear.
        Assert.Single(AndroidJavaObject.Scheduled);
        Play("tap clear notification", "wait 1");
        Assert.Empty(AndroidJavaObject.Scheduled);
    }

    [Fact]
    public void SmsCodeIsAskedOfTheLoginServerForTheTypedPhone()
    {
        Boot.BuildScene("LoginSampleSMS");
        // "type Phone" fills the field named Phone before GetSMSCode reads it. The number must
        // then appear in the token request's body.
        Play("wait 1", "type Phone 13800138000", "tap GetSMSCode", "wait 1");
        Assert.Contains("SMS req token:0", output.ToString());
        Assert.Contains(PeltaroServer.Received, c => c.Path == "/account/sms/token" && c.Body.Contains("13800138000"));
    }

    // qr.png holds a QR code of "OPUS QR 17".
    static readonly string QrImage = Path.Combine(AppContext.BaseDirectory, "qr.png");

    [Fact]
    public void PickedImageShowsItsQrCode()
    {
        // Set before the scene is built, so the picture library returns this file.
        Environment.SetEnvironmentVariable("OPUS_PICKED_IMAGE", QrImage);
        Boot.BuildScene("SupplementarySample");
        Play("wait 1", "tap OpenPicLibrary");
        Assert.Contains("qrscantext: OPUS QR 17", PlayerLoop.Show());
    }

    [Fact]
    public void CameraScanShowsTheQrCodeItSees()
    {
        Environment.SetEnvironmentVariable("OPUS_CAMERA_IMAGE", QrImage);
        Boot.BuildScene("SupplementarySample");
        Play("wait 1", "tap StartQRScan", "wait 1");
        Assert.Contains("qrscantext: OPUS QR 17", PlayerLoop.Show());
    }

    [Fact]
    public void QrLaunchShowsTheLaunchString()
    {
        Environment.SetEnvironmentVariable("OPUS_QR_LAUNCH", "opus://qrlaunch/room-7");
        Boot.BuildScene("qrlaunchTest");
        Play("wait 1");
        Assert.Contains("opus://qrlaunch/room-7", PlayerLoop.Show());
    }

    public override void Dispose()
    {
        // All three variables are cleared whichever test set them, so no image or launch string
        // carries into another test.
        foreach (var setting in new[] { "OPUS_PICKED_IMAGE", "OPUS_CAMERA_IMAGE", "OPUS_QR_LAUNCH" })
        {
            Environment.SetEnvironmentVariable(setting, null);
        }
        // Runs after the variables are cleared, so the base class's teardown always follows this
        // cleanup.
        base.Dispose();
    }
}
