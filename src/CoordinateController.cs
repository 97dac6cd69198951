using SolvoVik.Utilities;

/// <summary>
/// 太空的座標區域Controller
/// </summary>
public class CoordinateController : TSBaseBehaviour
{
    /// <summary>
    /// 取得鏡頭目前所在的座標區域
    /// </summary>
    public CoordinateInfo GetCoordinateInfoForSpace()
    {
        // TODO(issue 9): the coordinate area under the space camera
        return null;
    }
}
