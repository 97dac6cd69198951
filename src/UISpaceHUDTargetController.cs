using SolvoVik.Utilities;

/// <summary>
/// 太空HUD的目標資訊
/// </summary>
public class UISpaceHUDTargetController : TSBaseBehaviour
{
    /// <summary>
    /// 設定目標星星
    /// </summary>
    public void SetTargetInfo(string starId)
    {
        // TODO(issue 9): show the target star's info
    }

    /// <summary>
    /// 清除目標
    /// </summary>
    public void CleanTargetInfo()
    {
        // TODO(issue 9): show no target
    }

    /// <summary>
    /// 顯示讀取中
    /// </summary>
    public void ShowLoading()
    {
        // TODO(issue 9): the loading effect
    }
}
