/*
 * Filters the CollectionData rows in the inherited datas list by star group, by series or by id,
 * returning new lists or a single row.
 */
using System;
using System.Collections.Generic;
using SolvoVik.Utilities.GoogleData;
using UnityEngine;

public class CollectionDataView : GoogleDataBase<CollectionData> {
	public List<CollectionData> GetCollectionDatas(EnumStarGroup tab) {
		return datas.FindAll(t => {
			return t.group == tab;
		});
	}

	public List<CollectionData> GetCollectionDatasBySeries(string series) {
		return datas.FindAll(t => {
			// An ordinal, case-sensitive match; a row whose series is null would throw here.
			return t.series.Equals(series);
		});
	}

	/// <summary>
	/// Returns the first row with that id if ids repeat, or null when none matches.
	/// </summary>
	public CollectionData GetCollectionData(string id) {
		return datas.Find(t => {
			return t.id == id;
		});
	}
}

[System.Serializable]
public class CollectionData {
	public int		index;
	public EnumStarGroup	group;
	public string	id = string.Empty;
	public string	series = string.Empty;
	public string	type = string.Empty;
	public string	typeLock = string.Empty;
    public string bgm = string.Empty;
}
