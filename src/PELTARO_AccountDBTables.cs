using System;
using System.Collections.Generic;

/// <summary>
/// Auth provider data.
/// </summary>
[Serializable]
public class AuthProviderData //用于保存 登录第三方后 gamesvr 返回的auth数据
{
    public AuthProviderData()
    { }

    public string Id { get; set; } //登录第三方后唯一的Id

    public string Token { get; set; } //第三方的 token

    public DateTime ExpireAt { get; set; } //第三方 token 的过期时间

    public Dictionary<string, string> Extra { get; set; } // Extra data
}



/// <summary>
/// Auth privider data.
/// </summary>
[Serializable]
public class AuthPrividerData : AuthProviderData
{
    public AuthPrividerData()
    { }
}



/// <summary>
/// Account db table.
/// </summary>
[Serializable]
public class _accountDBTable_
{
    public _accountDBTable_()
    {
        AccountId = string.Empty;
        Name = string.Empty;
        Email = string.Empty;
        Password = string.Empty;
        CreateTime = DateTime.UtcNow;
        LastLogin = DateTime.UtcNow;
        AuthData = new Dictionary<AuthProviderTypes, AuthProviderData>();
        ProviderData = new Dictionary<string, AuthProviderData>();
    }

    public string AccountId { get; set; }  //为玩家ID

    public string Name { get; set; } //为登录名

    public string Password { get; set; }

    public string Email { get; set; }
    public DateTime CreateTime { get; set; }

    public DateTime LastLogin { get; set; }
    public string TimeZone { get; set; }

    public Dictionary<AuthProviderTypes, AuthProviderData> AuthData { get; set; }

    public Dictionary<string, AuthProviderData> ProviderData { get; set; }
}
