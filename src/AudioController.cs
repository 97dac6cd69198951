/*
 * Central audio hub. It fetches the SFX and BGM lookup components that sit beside it, maps each
 * snapshot enum value to a master-mixer snapshot, and sends each play request to the BGM, one-shot
 * SFX or looping SFX source held by audioManager. A BGM change runs as one DOTween volume dip on
 * the master mixer: fade down, swap the clip at the silent point, then fade back up, with only one
 * such tween alive at a time. While a BGM clip is assigned but stopped, FixedUpdate counts down an
 * interval and replays it. Room ambience is faded per room on a second mixer.
 */
using System;
using System.Collections.Generic;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Attributes;
using UnityEngine;
using UnityEngine.Audio;

using DG.Tweening;

public class AudioController : TSRootBehaviour<AudioController>
{
    /// <summary>
    /// Mixer levels in decibels: 0 dB is full BGM or room volume, and -50 dB is the level every
    /// fade here treats as muted.
    /// </summary>
    private const float defVolume = 0f;
    private const float minVolume = -50f;

    /// <summary>
    /// Linear AudioSource volume (0 to 1) set before most SFX loops start.
    /// </summary>
    private const float defSfxLoopVolume = 1f;

    /// <summary>
    /// Seconds left before a stopped BGM clip is replayed; FixedUpdate counts it down and refills
    /// it from nowMaxInterval.
    /// </summary>
    [ReadOnly]
    public float nowInterval;       //now BGM Interval

    public AudioMixer masterMixer;
    public AudioMixer roomMixer;

    /// <summary>
    /// Indexed by the integer value of EnumAudioSnapShot and filled by InitSnapshots; a slot stays
    /// null when lookup fails.
    /// </summary>
    [ReadOnly]
    public AudioMixerSnapshot[] snapShots = null;   //SnapShot List

    [ReadOnly]
    public EnumAudioSnapShot nowSnapshot;

    //Audio Source(BGM,SFX)
    public AudioManager audioManager;

    //SFX Controller Components
    AudioDefault audioDefault;
    AudioMission audioMission;
    AudioNotification audioNotification;
    AudioRoomHUD audioRoomHUD;
    AudioSpaceHUD audioSpaceHUD;

    //BGM Components
    AudioBGM audioBGM;
    /// <summary>
    /// The single live BGM volume tween; each BGM call kills it before starting its own, so two
    /// fades never drive the BGM volume at once.
    /// </summary>
    Tweener changeBGMTweener;

    /// <summary>
    /// Replay gap copied by ResetInterval from roomInterval or spaceInterval.
    /// </summary>
    private float nowMaxInterval = 30f;     //BGM Interval

    [Header("MainMenu")]
    public float bgmFadeToMuteMM;       //MM BGM MUTE, FadingTime
    public float delayToPlayMM;     //bgmFade Duration + Delay = bgmPlay Before Snapshot Change Duration
    public float bgmFadeFromMuteMM;     //BGM Play

    public float delayToPlaySpace;

    /// <summary>
    /// Per-BGM overrides for the space trigger path; the first entry whose type matches replaces
    /// the default fade and delay values.
    /// </summary>
    public BGMTransition[] spaceBGMTransition;

    [Header("Room BGM Default")]
    public float bgmFadeToMuteRoom;     //BGM MUTE, FadingTime
    public float delayToPlayRoom;       //bgmFade Duration + Delay = bgmPlay Before Snapshot Change Duration
    public float bgmFadeFromMuteRoom;   //BGM Play

    /// <summary>
    /// Per-BGM overrides for the room trigger path, matched the same way as the space list.
    /// </summary>
    public BGMTransition[] roomBGMTransition;

    [Header("Space BGM Default")]
    public float bgmFadeToMuteSpace = 0.5f;     //BGM MUTE, FadingTime
    public float bgmFadeFromMuteSpace = 0.5f;   //BGM Play

    [Header("BGM Mute")]
    public float bgmFadeToMute;       //BGM MUTE, FadingTime
    public float bgmFadeFromMute;     //BGM Play



    //Snapshot
    [Header("Snapshot MainMenu To Room")]
    public float snapshot_MMToSilent;       //MM -> Silent FadingTimeTime (Music Off)
    public float snapshot_MMSilentToRoom;   //Silent -> Room FadingTimeTime (Music On)

    [Header("Snapshot To Space")]
    public float snapshot_SpaceToSilent;    //Space -> Silent FadingTimeTime (Music Off)
    public float snapshot_SilentToSpace;    //Snapshot Silent -> Space FadingTimeTime (Music On)


    [Header("Snapshot To Room")]
    public float snapshot_RoomToSilent;     //Room -> Silent FadingTimeTime (Music Off) 
    public float snapshot_SilentToRoom;     //Silent -> Room FadingTimeTime (Music On)

    [Header("Snapshot Room To Slide")]
    public float snapshot_RoomToSlide;      //Room -> Slide FadingTimeTime (Music Off)

    [Header("Snapshot Slide To Room")]
    public float snapshot_SlideToRoom;      //Slide -> Room FadingTimeTime (Music On)

    [Header("Rooms Transition")]
    public float roomTransitionToMute;      //Room Transition FadingTimeTime (Private Room Sfx Mute)
    public float roomTransitionFromMute;    //Room Transition FadingTimeTime (Private Room Sfx On)

    //Channel Keys
    static Dictionary<string, int> asi;

    /// <summary>
    /// Updated only when a new clip actually starts playing or a mute fade completes, not when the
    /// request is made.
    /// </summary>
    [HideInInspector]
    public AudioBGM.AudioCallType currentBgm = AudioBGM.AudioCallType.BGM_MUTE;

    /// <summary>
    /// Seconds between the end of a BGM clip and its replay, for room and space BGM; e.g. 30 s at a
    /// 0.02 s fixed step is 1500 FixedUpdate ticks.
    /// </summary>
    public float roomInterval = 30f;
    public float spaceInterval = 30f;

    void Awake()
    {
        // All lookup components are read from this same GameObject; a missing one leaves its field
        // null and its play method unusable.
        this.audioDefault = this.GetComponent<AudioDefault>();
        this.audioMission = this.GetComponent<AudioMission>();
        this.audioNotification = this.GetComponent<AudioNotification>();
        this.audioRoomHUD = this.GetComponent<AudioRoomHUD>();
        this.audioSpaceHUD = this.GetComponent<AudioSpaceHUD>();
        this.audioBGM = this.GetComponent<AudioBGM>();

        // Needs masterMixer assigned in the Inspector before Awake runs.
        InitSnapshots();
    }

    void FixedUpdate()
    {
        // Replay only happens once the source has stopped with a clip still assigned; MuteBGM
        // clears the clip, which ends this cycle.
        if (false == audioManager.bgmAudioSource.isPlaying && null != audioManager.bgmAudioSource.clip)
        {
            nowInterval -= Time.fixedDeltaTime;

            if (nowInterval <= 0)
            {
                // Refilled before replaying, so the next replay waits a full interval after this
                // clip ends.
                nowInterval = nowMaxInterval;
                audioManager.bgmAudioSource.Play();
            }
        }
    }
    #region Snapshot
    [ContextMenu("InitSnapshots")]
    void InitSnapshots()//=====init
    {
        // One slot per enum value below MAX, so MAX itself has no slot.
        this.snapShots = new AudioMixerSnapshot[(int)EnumAudioSnapShot.MAX];

        for (int i = 0; i < snapShots.Length; i++)
        {
            try
            {
                // Parsing the numeric string gives the enum value with that number, and its name
                // builds the lookup, e.g. Room looks up "Snapshot_Room".
                EnumAudioSnapShot snapshotType = (EnumAudioSnapShot)Enum.Parse(typeof(EnumAudioSnapShot), i.ToString());
                snapShots[i] = masterMixer.FindSnapshot("Snapshot_" + snapshotType.ToString());
            }
            catch
            {
                // Failures are logged by index and leave that slot null, which ChangeSnapshot
                // later refuses.
                Debug.LogError("snapShots get null: " + i);
            }
        }
    }

    public void ChangeSnapsht_MainMenuToLoading()
    {
        // Moving to Silent fades the menu mix out for loading.
        ChangeSnapshot(EnumAudioSnapShot.Silent, this.snapshot_MMToSilent);
    }

    public void ChangeAudio_LoadingToRoom()
    {
        // The snapshot duration doubles as the BGM fade-down time, with no delay and a zero-length
        // fade-up, so the saved room track jumps to full volume once the dip ends while the Room
        // snapshot blends in over the same time.
        PlayBGM(SaveInfoManager.Instance.playerInfo.currentRoomBGM, true, this.snapshot_MMSilentToRoom, 0f, 0f);

        ChangeSnapshot(EnumAudioSnapShot.Room, this.snapshot_MMSilentToRoom);
    }

    /// <summary>
    /// 스냅샷 변경
    /// </summary>
    /// <param name="snapShot">사용할 스냅샷 인덱스</param>
    public void ChangeSnapshot(EnumAudioSnapShot snapShot)
    {
        // Default blend of one second.
        ChangeSnapshot(snapShot, 1.0f);
    }
    /// <summary>
    /// 스냅샷 변경
    /// </summary>
    /// <param name="snapShot">사용할 스냅샷 인덱스</param>
    /// <param name="duration">전이 시간</param>
    public void ChangeSnapshot(EnumAudioSnapShot snapShot, float duration)
    {
        // MAX only sizes the array, so indexing with it would fall outside snapShots.
        if (snapShot.Equals(EnumAudioSnapShot.MAX))
        {
            Debug.LogError("ChangeSnapShot snapShot Use MAX ERROR");
            return;
        }

        if (null == snapShots[(int)snapShot])
        {
            Debug.LogError("ChangeSnapShot snapShot null: " + snapShot.ToString());
            return;
        }

        // Recorded only after both checks pass, so nowSnapshot names the last snapshot actually
        // transitioned to.
        this.nowSnapshot = snapShot;

        this.snapShots[(int)snapShot].TransitionTo(duration);
    }
    #endregion

    #region BGM
    public void PlayMainMenuBGM()
    {
        PlayBGM(AudioBGM.AudioCallType.BGM_MAINMENU, true, this.bgmFadeToMuteMM, this.delayToPlayMM, this.bgmFadeFromMuteMM);
    }
    /// <summary>
    /// 트리거 이벤트 때 호출됨
    /// </summary>
    /// <param name="type">사용할 BGM Type</param>
    public void PlayRoomBGMByTriggerEvent(AudioBGM.AudioCallType type)
    {
        // Room defaults, replaced below by the first matching roomBGMTransition entry if one
        // exists.
        float fadeToMute = this.bgmFadeToMuteRoom;
        float delayToPlay = this.delayToPlayRoom;
        float fadeFromMute = this.bgmFadeFromMuteRoom;

        for (int i = 0; i < roomBGMTransition.Length; i++)
        {
            if(roomBGMTransition[i].type == type)
            {
                fadeToMute = roomBGMTransition[i].fadeToMute;
                delayToPlay = roomBGMTransition[i].delayToPlay;
                fadeFromMute = roomBGMTransition[i].fadeFromMute;
                break;
            }
        }


        Debug.Log(string.Format("PlayRoomBGMByTriggerEvent [{0}] fadeTo[{1}] delay[{2}] fadeFrom[{3}]",
            type.ToString(), fadeToMute, delayToPlay, fadeFromMute));

        // true selects roomInterval as the replay gap.
        PlayBGM(type, true, fadeToMute, delayToPlay, fadeFromMute);
    }

    /// <summary>
    /// 트리거 이벤트 때 호출됨
    /// </summary>
    /// <param name="type">사용할 BGM Type</param>
    public void PlaySpaceBGMByTriggerEvent(AudioBGM.AudioCallType type)
    {
        float fadeToMute = this.bgmFadeToMuteSpace;
        float delayToPlay = this.delayToPlaySpace;
        float fadeFromMute = this.bgmFadeFromMuteSpace;

        for (int i = 0; i < spaceBGMTransition.Length; i++)
        {
            if (spaceBGMTransition[i].type == type)
            {
                fadeToMute = spaceBGMTransition[i].fadeToMute;
                delayToPlay = spaceBGMTransition[i].delayToPlay;
                fadeFromMute = spaceBGMTransition[i].fadeFromMute;
                break;
            }
        }

        Debug.Log(string.Format("PlaySpaceBGMByTriggerEvent [{0}] fadeTo[{1}] delay[{2}] fadeFrom[{3}]",
            type.ToString(), fadeToMute, delayToPlay, fadeFromMute));

        // false selects spaceInterval as the replay gap.
        PlayBGM(type, false, fadeToMute, delayToPlay, fadeFromMute);
    }

    /// <summary>
    /// BGM 재생
    /// </summary>
    /// <param name="type">사용할 BGM Type</param>
    /// <param name="isRoom">roomHUD온오프에 따른 interval timing 조정</param>
    public void PlayBGM(AudioBGM.AudioCallType type, bool isRoom, float toMute = 0.5f, float delay = 0f, float toPlay = 0.5f)
    {
        // Mute requests skip the lookup and fade out through MuteBGM, which also clears the clip.
        if(type == AudioBGM.AudioCallType.BGM_MUTE)
        {
            Debug.Log("PlayBGM Mute");
            MuteBGM();
            return;
        }

        // Takes the first audioDatas entry of this type; with no clip there is nothing to play and
        // the current BGM is left as it is.
        AudioBGM.AudioData audio = this.audioBGM.audioDatas.Find((t) => t.type == type);

        if (null == audio.clip)
        {
            Debug.LogError("PlayBGM Find ERROR:" + type.ToString());
            return;
        }


        // The interval is reset even when the same clip is requested again, so the replay gap
        // follows the latest call.
        ResetInterval(isRoom);

        // Same clip already loaded: no dip, only a fade back up in case the volume was lowered.
        if (null != audioManager.bgmAudioSource.clip && audioManager.bgmAudioSource.clip.Equals(audio.clip))
        {
            Debug.Log("PlayBGM the same bgm skip to chagne");
            ShowBGM();
            return;
        }

        // Kill(false) stops the old tween without completing it, so its OnComplete callbacks never
        // run, neither a pending clip swap nor MuteBGM's clip clearing.
        if (changeBGMTweener != null) changeBGMTweener.Kill(false);
        // With the defaults 0.5, 0 and 0.5, volume slides to -50 dB over 0.5 s, then the clip is
        // swapped and played at the silent point, and volume returns to 0 dB over the next 0.5 s.
        changeBGMTweener = masterMixer.DOSetFloat(ConstValue.BGM_MAIN_VOLUME, minVolume, toMute)
            .OnComplete(() =>
                    {
                        // Storing the fade-up keeps it killable by the next BGM call; OnStart
                        // fires after the delay, so the clip swap also waits out the gap.
                        changeBGMTweener = masterMixer.DOSetFloat(ConstValue.BGM_MAIN_VOLUME, defVolume, toPlay).SetDelay(delay).OnStart(() =>
                                {
                                    this.audioManager.bgmAudioSource.clip = audio.clip;
                                    this.audioManager.bgmAudioSource.Play();
                                    currentBgm = type;
                                });
                    }
            );
    }

    private void ShowBGM()
    {
        if (changeBGMTweener != null) changeBGMTweener.Kill(false);
        // Fades back to full over bgmFadeFromMute, starting from whatever level the killed tween
        // left.
        changeBGMTweener = masterMixer.DOSetFloat(ConstValue.BGM_MAIN_VOLUME, defVolume, bgmFadeFromMute);
    }

    public void MuteBGM()
    {
        if (changeBGMTweener != null) changeBGMTweener.Kill(false);
        // The clip is cleared only once the fade-down finishes, so FixedUpdate stops replaying it
        // and currentBgm reads BGM_MUTE only after silence.
        changeBGMTweener = masterMixer.DOSetFloat(ConstValue.BGM_MAIN_VOLUME, minVolume, bgmFadeToMute).OnComplete(() =>
        {
            this.audioManager.bgmAudioSource.clip = null;
            currentBgm = AudioBGM.AudioCallType.BGM_MUTE;
        });
    }

    private void ResetInterval(bool isRoom)
    {
        // For example, with isRoom true and roomInterval 30, both nowMaxInterval and nowInterval
        // become 30.
        if (isRoom)
        {
            this.nowMaxInterval = roomInterval;
        }
        else
        {
            this.nowMaxInterval = spaceInterval;
        }

        nowInterval = nowMaxInterval;
    }
    #endregion

    #region Sfx

    /// <summary>
    /// SFX Loop audio를 재생하는 함수.
    /// </summary>
    /// <param name="clip">사용할 오디오 클립.</param>
    public void PlaySfxLoopAudio(AudioClip clip)
    {
        // All loops share this one source, so a new loop replaces the current one.
        if (this.audioManager.sfxLoopAudioSource.isPlaying)
        {
            this.audioManager.sfxLoopAudioSource.Stop();
        }
        this.audioManager.sfxLoopAudioSource.clip = clip;
        this.audioManager.sfxLoopAudioSource.Play();
    }

    /// <summary>
    /// SFX loop 오디오의 볼륨을 세팅하는 함수.
    /// </summary>
    public void SetSfxLoopAudioVolume(float setVolume)
    {

        // Clamps to AudioSource's 0 to 1 range, e.g. 1.4 becomes 1 and -0.2 becomes 0.
        if (setVolume < 0)
        {
            setVolume = 0f;
        }
        else if (setVolume > 1)
        {
            setVolume = 1f;
        }

        this.audioManager.sfxLoopAudioSource.volume = setVolume;

    }

    /// <summary>
    /// sfx loop audio를 중지하는 함수
    /// </summary>
    public void StopSfxLoopAudio()
    {
        this.audioManager.sfxLoopAudioSource.Stop();
    }
    #endregion

    #region Sfx Play Call
    //Sfx Related
    /// <summary>
    /// SFX 대화 중 'Room', 'Game Stage' Scene에서 사용되는 오디오 재생 호출 함수.
    /// </summary>
    /// <param name="type">사용할 SFX Narr Type</param>
    public void PlayAudioDefault(AudioDefault.AudioCallType type)
    {
        // One-shots on the shared SFX source overlap instead of cutting each other off.
        AudioDefault.AudioData audio = this.audioDefault.audioDatas.Find((t) => t.type == type);

        if (null == audio.clip)
        {
            return;
        }

        this.audioManager.sfxAudioSource.PlayOneShot(audio.clip);
    }

    /// <summary>
    /// SFX 대화 중 'Room', 'Game Stage' Scene에서 사용되는 SFX Loop Audio 재생 호출 함수.
    /// </summary>
    /// <param name="type">사용할 SFX Narr Loop Type</param>
    public void PlayAudioDefaultLoop(AudioDefault.AudioCallType type)
    {
        AudioDefault.AudioData audio = this.audioDefault.audioDatas.Find((t) => t.type == type);

        if (null == audio.clip)
        {
            return;
        }

        // Loop volume is set to full first, since an earlier loop may have left it lower.
        SetSfxLoopAudioVolume(defSfxLoopVolume);
        PlaySfxLoopAudio(audio.clip);
    }

    /// <summary>
    /// SFX 대화 중 발생하는 System 사운드 재생 호출 함수.
    /// </summary>
    /// <param name="type">사용할 SFX System Type</param>
    public void PlayAudioMission(AudioMission.AudioCallType type)
    {
        AudioMission.AudioData audio = this.audioMission.audioDatas.Find((t) => t.type == type);

        if (null == audio.clip)
        {
            return;
        }

        this.audioManager.sfxAudioSource.PlayOneShot(audio.clip);
    }

    /// <summary>
    /// SFX 대화 중 발생하는 System 사운드 재생 호출 함수.
    /// </summary>
    /// <param name="type">사용할 SFX System Loop Type</param>
    public void PlayAudioMissionLoop(AudioMission.AudioCallType type)
    {
        AudioMission.AudioData audio = this.audioMission.audioDatas.Find((t) => t.type == type);

        if (null == audio.clip)
        {
            return;
        }

        SetSfxLoopAudioVolume(defSfxLoopVolume);
        PlaySfxLoopAudio(audio.clip);
    }

    public void PlayAudioNotification(AudioNotification.AudioCallType type)
    {
        AudioNotification.AudioData audio = this.audioNotification.audioDatas.Find((t) => t.type == type);

        if (null == audio.clip)
        {
            return;
        }

        this.audioManager.sfxAudioSource.PlayOneShot(audio.clip);

    }

    public void PlayAudioRoomHUD(AudioRoomHUD.AudioCallType type)
    {
        AudioRoomHUD.AudioData audio = this.audioRoomHUD.audioDatas.Find((t) => t.type == type);

        if (null == audio.clip)
        {
            return;
        }

        this.audioManager.sfxAudioSource.PlayOneShot(audio.clip);
    }

    public void PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType type)
    {
        AudioSpaceHUD.AudioData audio = this.audioSpaceHUD.audioDatas.Find((t) => t.type == type);

        if (null == audio.clip)
        {
            return;
        }

        this.audioManager.sfxAudioSource.PlayOneShot(audio.clip);
    }

    public void PlayAudioSpaceHUDRandom(AudioSpaceHUD.AudioCallType type)
    {
        // Every entry of the type is a candidate; with none, nothing plays.
        List<AudioSpaceHUD.AudioData> audios = this.audioSpaceHUD.audioDatas.FindAll((t) => t.type == type);

        if(null == audios || audios.Count <= 0)
        {
            return;
        }

        // The integer Range excludes its upper bound, so with 3 candidates the index is 0, 1 or 2.
        int ran = UnityEngine.Random.Range(0, audios.Count);

        this.audioManager.sfxAudioSource.PlayOneShot(audios[ran].clip);
    }

    public void PlayAudioSpaceLoop(AudioSpaceHUD.AudioCallType type)
    {
        AudioSpaceHUD.AudioData audio = this.audioSpaceHUD.audioDatas.Find((t) => t.type == type);

        if (null == audio.clip)
        {
            return;
        }

        // This loop starts at volume 0 and stays silent until a caller raises it through
        // SetSfxLoopAudioVolume.
        SetSfxLoopAudioVolume(0f);
        PlaySfxLoopAudio(audio.clip);
    }

    /// <summary>
    /// 음악 끄기/켜기
    /// </summary>
    public void EnableMusic(bool isEnable)
    {
        if (isEnable)
        {
            // Sets the exposed BGMMasterVolume directly, without a tween: 0 dB for on, -80 dB for
            // off.
            masterMixer.SetFloat("BGMMasterVolume", 0f);
        }
        else
        {
            masterMixer.SetFloat("BGMMasterVolume", -80f);
        }
    }

    /// <summary>
    /// 사운드 끄기/켜기
    /// </summary>
    public void EnableSound(bool isEnable)
    {
        if (isEnable)
        {
            // Sets the exposed SFXMasterVolume directly, in the same way as EnableMusic.
            masterMixer.SetFloat("SFXMasterVolume", 0f);
        }
        else
        {
            masterMixer.SetFloat("SFXMasterVolume", -80f);
        }
    }

    #endregion

    #region Room Sound

    string GetRoomVolumeName(string roomName)
    {
        // Maps room tile names to exposed roomMixer parameters; an unknown name logs an error and
        // returns an empty name, which both callers skip.
        switch (roomName)
        {
            case "Tile01_CentralRoom":
                return "CentralRoomVolume";
            case "Tile02_PlanetsRoom":
                return "PlanetsRoomVolume";
            case "Tile03_ResearchRoom":
                return "ResearchRoomVolume";
            case "Tile04_StationRoom":
                return "StationRoomVolume";
            case "Tile05_Bedroom":
                return "BedRoomVolume";
            case "Tile06_EngineRoom":
                return "EngineRoomVolume";
            case "Tile07_ExitRoom":
                return "ExitRoomVolume";
            case "Tile08_OuterSpace":
                return "OuterSpaceVolume";
            default:
                Debug.LogError("GetRoomVolumeName Error: " + roomName);
                break;
        }

        return string.Empty;
    }

    /// <summary>
    /// 특정 룸 사운드 on
    /// </summary>
    public void PlayRoomSound(string roomName)
    {
        string volume = GetRoomVolumeName(roomName);

        if (false == volume.Equals(string.Empty))
        {
            // Fades that room's parameter to 0 dB over roomTransitionFromMute; the tween is not
            // stored, so nothing here cancels it.
            roomMixer.DOSetFloat(volume, defVolume, this.roomTransitionFromMute);
        }
    }

    /// <summary>
    /// 특정 룸 사운드 off
    /// </summary>
    public void MuteRoomSound(string roomName)
    {
        string volume = GetRoomVolumeName(roomName);

        if (false == volume.Equals(string.Empty))
        {
            // Fades that room's parameter down to -50 dB over roomTransitionToMute, also without
            // keeping the tween.
            roomMixer.DOSetFloat(volume, minVolume, this.roomTransitionToMute);
        }
    }

    #endregion 
}
