/*
 * Drives one room avatar. It sets its position at a fixed depth, plays animator triggers, looks up
 * anchor objects and swaps skins on its children. A click starts the avatar's talk flow.
 */
using SolvoVik.Utilities;
using System.Collections.Generic;
using System;
using SolvoVik.Utilities.Templates;
using UnityEngine;

[Serializable]
public class AvatarAnchor : EnumObjectTemplate<EnumAvatarAnchor, GameObject>{}

public class RoomAvatarController : MonoBehaviour
{
	public EnumRoomAvatar avatarType;
	public Animator animator;
	public List<AvatarAnchor> avatarAnchors = new List<AvatarAnchor>();
	public EnumAvatarSkin nowSkin;

	void Awake()
	{
		EventTriggerListener.Get(gameObject).onClick = OnAvatarClick;
	}

	public void SetPos(Vector3 pos)
	{
		pos.z = ConstValue.HERO_Z;
		transform.localPosition = pos;
	}

	/// <summary>
	/// Unknown names fall back to the first animator parameter. E.g. with parameters Idle and Wave,
	/// "Jump" sets Idle. A null or empty name does nothing.
	/// </summary>
	public void PlayAni(string triggerName)
	{
		if (triggerName == null || triggerName.Equals(string.Empty))
		{
			return;
		}

		for (int ix = 0; ix < animator.parameters.Length; ++ix)
		{
			if (triggerName.Equals(animator.parameters[ix].name))
			{
				animator.SetTrigger(triggerName);
				return;
			}
		}
		if (animator.parameters.Length > 0)
		{
			animator.SetTrigger(animator.parameters [0].nameHash);
		}
	}

	/// <summary>
	/// Returns the first anchor of that type, or null when none matches.
	/// </summary>
	public Transform GetAnchor(EnumAvatarAnchor anchor)
	{
		for (int ix = 0; ix < avatarAnchors.Count; ++ix)
		{
			if (avatarAnchors[ix].type == anchor)
			{
				return avatarAnchors[ix].item.transform;
			}
		}
		return null;
	}

	public EnumAvatarSkin GetNowSkin()
	{
		return nowSkin;
	}

	public void ChangeSkin(EnumAvatarSkin skin)
	{
		nowSkin = skin;
		// Inactive children are included, so hidden parts change skin as well.
		AvatarSkinBase[] skininfos = GetComponentsInChildren<AvatarSkinBase>(true);
		if (null != skininfos)
		{
			for (int ix = 0; ix < skininfos.Length; ++ix)
			{
				skininfos[ix].ChangeSkin(skin);
			}
		}
	}

	/// <summary>
	/// Room interaction stays off until the talk check calls back.
	/// </summary>
	private void OnAvatarClick(GameObject obj)
	{
		TSRootBehaviour<GameController>.Instance.roomCtrl.DoneTutorialRoomProp();
		TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(false);
		TSRootBehaviour<GameController>.Instance.CheckAvatarTalkProgress(avatarType,
			() =>
			{
				TSRootBehaviour<GameController>.Instance.SetRoomInteractionActive(true);
			});
	}
}
