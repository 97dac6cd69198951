/*
 * Keeps one player's save data and option data in memory and reads and writes them through the
 * SaveHelper singleton under fixed keys. LoadGame or InitPlayerInfo must run before any other
 * player method, because they all read playerInfo's arrays and collections without null checks.
 * Collected stars live in collectionInfos, one dictionary per mission level; story memories live
 * in memoryInfos, keyed by series; dead stars live in deadInfos, keyed by star key. Some mutators
 * call SaveGame right away, while others, such as progress, room, product and memory changes, only
 * touch memory until a later SaveGame.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using TypeSafe;
using UnityEngine;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Save;
using SolvoVik.Utilities.Localization;

public class SaveInfoManager : Singleton<SaveInfoManager>
{
    public const string deviceIdKey = "DEVICEID";
    public const string playInfoKey = "PLAYERINFO";

    public PlayerInfo playerInfo;
    public const string optionInfoKey = "OPTIONINFO";

    private OptionInfo _OptionInfo;
    /// <summary>
    /// Loaded lazily on first read and cached after that. When nothing is stored, a default is
    /// built with the system-derived language, but it is only written to disk when SaveOptionInfo
    /// runs.
    /// </summary>
    public OptionInfo optionInfo
    {
        get
        {
            if (_OptionInfo == null)
            {
                _OptionInfo = Singleton<SaveHelper>.Instance.LoadFile<OptionInfo>(optionInfoKey);
                if (_OptionInfo == null)
                {
                    _OptionInfo = new OptionInfo();
                    _OptionInfo.language = GetDefaultLanguage();
                }
            }

            return _OptionInfo;
        }
    }

    public string DeviceId { get; private set; }

    /// <summary>
    /// Reuses a stored id when there is one; otherwise builds a new one and persists it. The id is
    /// "g", then the 32-digit GUID, then 16 hex digits of the local tick count, then 2 hex checksum
    /// digits, for 51 characters in all.
    /// </summary>
    public void InitialDeviceId()
    {
        var id = Singleton<SaveHelper>.Instance.LoadStringFromFile(deviceIdKey);
        if (string.IsNullOrEmpty(id))
        {
            var flag = "g";
            var guidString = Guid.NewGuid().ToString("N");
            var dateTicksi = DateTime.Now.Ticks;
            // Ticks is a large positive long, so the sum stays positive and the remainder falls in
            // 0 to 255, which fits the two hex digits. For example, a sum of 1000 gives 1000 % 256
            // = 232, written as "e8".
            var checksum = (guidString.GetHashCode() + dateTicksi) % 256;
            id = string.Format("{0}{1}{2:x16}{3:x2}", flag, guidString, dateTicksi, checksum);

            Singleton<SaveHelper>.Instance.SaveStringToFile(id, deviceIdKey);
        }
        DeviceId = id;
    }

    /// <summary>
    /// Writes the in-memory id back under the device key, for example after the stored file has
    /// been replaced. It does nothing until InitialDeviceId has set a non-empty id.
    /// </summary>
    public void RestoreDeviceId()
    {
        if (string.IsNullOrEmpty(DeviceId))
            return;

        Singleton<SaveHelper>.Instance.SaveStringToFile(DeviceId, deviceIdKey);
    }

    /// <summary>
    /// Goes through the optionInfo property, so calling this before any read still stores a default
    /// OptionInfo.
    /// </summary>
    public void SaveOptionInfo()
    {
        Singleton<SaveHelper>.Instance.SaveFile(optionInfo, optionInfoKey);
    }

    /// <summary>
    /// Builds a fresh save with five mission-level tabs, the starting room and the first three
    /// progress keys. When oldInfo is given, products, the Earth flag, the redeem flag and director
    /// talks carry over. Nothing is written to disk here.
    /// </summary>
    public void InitPlayerInfo(PlayerInfo oldInfo = null)
    {
        playerInfo = new PlayerInfo();
        playerInfo.firstPlayDateTime = DateTime.UtcNow.Ticks;

        playerInfo.collectionInfos = new Dictionary<string, List<CollectionInfo>>[5];
        playerInfo.missions = new List<MissionInfo>[5];
        for (var i = 0; i < 5; ++i)
        {
            // The tab's dictionary has to exist before AddMissionGroup runs just below, because it
            // indexes collectionInfos[i] directly.
            playerInfo.collectionInfos[i] = new Dictionary<string, List<CollectionInfo>>();
            if (i == 0)
            {
                //預設顯示M1_1
                AddMissionGroup(i, "M1_1");
            }
            playerInfo.missions[i] = new List<MissionInfo>();
        }

        playerInfo.memoryInfos = new Dictionary<string, List<CollectionInfo>>();

        playerInfo.roomVoltageState = VoltageState.BLACKOUT;
        playerInfo.currentRoom = ConstValue.FIRSTROOM_NAME;
        playerInfo.currentRoomBGM = AudioBGM.AudioCallType.BGM_STAGE_ONE;
        playerInfo.lastStarId = "M1_ArielPotato_Bright";
        playerInfo.isRestoreMemory = false;

        AddProgress(EnumGameProgress.TUTORIAL_TITLE);
        AddProgress(EnumGameProgress.INTRO_CUTSCENE);
        AddProgress(EnumGameProgress.TUTORIAL_ROOMHUD);

        if (oldInfo != null)
        {
            //keep
            foreach (var item in oldInfo.products)
            {
                // The new products dictionary is empty at this point, so Add cannot hit a
                // duplicate key.
                playerInfo.products.Add(item.Key, item.Value);
            }

            //for Steam IAP Check
            playerInfo.isFoundEarth = oldInfo.isFoundEarth;

            //keep solaryAvatarTalk
            playerInfo.directorTalks = oldInfo.directorTalks;

            //Steam IAP
            playerInfo.isGetRedeem = oldInfo.isGetRedeem;
        }

        // Goes through the singleton Instance rather than the fields set above, so that instance's
        // playerInfo must be the one being built here.
        Singleton<SaveInfoManager>.Instance.AddRoom(ConstValue.FIRSTROOM_NAME);
    }


    /// <summary>
    /// Returns true when a save file was loaded and false when a fresh default had to be built;
    /// that default is not saved yet. If the load throws, the assignment is skipped, so a
    /// playerInfo already in memory stays in place and the method returns true.
    /// </summary>
    public bool LoadGame()
    {

        try
        {
            playerInfo = Singleton<SaveHelper>.Instance.LoadFile<PlayerInfo>(playInfoKey);
        } catch
        {
            Debug.LogWarning("LoadGame Fail");

        }

        if (playerInfo == null)
        {
            InitPlayerInfo(null);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Runs only once per save, guarded by isRestoreMemory. It rebuilds memory entries from story
    /// reports already seen: every cutscene-triggered row that has an event id becomes a memory
    /// through AddCollectionMemory, which skips ids already stored. The flag and the results are
    /// saved together at the end.
    /// </summary>
    public void RestoreMemory()
    {
        if(playerInfo.isRestoreMemory)
        {
            return;
        }

        foreach(var reportId in playerInfo.storyReportIds)
        {
            var dataList = Singleton<GoogleDataLinker>.Instance.storyReportDataView.GetDatas(reportId);
            foreach(var storyReport in dataList)
            {
                if (!storyReport.triggerEvent.Equals(ConstValue.STORYTRIGGER_CUTSCENE) || string.IsNullOrEmpty(storyReport.eventId))
                {
                    continue;
                }
                Debug.Log("## Memory " + storyReport.eventId);
                AddCollectionMemory((storyReport.eventId));
            }
        }
        playerInfo.isRestoreMemory = true;
        SaveGame();
    }

    /// <summary>
    /// A missing playerInfo is replaced by a new default before saving. Write failures are logged
    /// and swallowed, so callers never see an exception.
    /// </summary>
    public void SaveGame()
    {
        if (playerInfo == null)
        {
            InitPlayerInfo();
        }

        try
        {
            Singleton<SaveHelper>.Instance.SaveFile(playerInfo, playInfoKey);

        }
        catch
        {
            Debug.LogError("SaveGame ERROR");

        }
    }

    /// <summary>
    /// The match is exact and case-sensitive. Any other series, for example "Series_Z6" or
    /// "series_z1", falls back to M1. A null series throws, since Equals is called on it.
    /// </summary>
    public EnumMissionLevel SeriesConvertToMissionLevel(string series)
    {
        if(series.Equals("Series_Z1")) {
            return EnumMissionLevel.M1;

        }
        if(series.Equals("Series_Z2")){
            return EnumMissionLevel.M2;

        }
        if(series.Equals("Series_Z3")){
            return EnumMissionLevel.M3;

        }
        if(series.Equals("Series_Z4")){
            return EnumMissionLevel.M4;

        }
        if(series.Equals("Series_Z5")){
            return EnumMissionLevel.M5;

        }
        return EnumMissionLevel.M1;

    }

    /// <summary>
    /// Idempotent: an existing group is left untouched, and the game is saved only when a new group
    /// is added and isSave is true. Out-of-range levels are logged and ignored.
    /// </summary>
    public void AddMissionGroup(int missionLv, string missionGroup, bool isSave = false)
    {
        var tab = missionLv;
        if (tab < 0 || tab >= playerInfo.collectionInfos.Length)
        {
            Debug.LogError("AddMissionGroup missionLv error: " + tab);
            return;
        }

        if (!playerInfo.collectionInfos[tab].ContainsKey(missionGroup))
        {
            Debug.Log("AddMissionGroup New: " + missionGroup);
            playerInfo.collectionInfos[tab].Add(missionGroup, new List<CollectionInfo>());
            if (isSave)
            {
                SaveGame();
            }
        }
    }

    /// <summary>
    /// Files the star under its mission's level tab and mission group, creating the group list when
    /// needed. It appends without looking for an existing entry with the same star id, so a
    /// repeated call stores a second entry, and lookups such as GetCollectionInfo return the first
    /// one. It also records lastStarId and saves right away.
    /// </summary>
    public bool AddCollectionInfo(StarGoogleData starGoogleData, string planetName, string systemName)
    {
        var missionData = Singleton<GoogleDataLinker>.Instance.missionDataView.GetMissionData(starGoogleData.missionId);
        if (missionData == null)
        {
            Debug.LogError("AddCollectionInfo missionData null StarId: " + starGoogleData.starId);
            return false;
        }

        // The tab index is the enum value, so it only stays valid while that value falls within
        // the five tabs built in InitPlayerInfo; the check below rejects anything else.
        int tab = (int)SeriesConvertToMissionLevel(missionData.series);
        if (tab < 0 || tab >= playerInfo.collectionInfos.Length)
        {
            Debug.LogError("AddCollectionInfo missionTab error StarId: " + starGoogleData.starId);
            return false;
        }

        List<CollectionInfo> starInfos = null;

        if (!playerInfo.collectionInfos[tab].TryGetValue(missionData.missionGroup, out starInfos))
        {
            starInfos = new List<CollectionInfo>();
            playerInfo.collectionInfos[tab].Add(missionData.missionGroup, starInfos);
        }

        var collectionInfo = new CollectionInfo();
        collectionInfo.stardId = starGoogleData.starId;
        collectionInfo.systemName = systemName;
        collectionInfo.planetName = planetName;
        collectionInfo.isShow = false;
        collectionInfo.isNew = true;
        starInfos.Add(collectionInfo);

        playerInfo.lastStarId = starGoogleData.starId;

        SaveGame();

        return true;
    }

    //Memory
    public bool AddCollectionMemory(string id)
    {
        var memoryData = Singleton<GoogleDataLinker>.Instance.collectionDataView.GetCollectionData(id);
        if (memoryData == null)
        {
            Debug.Log("AddCollectionMemory collectionData null id: " + id);
            return false;
        }

        List<CollectionInfo> starInfos = null;
        if (!playerInfo.memoryInfos.TryGetValue(memoryData.series, out starInfos))
        {
            starInfos = new List<CollectionInfo>();
            playerInfo.memoryInfos.Add(memoryData.series, starInfos);
        }

        //ちゃんと入ってなかったらエラーが出る、チェック用
        for (var i =0; i < starInfos.Count; i++)
        {
            if (starInfos[i].stardId.Equals(id))
            {
                Debug.Log("AddCollectionMemory alreay haved: " + id);
                return false;
            }
        }

        CollectionInfo currentInfo = new CollectionInfo { stardId = id, systemName = string.Empty, isNew = true, isShow = false };
        starInfos.Add(currentInfo);

        if (memoryData.series.Equals(ConstValue.SERIES_SEASON_1))
        {
            var datas = Singleton<GoogleDataLinker>.Instance.collectionDataView.GetCollectionDatasBySeries(ConstValue.SERIES_SEASON_1);
            for (var i = 0; i < datas.Count; i++)
            {
                var collection = datas[i];
                // Only entries earlier than the one just added get backfilled; the same and later
                // indices are skipped.
                if (collection.index >= memoryData.index)
                {
                    continue;
                }

                if (starInfos.Find(c => c.stardId.Equals(collection.id)) != null)
                {
                    continue;
                }

                currentInfo = new CollectionInfo { stardId = collection.id, systemName = string.Empty, planetName = string.Empty, isNew = true, isShow = false };
                starInfos.Add(currentInfo);
            }
        }

        return true;
    }

    /// <summary>
    /// Collects entries not yet shown (isShow false) from the mission-level tabs only; memories are
    /// never included. The out list is always new, though its items are the live CollectionInfo
    /// objects, so changing them changes the save.
    /// </summary>
    public bool GetNewCollections(out List<CollectionInfo> collectionInfos)
    {
        var newCol = false;
        collectionInfos = new List<CollectionInfo>();
        for (var m = 0; m < playerInfo.collectionInfos.Length; ++m)
        {
            foreach (var starInfos in playerInfo.collectionInfos[m])
            {
                for (int i = 0; i < starInfos.Value.Count; ++i)
                {
                    if (!starInfos.Value[i].isShow)
                    {
                        collectionInfos.Add(starInfos.Value[i]);
                        newCol = true;
                    }
                }
            }
        }

        return newCol;
    }
    /// <summary>
    /// Stops at the first entry still flagged isNew, looking through collections first and then
    /// memories. It uses isNew, not isShow, so it can disagree with GetNewCollections.
    /// </summary>
    public bool CheckCollectionNew()
    {
        for (var m = 0; m < playerInfo.collectionInfos.Length; ++m)
        {
            foreach (var starInfos in playerInfo.collectionInfos[m])
            {
                for (int i = 0; i < starInfos.Value.Count; ++i)
                {
                    if (starInfos.Value[i].isNew)
                    {
                        return true;
                    }
                }
            }
        }

        foreach(var memory in playerInfo.memoryInfos)
        {
            for (var i = 0; i < memory.Value.Count; ++i)
            {
                if (memory.Value[i].isNew)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Counts the same isNew entries that CheckCollectionNew looks for, across collections and
    /// memories together.
    /// </summary>
    public int GetCollectionNewCount()
    {
        var newCount = 0;
        for (var m =0; m < playerInfo.collectionInfos.Length; ++m)
        {
            foreach(var starInfos in playerInfo.collectionInfos[m])
            {
                for(int i = 0; i < starInfos.Value.Count; ++i)
                {
                    if (starInfos.Value[i].isNew)
                    {
                        newCount += 1;
                    }
                }
            }
        }

        foreach(var memory in playerInfo.memoryInfos)
        {
            for(var i =0; i < memory.Value.Count; ++i)
            {
                if (memory.Value[i].isNew)
                {
                    newCount += 1;
                }
            }
        }

        return newCount;
    }

    /// <summary>
    /// Classifies a scanned star and updates the counters that depend on it. Exoplanet and Unknown
    /// stars count as GOOD, and raise renameStarCount, when their mission is in the Sub group or
    /// when starName differs from the localized default name; otherwise they stay NONE. Found Solar
    /// and Lisa stars record starName in a set, so repeats are ignored. Saves before returning.
    /// </summary>
    public SubStarType CheckScan(StarBase starBase, string starName)
    {
        var subStarType = SubStarType.NONE;
        switch(starBase.starGoogleData.starType)
        {
            case EnumStarType.Exoplanet:
            case EnumStarType.Unknown:
                var missData = Singleton<GoogleDataLinker>.Instance.missionDataView.GetMissionData(starBase.starGoogleData.missionId);
                if (missData != null && missData.group == EnumStarGroup.Sub)
                {
                    subStarType = SubStarType.GOOD;
                    playerInfo.renameStarCount += 1;
                }
                else if(starBase.starGoogleData.starName.ToLocalText() != starName)
                {
                    subStarType = SubStarType.GOOD;
                    playerInfo.renameStarCount += 1;

                }

                break;
            case EnumStarType.Dead:
                subStarType = SubStarType.BAD;
                break;
            case EnumStarType.DeadWithPlanet:
                subStarType = SubStarType.NORMAL;
                break;
            case EnumStarType.FoundSolar:
                subStarType = SubStarType.SOLAR_PLANET;
                if (!playerInfo.scanedSolarPlanet.Contains(starName))
                {
                    playerInfo.scanedSolarPlanet.Add(starName);
                }
                break;
            case EnumStarType.FoundLisa:
                subStarType = SubStarType.LISA_STAR;
                if (!playerInfo.scanedLisaStar.Contains(starName))
                {
                    playerInfo.scanedLisaStar.Add(starName);
                }
                break;
        }

        // Tracks a streak of identical results. For example, GOOD, GOOD, BAD gives counts 1, 2,
        // then 1 again with type BAD. A NONE result also starts or extends its own streak.
        if (playerInfo.rowScanType != subStarType)
        {
            playerInfo.rowScanType = subStarType;
            playerInfo.rowScanCount = 1;
        }
        else
        {
            playerInfo.rowScanCount++;
        }


        SaveGame();

        return subStarType;
    }

    /// <summary>
    /// Refuses stars already owned as reported by CheckOwnStarInfo, which also covers Found Solar
    /// and Lisa stars, since that check always answers true for them. On success it keys the entry
    /// by starKey and saves.
    /// </summary>
    public bool AddDeadInfo(StarBase starBase, string systemName)
    {
        if (CheckOwnStarInfo(starBase))
        {
            Debug.LogError("AddDead already Contains:" + starBase.starBaseData.starKey);
            return false;
        }

        var deadInfo = new DeadInfo();
        deadInfo.systemName = systemName;
        playerInfo.deadInfos.Add(starBase.starBaseData.starKey, deadInfo);
        SaveGame();
        return true;
    }

    /// <summary>
    /// Ownership comes from a different store for each star type: the collection tabs by star id,
    /// or deadInfos by star key. Found Solar and Lisa stars always count as owned, and any other
    /// type never does.
    /// </summary>
    public bool CheckOwnStarInfo(StarBase starBase)
    {
        switch (starBase.starGoogleData.starType)
        {
            case EnumStarType.Exoplanet:
            case EnumStarType.Unknown:
                return GetCollectionInfo(starBase.starGoogleData.starId) != null;
            case EnumStarType.Dead:
            case EnumStarType.DeadWithPlanet:
                return playerInfo.deadInfos.ContainsKey(starBase.starBaseData.starKey);
            case EnumStarType.FoundSolar:
            case EnumStarType.FoundLisa:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Uses the same isShow test as GetNewCollections but stops at the first hit and logs it.
    /// </summary>
    public bool CheckHaveNewStar()
    {
        for (var level = 0; level < playerInfo.collectionInfos.Length; ++level)
        {
            foreach (var starInfos in playerInfo.collectionInfos[level])
            {
                for (int i = 0; i < starInfos.Value.Count; ++i)
                {
                    if (!starInfos.Value[i].isShow)
                    {
                        Debug.Log("CheckHaveNewStar :" + starInfos.Value[i].stardId);
                        return true;
                    }
                }
            }
        }
        return false;
    }

    //type can use is
    public object GetStarInfo(StarGoogleData starGoogleData, StarBaseData starBaseData)
    {
        switch (starGoogleData.starType)
        {
            case EnumStarType.Exoplanet:
            case EnumStarType.Unknown:
                return GetCollectionInfo(starGoogleData.starId);
            case EnumStarType.Dead:
            case EnumStarType.DeadWithPlanet:
                DeadInfo deadInfo;
                if (!playerInfo.deadInfos.TryGetValue(starBaseData.starKey, out deadInfo))
                {
                    Debug.LogError("GetStarInfo playerInfo.deadInfos no data: " + starBaseData.starKey);
                    return null;
                }
                return deadInfo;
            case EnumStarType.FoundSolar:
            case EnumStarType.FoundLisa:
                Debug.LogError("GetStarInfo is Solar or Lisa Found Star: " + starGoogleData.starId);
                return null;
        }

        return null;
    }

    /// <summary>
    /// A linear search over every tab and group, returning the first entry whose id matches, or
    /// null when none does.
    /// </summary>
    public CollectionInfo GetCollectionInfo(string starId)
    {
        for (var m = 0; m < playerInfo.collectionInfos.Length; ++m)
        {
            foreach (var starInfos in playerInfo.collectionInfos[m])
            {
                var starList = starInfos.Value;
                var collectionInfo = starList.Find(t => t.stardId.Equals(starId));
                if (collectionInfo != null)
                {
                    return collectionInfo;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Searches every memory series and returns the first match, or null.
    /// </summary>
    public CollectionInfo GetMemoryInfo(string id)
    {
        foreach (var starInfos in playerInfo.memoryInfos)
        {
            var starList = starInfos.Value;
            var collectionInfo = starList.Find(t => t.stardId.Equals(id));
            if (collectionInfo != null)
            {
                return collectionInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Merges the group's entries from every tab into a new list. Only the list is new; its items
    /// are shared with the save.
    /// </summary>
    public List<CollectionInfo> GetMissionGroupColleInfos(string missionGroup)
    {
        var infos = new List<CollectionInfo>();

        for (var m = 0; m < playerInfo.collectionInfos.Length; ++m)
        {
            foreach (var starInfos in playerInfo.collectionInfos[m])
            {
                if (starInfos.Key.Equals(missionGroup))
                {
                    infos.AddRange(starInfos.Value);
                }
            }
        }

        return infos;
    }

    /// <summary>
    /// Tolerates null tab dictionaries, unlike the other tab loops in this class.
    /// </summary>
    public bool CheckMissionGroup(string missionGroup)
    {
        for (var m = 0; m < playerInfo.collectionInfos.Length; ++m)
        {
            if (playerInfo.collectionInfos[m] != null && playerInfo.collectionInfos[m].ContainsKey(missionGroup))
                return true;
        }

        return false;
    }

    /// <summary>
    /// The free-mode prerequisite only checks whether Earth has been found. Any other prerequisite
    /// group must exist and hold at least preStars entries. For example, with preStars 3, two
    /// collected stars give false. With preStars 0, the group merely has to exist.
    /// </summary>
    public bool CheckMissionGroupPreMission(MissionData missData)
    {
        if(ConstValue.FREEMODE_PREMISSIONID.Equals(missData.preMission))
        {
            return playerInfo.isFoundEarth;
        }
        if (CheckMissionGroup(missData.preMission))
        {
            var collections = GetMissionGroupColleInfos(missData.preMission);
            if (collections.Count >= missData.preStars)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the live list, so changes made by the caller go straight into the save; null is
    /// returned when the level is out of range.
    /// </summary>
    public List<MissionInfo> GetMissionTabList(EnumMissionLevel mission)
    {
        var tab = (int)mission;
        if (tab < 0 || tab >= playerInfo.missions.Length)
        {
            Debug.LogError("GetMissionTabList mission error: " + tab);
            return null;
        }

        return playerInfo.missions[tab];
    }

    //For Hub Mission Series View
    public Dictionary<string, List<MissionInfo>> GetMissionInfos(EnumStarGroup group)
    {
        var infos = new Dictionary<string, List<MissionInfo>>();
        for (var m = 0; m < playerInfo.missions.Length; ++m)
        {
            for (var i = 0; i < playerInfo.missions[m].Count; i++)
            {
                var data = Singleton<GoogleDataLinker>.Instance.missionDataView.GetMissionData(playerInfo.missions[m][i].missionId);
                if (data != null && data.group.Equals(group))
                {
                    List<MissionInfo> missInfos;
                    if (!infos.TryGetValue(data.series, out missInfos))
                    {
                        missInfos = new List<MissionInfo>();
                        infos.Add(data.series, missInfos);
                    }
                    missInfos.Add(playerInfo.missions[m][i]);
                }
            }
        }

        return infos;
    }

    /// <summary>
    /// Returns the first mission on any level whose star id matches, or null.
    /// </summary>
    public MissionInfo GetMissionInfo(string starId)
    {
        for (var m = 0; m < playerInfo.missions.Length; ++m)
        {
            var missionList = playerInfo.missions[m];
            for (var i = 0; i < missionList.Count; ++i)
            {
                if (missionList[i].starId.Equals(starId))
                {
                    return missionList[i];
                }
            }
        }

        return null;
    }

    public bool CheckProgress(EnumGameProgress progress)
    {
        return playerInfo.progressKeys.Contains(progress);
    }

    /// <summary>
    /// Keeps progressKeys free of duplicates and reports whether anything was added. Like
    /// RemoveProgress, it does not save.
    /// </summary>
    public bool AddProgress(EnumGameProgress progress)
    {
        if (!CheckProgress(progress))
        {
            playerInfo.progressKeys.Add(progress);
            return true;
        }
        return false;
    }

    public bool RemoveProgress(EnumGameProgress progress)
    {
        if (CheckProgress(progress))
        {
            playerInfo.progressKeys.Remove(progress);
            return true;
        }
        return false;
    }

    public bool CheckRoom(string roomName)
    {
        return playerInfo.rooms.Contains(roomName);
    }

    /// <summary>
    /// Adds a room only if it is absent and returns whether it did; the change is not saved here.
    /// </summary>
    public bool AddRoom(string roomName)
    {
        if (!CheckRoom(roomName))
        {
            playerInfo.rooms.Add(roomName);
            return true;
        }
        return false;
    }

    public bool CheckProduct(EnumProduct product)
    {
        return playerInfo.products.ContainsKey(product);
    }
    /// <summary>
    /// Reports ownership, and through isEquip the stored equip state; isEquip is false when the
    /// product is missing.
    /// </summary>
    public bool CheckProduct(EnumProduct product, out bool isEquip)
    {

        if (playerInfo.products.TryGetValue(product, out isEquip))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Does nothing for a product already owned, so it never changes an existing equip state;
    /// UpdateProduct does that.
    /// </summary>
    public void AddProduct(EnumProduct product, bool isEquip = true)
    {
        if (!CheckProduct(product))
        {
            playerInfo.products.Add(product, isEquip);
        }
    }

    /// <summary>
    /// Removing and then adding overwrites the equip state, and it only happens for products
    /// already owned.
    /// </summary>
    public void UpdateProduct(EnumProduct product, bool isEquip = true)
    {
        if (CheckProduct(product))
        {
            playerInfo.products.Remove(product);
            playerInfo.products.Add(product, isEquip);
        }
    }

    public bool CheckDirectorTalk(string key)
    {
        return playerInfo.directorTalks.Contains(key);
    }

    /// <summary>
    /// Adds the key once; unlike the other list mutators here, it saves right away.
    /// </summary>
    public void AddDirectorTalk(string key)
    {
        if (!CheckDirectorTalk(key))
        {
            playerInfo.directorTalks.Add(key);

            //直接進Solar會沒SaveGame
            SaveGame();
        }
    }

    /// <summary>
    /// Counts collected stars whose mission data is marked as completion. Stars missing from the
    /// data view, or stars without mission data, don't count.
    /// </summary>
    public int GetCompletionCollectionCount()
    {
        int count = 0;
        for (var m = 0; m < playerInfo.collectionInfos.Length; ++m)
        {
            foreach (var starInfos in playerInfo.collectionInfos[m])
            {
                var starList = starInfos.Value;
                for (var j = 0; j < starList.Count; j++)
                {
                    var d = Singleton<GoogleDataLinker>.Instance.starGoogleDataView.GetData(starList[j].stardId);
                    if (null != d && null != d.missionData && d.missionData.isCompletion)
                    {
                        count++;
                    }
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Replaces the current hero and heroine talk keys only with non-empty values that differ from
    /// the stored ones. The change stays in memory until the next save.
    /// </summary>
    public void UpdateProgressAvataTalk(ProgressionEditor progressData)
    {
        if (!string.IsNullOrEmpty(progressData.randomTalkHero) && !progressData.randomTalkHero.Equals(playerInfo.currentHeroTalk))
        {
            Instance.playerInfo.currentHeroTalk = progressData.randomTalkHero;
        }

        if (!string.IsNullOrEmpty(progressData.randomTalkLisa) && !progressData.randomTalkLisa.Equals(playerInfo.currentHeroineTalk))
        {
            Instance.playerInfo.currentHeroineTalk = progressData.randomTalkLisa;
        }
    }

    /// <summary>
    /// English maps to EN, and every other system language maps to CHS.
    /// </summary>
    private EnumLanguage GetDefaultLanguage()
    {
        var systemLanguage = Application.systemLanguage;
        switch (systemLanguage)
        {
            case SystemLanguage.English:
                return EnumLanguage.EN;
        }
        return EnumLanguage.CHS;
    }
}

#region save

/// <summary>
/// The serialized save for one player. collectionInfos and missions have no initializer and stay
/// null until InitPlayerInfo runs or a load fills them; the other collections start out empty.
/// </summary>
public class PlayerInfo
{
    public long firstPlayDateTime;

    /// <summary>
    /// Indexed by mission-level tab, five in all when built by InitPlayerInfo; each dictionary maps
    /// a mission group to the stars collected in it.
    /// </summary>
    public Dictionary<string, List<CollectionInfo>>[] collectionInfos;

    public List<MissionInfo>[] missions;
    public EnumMissionLevel currentMission;

    public VoltageState roomVoltageState;
    public string currentRoom;
    public AudioBGM.AudioCallType currentRoomBGM;
    public AudioBGM.AudioCallType currentSpaceBGM;

    public bool isRateUsYes;
    public EnumAsk likeGame;

    /// <summary>
    /// Keyed by the star's starKey; AddDeadInfo adds to it and CheckOwnStarInfo reads it for both
    /// dead star types.
    /// </summary>
    public Dictionary<int, DeadInfo> deadInfos = new Dictionary<int, DeadInfo>();

    public IDictionary<string, List<CollectionInfo>> memoryInfos = new Dictionary<string, List<CollectionInfo>>();
    public string lastStoryId = string.Empty;
    public List<string> storyReportIds = new List<string>();

    public List<int> tutorialStarKeys = new List<int>();
    public List<string> rooms = new List<string>();
    public List<EnumGameProgress> progressKeys = new List<EnumGameProgress>();

    public Dictionary<EnumProduct, bool> products = new Dictionary<EnumProduct, bool>();

    public bool isGetRedeem;
    public bool isRestoreMemory;

    public bool isFoundEarth;
    public int renameStarCount;

    public string lastStarId = string.Empty;
    //---Continue Story
    public string currentHeroTalk = string.Empty;
    public string currentHeroineTalk = string.Empty;

    public List<string> directorTalks = new List<string>();
    //---
    public SubStarType rowScanType;
    /// <summary>
    /// The length of the current streak of rowScanType results, kept up to date by CheckScan.
    /// </summary>
    public int rowScanCount;
    public bool canPlayFreeMode;
    public EnumPostMode postMode;

    //----------STEAM
    public bool showSteamIAP;
    public bool isFirstSteamIAP;
    /// <summary>
    /// Hold scanned star names, so a name scanned again doesn't add an entry.
    /// </summary>
    public HashSet<string> scanedSolarPlanet = new HashSet<string>();
    public HashSet<string> scanedLisaStar = new HashSet<string>();

    public bool isFirstFreeMode = true;

    /// <summary>
    /// Counts every collected entry across all tabs and returns 0 when the tabs were never created.
    /// Memories are not included.
    /// </summary>
    public int totalCollectionCount
    {
        get
        {
            var total = 0;
            if(null == collectionInfos)
            {
                return total;
            }
            for (var m = 0; m < collectionInfos.Length; ++m)
            {
                foreach (var starInfos in collectionInfos[m])
                {
                    total += starInfos.Value.Count;
                }
            }

            return total;
        }
    }

    /// <summary>
    /// Dead stars plus collected stars; memories and Found Solar or Lisa stars are not counted.
    /// </summary>
    public int findStarCount
    {
        get
        {
            return deadInfos.Count + totalCollectionCount;
        }
    }
}

/// <summary>
/// Option settings, stored apart from the player save under their own key. Music and sound start
/// out enabled.
/// </summary>
public class OptionInfo
{
    public EnumLanguage language;
    public EnumDifficultyMode difficultyMode;
    public bool isAskSurvey;
    public bool enableMusic = true;
    public bool enableSound = true;
    public bool hasPendingSilentPlayerReset;  //デバッグプレイヤーでプレイしたけれど、最後にリトライ進行を更新していない(=星を落としていない)
}

/// <summary>
/// Base type that lets GetStarInfo return either a dead-star entry or a collection entry.
/// </summary>
public class StarInfo
{
    public string systemName;
}

public class DeadInfo : StarInfo
{
}

/// <summary>
/// isShow and isNew are separate flags: new entries start with isShow false and isNew true.
/// GetNewCollections and CheckHaveNewStar read isShow, while the new-count methods read isNew.
/// </summary>
public class CollectionInfo : StarInfo
{
    public string stardId;
    public string planetName;
    public bool isShow;
    public bool isNew;
}

public class MissionInfo
{
    public string starId;                //・どの星のミッションか
    public string missionId;             //・どのミッションファイルを参照するか
    public bool isDone;                  //・現在進行中かクリアしているかのフラグ

}

/// <summary>
/// Not created or read anywhere in this class; it holds the same star and planet fields as
/// CollectionInfo.
/// </summary>
[System.Serializable]
public class SolarInfo : StarInfo
{
    public string starId;
    public string planetName;
}
#endregion
