/*
 * Serializable row of star and planet values, with a lazily cached mission lookup and a localized
 * description built from the translate key.
 */
using System;
using SolvoVik.Utilities;

[Serializable]
public class StarGoogleData
{
	/// <summary>
	/// Backing cache for missionData, filled on the first read that has a non-empty missionId.
	/// </summary>
	private MissionData _MissionData;
    public string starId = string.Empty;
	public string missionId = string.Empty;
	
	public string starTranslateKey = string.Empty;

	public string starName = string.Empty;

	public int detect;

	public float detectPercent;
    public string systemName = string.Empty;

    public EnumStarType starType;

    public int planetTotal;

    public int planetGood;

    public int planetNumber;

    public int planetDiameter;

    public float planetDiameterBar;

    public int planetMass;

    public float planetMassBar;

    public float planetLight;

    public float planetLightBar;

    public int planetWater;

    public float planetWaterBar;

    public float planetMetal;

    public float planetScore;
		
	public MissionData missionData
	{
		get
		{
			// An empty missionId returns null without touching the cache or the linker.
			if (string.IsNullOrEmpty(missionId))
				return null;
			
			// A null lookup result is not kept, so the lookup repeats on the next read; once a
			// value is cached, a later change to missionId does not refresh it.
			if(_MissionData == null)
				_MissionData = Singleton<GoogleDataLinker>.Instance.missionDataView.GetMissionData(missionId);
			return _MissionData;
		}
	}
	
	/// <summary>
	/// Gets the planet description.
	/// </summary>
	/// <value>The planet description.</value>
	public string planetDescription
	{
		get
		{
			// Nothing is cached here, so each read queries the localization manager with the
			// prefix plus starTranslateKey.
			return TSSingleton<LocalizationManager>.Instance.GetLocalizationString(ConstValue.LOCKEY_PLANETDESCRIPTION + starTranslateKey);
		}
	}
}
