/*
 * Runs a Google Play licensing check through a Java helper class and maps its string result onto
 * AnticrackManager's crackHandler. StartCheck lazily creates the Java class, then passes the
 * publicKey of the manager's Google Play anticrack info to CheckNow; the answer comes back as a
 * string to LicensingHandler.
 */
using UnityEngine;

namespace PELTARO
{
    public class GoogleLicensingHelper : SingletonMonoBehaviourClass<GoogleLicensingHelper>
    {
        bool mInited;
        
        AndroidJavaClass mLicensingClass;

        void Init()
        {
            // The mInited guard makes repeated StartCheck calls reuse the one AndroidJavaClass.
            if (mInited) return;

            mLicensingClass = new AndroidJavaClass("com.peltaro.supplementary.GoogleLicensingHelper");

            mInited = true;
        }

        [Beebyte.Obfuscator.SkipRename]
        [PELTARONativeCallback]
        public void LicensingHandler(string result)
        {
            GooglePlayAnticrackSDKInfo sdkinfo = (GooglePlayAnticrackSDKInfo)SingletonMonoBehaviourClass<AnticrackManager>.instance.GetSDKInfo(AnticrackSDKEnum.GooglePlayAnticrackSDKInfo);
            if (SingletonMonoBehaviourClass<AnticrackManager>.instance.crackHandler==null)
            {
                return;
            }

            // allow, retry and gotostore map to Allow, Retry and GoToStore with an empty message;
            // any other result is dropped.
            if (result == "allow")
            {
                SingletonMonoBehaviourClass<AnticrackManager>.instance.crackHandler(sdkinfo, AnticrackState.Allow, string.Empty);
            }
            else if(result == "retry")
            {
                SingletonMonoBehaviourClass<AnticrackManager>.instance.crackHandler(sdkinfo, AnticrackState.Retry, string.Empty);
            }
            else if(result=="gotostore")
            {
                SingletonMonoBehaviourClass<AnticrackManager>.instance.crackHandler(sdkinfo, AnticrackState.GoToStore, string.Empty);
            }            
		}

        public void StartCheck()
        {
            Init();

            // The manager must hold a GooglePlayAnticrackSDKInfo here: a null result makes reading
            // publicKey throw.
            GooglePlayAnticrackSDKInfo sdkinfo=(GooglePlayAnticrackSDKInfo)SingletonMonoBehaviourClass<AnticrackManager>.instance.GetSDKInfo(AnticrackSDKEnum.GooglePlayAnticrackSDKInfo);

            mLicensingClass.CallStatic("CheckNow",sdkinfo.publicKey);
        }

    }
}
