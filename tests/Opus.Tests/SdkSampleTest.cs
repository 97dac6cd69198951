using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using PELTARO;
using PeltaroServices;
using UnityEngine;
using Xunit;

// The SDK sample scenes, started as `dotnet run --project src -- <Sample>` starts them, and the framework's jobs.
public class SdkSampleTest : Stage
{
    [Fact]
    public void PurchaseEndsUnpaidAndQueriesFindNothing()
    {
        Boot.BuildScene("IAPTest");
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
        var account = PeltaroServer.GuestAccountId(DeviceID.GetDeviceID());
        Assert.Contains("onLogin callback 0 " + account, output.ToString());
        Assert.Equal(account, LoginManager.instance.AccountID);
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
        ServiceHelper.Init("user", "", "", "", "", c => config = c);
        PlayerLoop.Wait(1f);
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
    public void LocaleInfoShowsTheSystemLanguageByUnitysName()
    {
        var culture = CultureInfo.CurrentUICulture;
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
    public void LocalNotificationIsScheduledThenCleared()
    {
        Boot.BuildScene("LocalNotificationTest");
        Play("wait 1", "tap send notification", "wait 1");
        Assert.Single(AndroidJavaObject.Scheduled);
        Play("tap clear notification", "wait 1");
        Assert.Empty(AndroidJavaObject.Scheduled);
    }

    [Fact]
    public void SmsCodeIsAskedOfTheLoginServerForTheTypedPhone()
    {
        Boot.BuildScene("LoginSampleSMS");
        Play("wait 1", "type Phone 13800138000", "tap GetSMSCode", "wait 1");
        Assert.Contains("SMS req token:0", output.ToString());
        Assert.Contains(PeltaroServer.Received, c => c.Path == "/account/sms/token" && c.Body.Contains("13800138000"));
    }

    // qr.png holds a QR code of "OPUS QR 17".
    static readonly string QrImage = Path.Combine(AppContext.BaseDirectory, "qr.png");

    [Fact]
    public void PickedImageShowsItsQrCode()
    {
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
        foreach (var setting in new[] { "OPUS_PICKED_IMAGE", "OPUS_CAMERA_IMAGE", "OPUS_QR_LAUNCH" })
        {
            Environment.SetEnvironmentVariable(setting, null);
        }
        base.Dispose();
    }
}
