/*
 * Divides space into rectangular areas and converts between space positions and grid cells inside
 * them. Awake builds one hidden child per section entry, each with min and max corner children,
 * and stores it in a list parallel to the section data. Index i in both lists therefore describes
 * the same area. Lookups test positions against the corners' local positions and try the areas in
 * list order, so where two areas overlap the first match wins.
 */
using System.Collections.Generic;
using SolvoVik.Utilities;
using UnityEngine;

/// <summary>
/// 太空的座標區域Controller
/// </summary>
public class CoordinateController : TSBaseBehaviour
{
    //一格座標的大小
    public float coordinateUnit = 1f;

    /// <summary>
    /// Found on a parent in Awake; it supplies the camera position for GetCoordinateInfoForSpace.
    /// </summary>
    private SpaceController spaceCtrl;
    /// <summary>
    /// These are parallel lists: coordinateBases[i] and sectionDatas[i] describe the same area and
    /// must be added together.
    /// </summary>
    private readonly List<CoordinateBase> coordinateBases = new List<CoordinateBase>();
    private readonly List<CoordinateSectionData> sectionDatas = new List<CoordinateSectionData>();

    void Awake()
    {
        spaceCtrl = GetComponentInParent<SpaceController>();

        // A section data component is added to this object, and each of its entries becomes one
        // area object named by its area key.
        var sectionView = gameObject.AddComponent<CoordinateSectionView>();
        for (int i = 0; i < sectionView.datas.Count; i++)
        {
            var data = sectionView.datas[i];
            var coordinate = new GameObject(data.areaLocKey).AddComponent<CoordinateBase>();
            coordinate.transform.SetParent(cacheTrans, false);
            coordinate.minPoint = new GameObject("minPoint").transform;
            coordinate.minPoint.SetParent(coordinate.transform, false);
            coordinate.minPoint.localPosition = new Vector3(data.minX, data.minY, 0f);
            coordinate.maxPoint = new GameObject("maxPoint").transform;
            coordinate.maxPoint.SetParent(coordinate.transform, false);
            coordinate.maxPoint.localPosition = new Vector3(data.maxX, data.maxY, 0f);
            // Hidden until ShowSectionLines turns it on.
            coordinate.gameObject.SetActive(false);

            coordinateBases.Add(coordinate);
            sectionDatas.Add(data);
        }
    }

    /// <summary>
    /// 取得鏡頭目前所在的座標區域
    /// </summary>
    public CoordinateInfo GetCoordinateInfoForSpace()
    {
        return GetCoordinateInfo(spaceCtrl.cameraPos);
    }

    /// <summary>
    /// 取得太空位置所在的座標區域 (不在任何區域時是無區域)
    /// </summary>
    public CoordinateInfo GetCoordinateInfo(Vector3 spacePos)
    {
        var info = new CoordinateInfo();
        // When no area contains the point, the info keeps empty keys and cell 0,0.
        int idx = GetSectionIndex(spacePos);
        if (idx < 0)
        {
            return info;
        }

        var data = sectionDatas[idx];
        var minPos = coordinateBases[idx].minPoint.localPosition;
        info.areaLocKey = data.areaLocKey;
        info.subAreaLocKey = data.subAreaLocKey;
        // The cell index counts whole units from the area's min corner. For example, min x 10,
        // unit 2 and x 15.3 give floor(2.65) = 2.
        info.areaX = Mathf.FloorToInt((spacePos.x - minPos.x) / coordinateUnit);
        info.areaY = Mathf.FloorToInt((spacePos.y - minPos.y) / coordinateUnit);
        info.isHidePos = data.isHidePos;
        return info;
    }

    /// <summary>
    /// 座標區域中一格座標的中心位置
    /// </summary>
    public bool TryGetSpacePos(string areaLocKey, int areaX, int areaY, out Vector3 spacePos)
    {
        spacePos = Vector3.zero;
        // Takes the first section with this key; if there is none, the method returns false and a
        // zero vector.
        int idx = sectionDatas.FindIndex(t => t.areaLocKey.Equals(areaLocKey));
        if (idx < 0)
        {
            return false;
        }

        var minPos = coordinateBases[idx].minPoint.localPosition;
        // The cell centre is the min corner plus (cell + 0.5) units. For example, min x 10, unit 2
        // and cell 2 give 10 + 2.5 × 2 = 15, which GetCoordinateInfo maps back to cell 2.
        spacePos = new Vector3(minPos.x + (areaX + 0.5f) * coordinateUnit, minPos.y + (areaY + 0.5f) * coordinateUnit, 0f);
        return true;
    }

    /// <summary>
    /// 全部座標區域的範圍
    /// </summary>
    public void GetSpaceRange(out Vector3 rangeMin, out Vector3 rangeMax)
    {
        rangeMin = Vector3.zero;
        rangeMax = Vector3.zero;
        // Builds the union box of all areas with z fixed at 0; the first area seeds it. With no
        // areas, both outputs stay zero.
        for (int i = 0; i < coordinateBases.Count; i++)
        {
            var minPos = coordinateBases[i].minPoint.localPosition;
            var maxPos = coordinateBases[i].maxPoint.localPosition;
            if (i == 0)
            {
                rangeMin = minPos;
                rangeMax = maxPos;
            }
            else
            {
                rangeMin = new Vector3(Mathf.Min(rangeMin.x, minPos.x), Mathf.Min(rangeMin.y, minPos.y), 0f);
                rangeMax = new Vector3(Mathf.Max(rangeMax.x, maxPos.x), Mathf.Max(rangeMax.y, maxPos.y), 0f);
            }
        }
    }

    /// <summary>
    /// 顯示座標區域的邊線
    /// </summary>
    public void ShowSectionLines(string areaLocKey, bool isShow)
    {
        for (int i = 0; i < coordinateBases.Count; i++)
        {
            // Shows only the named area's lines and hides the rest; isShow false hides them all.
            coordinateBases[i].gameObject.SetActive(isShow && sectionDatas[i].areaLocKey.Equals(areaLocKey));
        }
    }

    private int GetSectionIndex(Vector3 spacePos)
    {
        for (int i = 0; i < coordinateBases.Count; i++)
        {
            var minPos = coordinateBases[i].minPoint.localPosition;
            var maxPos = coordinateBases[i].maxPoint.localPosition;
            // Min edges are inclusive and max edges exclusive, so a point on a shared border
            // belongs to the area whose min edge it lies on.
            if (spacePos.x >= minPos.x && spacePos.x < maxPos.x && spacePos.y >= minPos.y && spacePos.y < maxPos.y)
            {
                return i;
            }
        }
        // -1 means the point lies outside every area.
        return -1;
    }
}
