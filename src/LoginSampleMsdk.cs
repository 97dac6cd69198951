/*
 * Demonstrates MSDK login through the LoginManager singleton. Start initializes the manager, sets
 * the device ID and wires the callbacks before any button is used. OnGUI then offers QQ and WeChat
 * login, sign-in and logout. The login callback stores its data in mToken, and the sign-in button
 * passes that on, so signing in before any login sends null.
 */
using UnityEngine;
using System.Collections;
using PELTARO;
using Newtonsoft.Json;

public class LoginSampleMsdk : MonoBehaviour {

    public bool mInGame = false;
    public Hashtable mToken = null;

    // Use this for initialization
    void Start () {
        Debug.Log("Init LoginManager");
        LoginManager.instance.InitWithSDK();
        LoginManager.instance.SetDeviceID(DeviceID.GetDeviceID());
        LoginManager.instance.OnSignin += Instance_OnSignin;
        LoginManager.instance.OnLogin += Instance_OnLogin;
        // These SDK hooks are assigned rather than added with +=, so each one replaces any handler
        // set earlier on the singleton; only OnSignin and OnLogin are combined.
        LoginManager.instance.OnSDKReloadGame = () => { this.mInGame = false; };//重载场景重连游戏服务器
        // Reads mInGame, which the reload hook above clears; this class never sets it to true.
        LoginManager.instance.OnSDKCheckInGame = () => { return this.mInGame;}; //QQ分享检查是否在游戏中
        LoginManager.instance.OnSDKmessage = Instance_OnSDKmessage;
        LoginManager.instance.OnSDKAutoLogin = Instance_OnSDKAutoLogin;
        LoginManager.instance.OnSDKAccountChange = Instance_OnSDKAccountChange;
        LoginManager.instance.OnSDKLogout = Instance_OnSDKLogout;
    }

    void Instance_OnSDKLogout(LoginSDKInfo sdkinfo, int retcode, Hashtable data)
    {
        Debug.Log("SDK logout");
    }

    void Instance_OnSDKAccountChange(LoginSDKInfo sdkinfo, int retcode, Hashtable data)
    {
        Debug.Log("SDK account change");
    }

    void Instance_OnSDKAutoLogin(LoginSDKInfo sdkinfo, int retcode, Hashtable data)
    {
        Debug.Log("SDK autologin");
    }

    //SDK自定义数据处理器
    void Instance_OnSDKmessage(LoginSDKEnum sdk, string method, Hashtable data, System.Action<Hashtable> func)
    {
        Debug.Log("SDK msg "+method);
    }

    void Instance_OnLogin(int code, string info, Hashtable data = null)
    {
        Debug.Log("onLogin callback " + code + " " + info + " " + JsonConvert.SerializeObject(data));
        // data defaults to null, and in that case mToken becomes null and the next SignIn receives
        // null.
        mToken = data;
    }

    void Instance_OnSignin(int code, string info, Hashtable data = null)
    {
    }

    void OnGUI()
    {
        DrawButton("拉起MSDK QQ登录", () =>
        {
            Hashtable data = new Hashtable();
            // Both login buttons use the same MsdkLoginSDKInfo channel and differ only in this
            // msdk_platform value.
            data.Add("msdk_platform", "qq");

            LoginManager.instance.Login(LoginSDKEnum.MsdkLoginSDKInfo, data);
        });

        DrawButton("拉起MSDK WeChat登录", () =>
        {
            Hashtable data = new Hashtable();
            data.Add("msdk_platform", "wechat");
            LoginManager.instance.Login(LoginSDKEnum.MsdkLoginSDKInfo, data);
        });

        DrawButton("注册 MSDK", () =>
        {
            // mToken is whatever the last OnLogin delivered, so this depends on a login having
            // completed first.
            LoginManager.instance.SignIn(LoginSDKEnum.MsdkLoginSDKInfo, mToken);
        });

        DrawButton("退出登录", () =>
        {
            LoginManager.instance.Logout();
        });
    }

    void DrawButton(string tag, System.Action func)
    {
        if (GUILayout.Button(tag, GUILayout.Width(300), GUILayout.Height(50)))
        {
            func();
        }
    }

}
