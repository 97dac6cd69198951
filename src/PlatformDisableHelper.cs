/*
 * Deactivates its GameObject at Start when running on the Windows or IPHONEX platform.
 */
using SolvoVik.Utilities.MultiPlatform;
using UnityEngine;

public class PlatformDisableHelper : MonoBehaviour
{
	 void Start()
	{
		switch(PlatformManager.nowPlatform)
		{
			case EnumPlatform.Windows:
			case EnumPlatform.IPHONEX:
				gameObject.SetActive(false);
				break;

		}
	}
}
