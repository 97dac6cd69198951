namespace SolvoVik.Utilities.MultiPlatform
{
    /// <summary>
    /// The platform of this build.
    /// </summary>
    public static class PlatformManager
    {
#if UNITY_ANDROID
        public static EnumPlatform nowPlatform = EnumPlatform.ANDROID;
#elif UNITY_IOS
        public static EnumPlatform nowPlatform = EnumPlatform.IPHONE;
#else
        public static EnumPlatform nowPlatform = EnumPlatform.PC;
#endif
    }
}
