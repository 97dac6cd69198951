/*
 * Passes clicks on a purchasable room object, with the object itself as the argument, to the
 * callback given to Init.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class RoomAvatarIAPBase : MonoBehaviour 
{
	public EnumProduct product;
	public string storyId;
	public EnumAvatarAnchor equipAnchor;

	private System.Action<RoomAvatarIAPBase> onClick;

	void Awake()
	{
		SolvoVik.Utilities.EventTriggerListener.Get(gameObject).onClick = OnObjClick;
		// Sorting groups on active children are turned off once, on wake.
		SortingGroup[] sortingGroups = GetComponentsInChildren<SortingGroup>();
		for (int ix = 0; ix < sortingGroups.Length; ++ix)
		{
			sortingGroups[ix].enabled = false;
		}
	}

	/// <summary>
	/// Until Init runs, clicks are ignored.
	/// </summary>
	public void Init(System.Action<RoomAvatarIAPBase> clickCallback)
	{
		this.onClick = clickCallback;
	}

	void OnObjClick(GameObject obj)
	{
		if (onClick != null)
			onClick.Invoke(this);
	}
}
