/// <summary>
/// Talk social types for FB, Twitter and Weibo.
/// </summary>
public enum EnumTalkSocialType
{
    FB,
    Twitter,
    Weibo
}
