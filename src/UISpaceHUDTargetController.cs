/*
 * The HUD line for the current target. It shows the target star's mission title and coordinates,
 * falls back to a no-mission text when the star or its mission is missing, and shows a bearing in
 * degrees on request.
 */
using SolvoVik.Utilities;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 太空HUD的目標資訊
/// </summary>
public class UISpaceHUDTargetController : TSBaseBehaviour
{
    //目標名稱與座標
    public Text targetText;
    //目標方向
    public Text directText;

    private Animator animator;

    void Awake()
    {
        animator = GetComponent<Animator>();
        // The direction text stays hidden until ShowDirect(true) is called.
        directText.gameObject.SetActive(false);
    }

    /// <summary>
    /// 設定目標星星
    /// </summary>
    public void SetTargetInfo(string starId)
    {
        var starData = Singleton<GoogleDataLinker>.Instance.starGoogleDataView.GetData(starId);
        if (null == starData || null == starData.missionData)
        {
            CleanTargetInfo();
            return;
        }

        var missionData = starData.missionData;
        targetText.text = string.Format("{0}  {1} {2}-{3}", missionData.missionTitle, missionData.missionSection.ToLocalText(), missionData.missionCoordinateX, missionData.missionCoordinateY);
    }

    /// <summary>
    /// 清除目標
    /// </summary>
    public void CleanTargetInfo()
    {
        targetText.text = "UISpaceHUD_NoMission".ToLocalText();
        directText.gameObject.SetActive(false);
    }

    /// <summary>
    /// 顯示讀取中
    /// </summary>
    public void ShowLoading()
    {
        if (null != animator)
        {
            animator.SetTrigger("LOADING");
        }
    }

    /// <summary>
    /// 顯示目標方向
    /// </summary>
    public void ShowDirect(bool isShow)
    {
        directText.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// 目標方向(從畫面中心往上順時針的角度)
    /// </summary>
    public void SetDirect(Vector3 starPos)
    {
        // Atan2(x, y) measures the angle from +y toward +x, which is clockwise from up; adding 360
        // before the modulo keeps the result non-negative, so a star at (-1, 0) gives -90 + 360 =
        // 270.
        int angle = Mathf.RoundToInt(Mathf.Atan2(starPos.x, starPos.y) * Mathf.Rad2Deg + 360f) % 360;
        directText.text = string.Format("{0}°", angle);
    }
}
