/*
 * Lists the hot-update SDK infos by name, with the dummy first.
 */
namespace PELTARO
{
    public enum HotUpdateSDKEnum
    {
        DummyHotUpdateSDKInfo,
        LeBianHotUpdateSDKInfo
    }
}
