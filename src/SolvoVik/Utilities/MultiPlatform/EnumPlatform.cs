/*
 * Platform kinds, numbered from zero in the order they are declared.
 */
namespace SolvoVik.Utilities.MultiPlatform
{
    public enum EnumPlatform
    {
        PC,
        Windows,
        MOBILE,
        ANDROID,
        IPHONE,
        IPHONEX
    }
}
