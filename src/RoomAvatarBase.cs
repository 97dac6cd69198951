/*
 * Holds one Transform per room avatar, indexed by the avatar enum's numeric value, and returns
 * their local positions.
 */
using UnityEngine;

public class RoomAvatarBase : MonoBehaviour
{
	public Transform[] avatarTrans;

	/// <summary>
	/// Editor helper that fills empty slots with new children. Slot 0 gets the hero name and
	/// position, and every later slot gets the heroine's.
	/// </summary>
	[ContextMenu("ResetPos")]
	public void ResetPos()
	{
		for (int ix = 0; ix < avatarTrans.Length; ++ix)
		{
			if (null == avatarTrans[ix])
			{
				avatarTrans[ix] = new GameObject().transform;
				avatarTrans[ix].SetParent(transform);
			}

			if (ix == 0)
			{
				avatarTrans[ix].name = "HeroPos";
				avatarTrans[ix].localPosition = new Vector3(2, -8.64f, 0);
			}
			else
			{
				avatarTrans[ix].name = "HeroinePos";
				avatarTrans[ix].localPosition = new Vector3(-2.07f, -7.46f, 0);
			}
		}
	}

	/// <summary>
	/// An out-of-range value logs an error and returns Vector3.zero.
	/// </summary>
	public Vector3 GetAvatarLocalPos(EnumRoomAvatar avatar)
	{
		if ((int)avatar >= avatarTrans.Length)
		{
			Debug.LogError("GetAvatarLocalPos ERROR: " + avatar.ToString());
			return Vector3.zero;
		}

		return avatarTrans[(int)avatar].localPosition;
	}
}
