/*
 * Holds inspector-tuned values for the room and space cameras, star tiles, star locking and hints.
 * It also serves the difficulty-dependent values through read-only properties. Those properties
 * call GetModeSetting on every read, and GetModeSetting picks one of five ModeSetting blocks from
 * the saved difficulty option, so a change of difficulty shows up on the next read without any
 * refresh. The tile distances come from _currentTileSettings, which Start fills once. Start also
 * replaces the room camera mouse speed and drag that were set in the inspector.
 */
#define DEF_DISABLE_DEBUGLOG

using UnityEngine;
using SolvoVik.Utilities;
using SolvoVik.Utilities.ObjectPools;

public class GameDataController : TSRootBehaviour<GameDataController> {
    public ObjectPool starNamePool;
    public ObjectPool starPool;

	/// <summary>
	/// Null until Start runs, and the four tile distance properties below dereference it, so they
	/// must not be read before Start.
	/// </summary>
	StarTileUpdateSettings _currentTileSettings;

    public Color lockColor;


	[Header("Mobile ModeSetting======")]
	public ModeSetting veryEasyHintV2Setting;
	public ModeSetting easyHintV2Setting;
	public ModeSetting hardHintV2Setting;
	[Header("PC ModeSetting======")]
	public ModeSetting pc2Setting;
	public ModeSetting pc3Setting;

	[Header("Colors")]
	public Color missionColor;
	public Color alertColor;

	[Header("Room Camera")]
	public float roomCamMouseSpeed = 5f;
    public float roomCamMouseDrag = 2f;
    public float roomCamMousescrollSpeed = 10f;
    public float roomCamMousescrollDrag = 2f;
    public float roomCamKeyboardSpeed = 10f;
    public float roomCamKeyboardDrag = 2f;
    public float roomCamShakeSpeed = 5f;
    public float roomCamShakeDrag = 2f;
    public float roomMoveDistance = 1f;

    [Header("Room StandBy Shake")]
    public float roomStandbyDisMin = 0.1f;
    public float roomStandbyDisMax = 0.2f;
    public float roomStandbyDurationMin = 2f;
    public float roomStandbyDurationMax = 2f;

	[Header("Space Camera")]
	
	public float spaceCamMoveDeltaMax = 0.4f;
	public float spaceCamMouseSpeed = 290f;
	public float spaceCamMouseDrag = 7f;
	public float spaceCamKeyboardSpeed = 100f;
	public float spaceCamKeyboardDrag = 7f;
	public float spaceCamJoystickSpeed = 100f;
	public float spaceCamJoystickDrag = 7f;

	[Header("Space Camera StandBy")]

	public float spaceCamStandbyDisMin = -0.15f;
	public float spaceCamStandbyDisMax = 0.15f;
	public float spaceCamStandbyDurationMin = 2f;
	public float spaceCamStandbyDurationMax = 3f;

	[Header("Tile Update Settings")]
	[SerializeField]
	StarTileUpdateSettings mobileTileUpdateSettings = new StarTileUpdateSettings {
		layerUpdateSquaredDistance = 60,
		groupUpdateDistanceX = 30,
		groupUpdateDistanceY = 30,
		nameUpdateSquaredDistance = 25
	};
	[SerializeField]
	StarTileUpdateSettings pcTileUpdateSettings = new StarTileUpdateSettings {
		layerUpdateSquaredDistance = 50,
		groupUpdateDistanceX = 25,
		groupUpdateDistanceY = 25,
		nameUpdateSquaredDistance = 150,
	};
	[SerializeField]
	StarTileUpdateSettings switchTileUpdateSettings = new StarTileUpdateSettings {
		layerUpdateSquaredDistance = 50,
		groupUpdateDistanceX = 25,
		groupUpdateDistanceY = 25,
		nameUpdateSquaredDistance = 150,
	};
	

	[Header("Space Star General")]
    public float sqrLockDis = 1f;
    public float sqrDetectorDis = 100f;
    public float sqrDetectorCloseDis = 20f;
    public float lockTime = 0.5f;
    public float remindNoTargetCD = 3f;
	

	[Header("Confused Star Setting")]
    public float confusedStarDisX = 5.4f;
    public float confusedStarDisY = 9.6f;

	[Header("HintV2")]
	public float sqrHintV2CloseDis = 35;
	public float screenUniteX = 5.4f;
    public float screenUniteY = 9.6f;

    public float sqrUpdateLayerDis{get{return _currentTileSettings.layerUpdateSquaredDistance;}}
    public float groupDisX {get{return _currentTileSettings.groupUpdateDistanceX;}}
    public float groupDisY {get{return _currentTileSettings.groupUpdateDistanceY;}}
    public float sqrStarNameDis {get{return _currentTileSettings.nameUpdateSquaredDistance;}}
    public float hintFilterShowTime = 2f;

	public HintV2Setting[] hintV2Setting {
		get {
			return GetModeSetting().hintV2Setting;
		}
	}

	public float directMinTime {
		get {
			return GetModeSetting().directMinTime;
		}
	}
	public float directMaxTime {
		get {
			return GetModeSetting().directMaxTime;
		}
	}

	public float lockState2MinTime {
		get {
			return GetModeSetting().lockState2MinTime;
		}
	}
	public float lockState2MaxTime {
		get {
			return GetModeSetting().lockState2MaxTime;
		}
	}

	public float lockState3MinTime {
		get {
			return GetModeSetting().lockState3MinTime;
		}
	}
	public float lockState3MaxTime {
		get {
			return GetModeSetting().lockState3MaxTime;
		}
	}

    [Header("LocalNotification")]
	public double notificationTimeState1 = 5 * 1;
	public double notificationTimeState2 = 5 * 3;

	public double foundStarIntervalSec {
		get {
			return GetModeSetting().foundStarIntervalSec;
		}
	}

	public float guideBtnCooldown {
		get {
			return GetModeSetting().guideBtnCooldown;
		}
	}

	/// <summary>
	/// Reads the difficulty from the saved options on each call. EASY and any value not listed fall
	/// through to easyHintV2Setting, while HARD, VERY_EASY, PC_2 and PC_3 each map to their own
	/// block. The returned block is the serialized instance, so changes made to its fields in the
	/// inspector are seen directly.
	/// </summary>
	private ModeSetting GetModeSetting() {
		var mod = SaveInfoManager.Instance.optionInfo.difficultyMode;
		switch (mod) {
		case EnumDifficultyMode.EASY:
		default:
			return easyHintV2Setting;
		case EnumDifficultyMode.HARD:
			return hardHintV2Setting;
		case EnumDifficultyMode.VERY_EASY:
			return veryEasyHintV2Setting;
		case EnumDifficultyMode.PC_2:
			return pc2Setting;
		case EnumDifficultyMode.PC_3:
			return pc3Setting;
		}
	}

    // Use this for initialization
    void Start () {
        _SetRoomCameraMouseSpeed();
        _currentTileSettings = _GetCurrentPlatformTileSettings();
    }

	/// <summary>
	/// Whatever the platform, this returns mobileTileUpdateSettings.
	/// </summary>
	StarTileUpdateSettings _GetCurrentPlatformTileSettings() {
		return mobileTileUpdateSettings;
	}

    /// <summary>
    /// Writes through the singleton Instance rather than this, so on whatever object Instance
    /// resolves to, roomCamMouseSpeed becomes 1 and roomCamMouseDrag becomes 2.5 once Start runs,
    /// whatever the inspector held.
    /// </summary>
    void _SetRoomCameraMouseSpeed() {
        TSRootBehaviour<GameDataController>.Instance.roomCamMouseSpeed = 1;
        TSRootBehaviour<GameDataController>.Instance.roomCamMouseDrag = 2.5f;
    }
}

/// <summary>
/// Serializable so that each platform's four tile distances show in the inspector as one group; the
/// names mark which values are squared and which are per-axis.
/// </summary>
[System.Serializable]
public class StarTileUpdateSettings {
	public float layerUpdateSquaredDistance;
	public float groupUpdateDistanceX;
	public float groupUpdateDistanceY;
	public float nameUpdateSquaredDistance;
}

/// <summary>
/// One difficulty's tuning. GameDataController keeps five of these and exposes the fields of
/// whichever one GetModeSetting picks.
/// </summary>
[System.Serializable]
public class ModeSetting {
	public HintV2Setting[] hintV2Setting;
	public float directMinTime;
	public float directMaxTime;

	public float lockState2MinTime;
	public float lockState2MaxTime;

	public float lockState3MinTime;
	public float lockState3MaxTime;

	/// <summary>
	/// 3600 * 24 gives 86400 seconds, one day, by default.
	/// </summary>
	public double foundStarIntervalSec = 3600 * 24;

	/// <summary>
	/// Range only limits the inspector slider to 1–100; code can still assign any value.
	/// </summary>
	[Range(1, 100)]
	public float guideBtnCooldown = 30f;
}
