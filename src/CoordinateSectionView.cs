/*
 * Declares the row type for space coordinate areas. Each row gives an area key, a sub-area key,
 * the min and max corners, and a hide-position flag.
 */
using SolvoVik.Utilities.GoogleData;

/// <summary>
/// 太空座標區域的資料
/// </summary>
public class CoordinateSectionView : GoogleDataBase<CoordinateSectionData>
{
}

[System.Serializable]
public class CoordinateSectionData
{
    public string areaLocKey = string.Empty;
    public string subAreaLocKey = string.Empty;
    public float minX;
    public float minY;
    public float maxX;
    public float maxY;
    public bool isHidePos;
}
