/*
 * Reports the platform through IPlatformFetch, and because IsIphoneX returns false, GetPlatform
 * always yields MOBILE.
 */
using UnityEngine;
using SolvoVik.Utilities;
using SolvoVik.Utilities.MultiPlatform;

public class OPUSPlatformFetcher : Singleton<OPUSPlatformFetcher>, IPlatformFetch
{
    public EnumPlatform GetPlatform()
    {
        if (IsIphoneX())
        {
            return EnumPlatform.IPHONEX;
        }
        return EnumPlatform.MOBILE;
    }

    public bool IsIphoneX()
    {
        return false;
    }
}
