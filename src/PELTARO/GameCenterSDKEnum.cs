/*
 * Lists the game-center SDK infos by name, in alphabetical order.
 */
namespace PELTARO
{
    public enum GameCenterSDKEnum
    {
        AppleStoreGameCenterSDKInfo,
        DummyGameCenterSDKInfo,
        GooglePlayGameCenterSDKInfo
    }
}
