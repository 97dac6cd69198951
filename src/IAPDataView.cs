/*
 * Queries the IAP rows held in datas. GetIAPIDs lists every non-empty iap_id in row order and
 * keeps duplicates. The two lookups return the first row whose id or iap_id matches, or null when
 * none does.
 */
using System;
using System.Collections.Generic;
using SolvoVik.Utilities.GoogleData;
using UnityEngine;

public class IAPDataView : GoogleDataBase<IAPData> {
	public string[] GetIAPIDs() {
        var result = new List<string>();
		var productIDGUID = datas.FindAll(t => { return !string.IsNullOrEmpty(t.iap_id); });
		for (int i = 0; i < productIDGUID.Count; i++)
			result.Add(productIDGUID[i].iap_id);
		return result.ToArray();
	}

	public IAPData GetIAPDataById(string id) {
		return datas.Find(t => { return t.id.Equals(id); });
	}

	public IAPData GetIAPData(string IAPID) {
		return datas.Find(t => { return t.iap_id.Equals(IAPID); });
	}
}
