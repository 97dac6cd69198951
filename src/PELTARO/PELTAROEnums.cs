namespace PELTARO
{
    public enum ResultEnum
    {
        Ok,
        Failed
    }

    /// <summary>
    /// Platforms as bit flags: an SDK info's AvailablePlatform is the or of those it runs on.
    /// </summary>
    public enum PlatformEnum
    {
        iOS = 1,
        Android = 2,
        Unity = 4
    }

    public enum RegionEnum
    {
        Global,
        China
    }

    public static class SDKTypeEnum
    {
        public const int Release = 1;
    }

    public enum CommonConfigType
    {
        EditorConfig,
        RuntimeConfig
    }

    public enum ConfigureEnum
    {
        GameConfig,
        FrameworkConfig,
        AdMediationConfig
    }

    /// <summary>
    /// Distribution channel of the build, read from CommonConfig ("AutoBuild", "GameChannel").
    /// </summary>
    public enum GameChannel
    {
        iOS,
        Oppo,
        UC,
        WDJ
    }
}
