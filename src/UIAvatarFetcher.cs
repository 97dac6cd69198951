/*
 * On Start, replaces this object's Image sprite with the system avatar image.
 */
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class UIAvatarFetcher : MonoBehaviour
{
	private void Start()
	{
		GetComponent<Image>().sprite = Singleton<ResourceManager>.Instance.GetAvatarImg(ConstValue.SYSTEM_AVATAR_IMG);
	}
}
