/*
 * Declares the login SDK kinds, plus an age-block result whose only value is NotImpl.
 */
namespace PELTARO
{
    public enum LoginSDKEnum
    {
        DouYuLoginSDKInfo,
        HuaWeiLoginSDKInfo,
        MsdkLoginSDKInfo,
        SMSLoginSDKInfo,
        WeChatLoginSDKInfo
    }

    public enum LoginAgeBlockResult
    {
        NotImpl
    }
}
