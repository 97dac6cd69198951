/// <summary>
/// 座標區域資訊
/// </summary>
[System.Serializable]
public class CoordinateInfo
{
    /// <summary>
    /// Empty keys and cell 0,0 are what GetCoordinateInfo returns for a position outside every
    /// area.
    /// </summary>
    public string areaLocKey = string.Empty;
    public string subAreaLocKey = string.Empty;
    public int areaX;
    public int areaY;
    public bool isHidePos;
    public BoundariesCreater lineLink;
}
