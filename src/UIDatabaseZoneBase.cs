/*
 * One titled section of the database. Init loads every CollectionData of a series, sorts the rows,
 * creates an item for each row across the grid columns, and counts the rows that have saved info.
 * UpdateItemBases then refreshes every item and reports whether any save data changed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;

public class UIDatabaseZoneBase : MonoBehaviour
{
    public Text titleText;
    public Transform[] gridColumns = new Transform[2];
    public GameObject itemPrefab;// item 生成用

    [HideInInspector]
    public List<UIDatabaseItemBase> itemBases = new List<UIDatabaseItemBase>();
    [HideInInspector]
    public int completeMissionCnt;

    public int Init(string series, Action<GameObject> selectCallback)
    {
        List<CollectionData> collectionDatas = GoogleDataLinker.Instance.collectionDataView.GetCollectionDatasBySeries(series);
        if (collectionDatas == null)
        {
            Debug.LogError("UIDatabaseZoneBase collectionDatas null: " + series);
            // Returns without creating any items.
            return completeMissionCnt;
        }

        titleText.text = LocalizationManager.Instance.GetLocalizationString(series);
        // Sorted by index so the column order follows the data's index field, not the order the
        // rows were loaded.
        collectionDatas.Sort((CollectionData a, CollectionData b) => { return a.index.CompareTo(b.index); });// 重新排列

        for (int i = 0; i < collectionDatas.Count; i++)
        {
            // Items are dealt round-robin: with two columns, rows 0, 2, 4 go to column 0 and rows
            // 1, 3 go to column 1.
            int colIndex = i % gridColumns.Length;// 依序分配到各欄
            if (gridColumns[colIndex] == null)
            {
                Debug.LogError("UIDatabaseZoneBase gridColumns null: " + colIndex);
                continue;
            }

            GameObject itemObj = itemPrefab.InstantiateForUGUI(gridColumns[colIndex]);
            UIDatabaseItemBase itemBase = itemObj.GetComponent<UIDatabaseItemBase>();
            if (itemBase == null)
            {
                Debug.LogError("UIDatabaseZoneBase itemBase null: " + i);
                // The created object stays in the column but is not added to itemBases, so it is
                // never updated.
                continue;
            }

            itemBase.Init(collectionDatas[i], selectCallback);

            // 判斷是否有任務紀錄
            CollectionInfo info = SaveInfoManager.Instance.GetCollectionInfo(collectionDatas[i].id);
            if (info == null)
            {
                // 秘密記錄
                info = SaveInfoManager.Instance.GetMemoryInfo(collectionDatas[i].id);
            }
            if (info != null)
            {
                completeMissionCnt++;
            }

            itemBases.Add(itemBase);
        }

        return completeMissionCnt;
    }

    // 更新資料
    public bool UpdateItemBases(bool isEntry)
    {
        bool saveGame = false;

        // No early exit, so every item is refreshed even after one has already reported a change.
        for (int i = 0; i < itemBases.Count; i++)
        {
            if (itemBases[i].UpdateData(isEntry))
            {
                saveGame = true;
            }
        }

        // True if any item cleared a new flag, which tells the caller to save.
        return saveGame;
    }
}
