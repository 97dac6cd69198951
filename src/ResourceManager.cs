/*
 * Loads prefabs and sprites by name from Unity Resources folders through one shared instance.
 * Avatars load once, space star prefabs are kept per name, and item and IAP sprite sheets are
 * loaded on each lookup and scanned by sprite name. FreeUnusedResources drops these caches except
 * avatars, and later lookups rebuild what they need.
 */
using SolvoVik.Utilities;
using System.Collections.Generic;
using UnityEngine;

public class ResourceManager : Singleton<ResourceManager>
{
	const string spaceStarsPath = "SpaceStars/";
	const string cutscenePath = "CinemaCutscene/";

	private Dictionary<string, GameObject> spaceStarPrefabs = new Dictionary<string, GameObject>();

	private Sprite[] _CacheAvatars;
	public Sprite[] cacheAvatars
	{
		get
		{
			if (null == _CacheAvatars)
			{
				_CacheAvatars = Resources.LoadAll<Sprite>("Avatar/Avatars");
			}
			return _CacheAvatars;
		}
	}
	public Sprite[][] cacheIAPItemImgs = new Sprite[iapImgCount][];
	const int iapImgCount = 2;
	private Sprite[][] cacheItemImgs = new Sprite[itemImgCount][];
	const int itemImgCount = 3;

	/// <summary>
	/// Nulling the sheet arrays is harmless for later calls because GetItemImg and GetIAPItemImg
	/// recreate them when null.
	/// </summary>
	public void FreeUnusedResources()
	{
		cacheIAPItemImgs = null;
		cacheItemImgs = null;
		spaceStarPrefabs.Clear();
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}

	public GameObject GetStarReportCollPrefab(string starId)
	{
		return Resources.Load<GameObject>("StarReports/" + starId);
	}
	public GameObject GetSpaceStar(string starName)
	{
		GameObject ret = null;
		// A failed load is stored as null, so later calls return null without reloading until
		// FreeUnusedResources clears the dictionary.
		if (!spaceStarPrefabs.TryGetValue(starName, out ret))
		{
			ret = Resources.Load<GameObject>(spaceStarsPath + starName);
			spaceStarPrefabs.Add(starName, ret);
		}
		return ret;
	}

	public Sprite GetAvatarImg(string imgName)
	{
		// Exact, case-sensitive match; the first match wins, and null means no match.
		for (int ix = 0; ix < cacheAvatars.Length; ++ix)
		{
			if (cacheAvatars[ix].name.Equals(imgName))
			{
				return cacheAvatars[ix];
			}
		}
		return null;
	}

	public Sprite GetItemImg(string imgName)
	{
		if (null == cacheItemImgs)
		{
			cacheItemImgs = new Sprite[itemImgCount][];
		}

		// Sheets ItemImg_0 to ItemImg_2 load in order, so a name found in several sheets resolves
		// to the lowest index.
		for (int jx = 0; jx < cacheItemImgs.Length; ++jx)
		{
			cacheItemImgs[jx] = Resources.LoadAll<Sprite>("ItemImgs/ItemImg_" + jx);
			if (null == cacheItemImgs[jx])
			{
				Debug.LogError("Resource GetItemImg null: " + jx);
				continue;
			}
			for (int ix = 0; ix < cacheItemImgs[jx].Length; ++ix)
			{
				if (cacheItemImgs[jx][ix].name.Equals(imgName))
				{
					return cacheItemImgs[jx][ix];
				}
			}
		}
		return null;
	}

	public GameObject GetCutscene(string cutsceneName)
	{
		return Resources.Load<GameObject>(cutscenePath + cutsceneName);
	}

	public GameObject GetCutsceneMovie(string cutsceneMovie)
	{
		return Resources.Load<GameObject>("CutsceneMovies/" + cutsceneMovie);
	}

	public Sprite GetIAPItemImg(string imgName)
	{
		if (null == cacheIAPItemImgs)
		{
			cacheIAPItemImgs = new Sprite[iapImgCount][];
		}

		for (int jx = 0; jx < cacheIAPItemImgs.Length; ++jx)
		{
			cacheIAPItemImgs[jx] = Resources.LoadAll<Sprite>("IAPItemImgs/IAPImgs_" + jx);
			if (null == cacheIAPItemImgs[jx])
			{
				Debug.LogError("Resource GetIAPItemImg null: " + jx);
				continue;
			}
			for (int ix = 0; ix < cacheIAPItemImgs[jx].Length; ++ix)
			{
				if (cacheIAPItemImgs[jx][ix].name.Equals(imgName))
				{
					return cacheIAPItemImgs[jx][ix];
				}
			}
		}
		// If no sheet holds the name, a single sprite at IAPItemImgs/<imgName> is tried.
		return Resources.Load<Sprite>("IAPItemImgs/" + imgName);
	}
}
