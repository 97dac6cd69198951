/*
 * Indexes the rows in datas by star id and by mission id once in Awake, so later lookups are
 * dictionary reads; both getters return null for unknown keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class StarGoogleDataView :  SolvoVik.Utilities.GoogleData.GoogleDataBase<StarGoogleData>
{
    readonly Dictionary<string, StarGoogleData> _starIdDictionary = new Dictionary<string, StarGoogleData>();
    readonly Dictionary<string, StarGoogleData> _missionIdDictionary = new Dictionary<string, StarGoogleData>();

    private void Awake()
    {
        for (var i = 0; i < datas.Count; i++)
        {
            var data = datas[i];
            // Add throws on a repeated or null starId, stopping the indexing of the remaining
            // rows.
            _starIdDictionary.Add(data.starId, data);
            
            // Rows without a mission id stay out of the mission index; a repeated mission id
            // throws.
            if(!string.IsNullOrEmpty(data.missionId))
                _missionIdDictionary.Add(data.missionId, data);

        }
    }

    public StarGoogleData GetData(string starId)
    {
        StarGoogleData starGoogleData;
        // On a miss TryGetValue leaves the out value null, so null means not found.
        _starIdDictionary.TryGetValue(starId, out starGoogleData);
        return starGoogleData;
    }

    //根據mission id 取得GoogleData
    public StarGoogleData GetDataByMissionID(string missionId)
    {
        StarGoogleData starGoogleData;
        _missionIdDictionary.TryGetValue(missionId, out starGoogleData);
        return starGoogleData;
    }
}
