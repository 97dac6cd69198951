using UnityEngine;

/// <summary>
/// AdMediationSetting 的資料
/// </summary>
public class M_Settings : ScriptableObject
{
}
