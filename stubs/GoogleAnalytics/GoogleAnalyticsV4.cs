// Stand-in for Google Analytics for Unity's GoogleAnalyticsV4: holds its settings; each call prints one line "GA: <kind> <values>".
using System;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public enum DebugMode
    {
        ERROR,
        WARNING,
        INFO,
        VERBOSE
    }

    public string androidTrackingCode;
    public string IOSTrackingCode;
    public string otherTrackingCode;
    public string productName;
    public string bundleIdentifier;
    public string bundleVersion;
    public int dispatchPeriod = 5;
    public int sampleFrequency = 100;
    public DebugMode logLevel = DebugMode.ERROR;
    public bool anonymizeIP;
    public bool UncaughtExceptionReporting;
    public bool sendLaunchEvent;
    public bool dryRun;
    public int sessionTimeout = 1800;
    public bool enableAdId;

    public void ScriptAwake()
    {
        Log("init", "tracking=" + androidTrackingCode + " product=" + productName + " version=" + bundleVersion);
    }

    public void StartSession()
    {
        Log("session", "start");
    }

    public void StopSession()
    {
        Log("session", "stop");
    }

    public void SetUserIDOverride(string userID)
    {
        Log("user", userID);
    }

    public void ClearUserIDOverride()
    {
        Log("user", "cleared");
    }

    public void LogEvent(EventHitBuilder builder)
    {
        Log("event", builder.ToString());
    }

    public void LogTiming(TimingHitBuilder builder)
    {
        Log("timing", builder.ToString());
    }

    public void LogTransaction(TransactionHitBuilder builder)
    {
        Log("transaction", builder.ToString());
    }

    public void LogException(ExceptionHitBuilder builder)
    {
        Log("exception", builder.ToString());
    }

    /// <summary>
    /// Every call ends here and only prints, unlike the plug-in: no hit reaches Google Analytics,
    /// whatever dryRun or the tracking codes hold.
    /// </summary>
    private static void Log(string kind, string values)
    {
        Console.WriteLine("GA: " + kind + " " + values);
    }
}
