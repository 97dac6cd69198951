/*
 * Collects the game's fixed strings and numbers. These include a mixer parameter, room names,
 * star, mission and story ids, localization keys and key prefixes, store keys, a capture
 * rectangle, and web and redeem addresses. One key is built from another constant, and the redeem
 * addresses are format strings.
 */
using UnityEngine;

/// <summary>
/// 遊戲常數
/// </summary>
public static class ConstValue
{
    //Audio Mixer
    public const string BGM_MAIN_VOLUME = "BGMMainVolume";

    //Rooms (RoomController.showRooms names)
    public const string FIRSTROOM_NAME = "Tile01_CentralRoom";
    public const string LASTROOM_NAME = "Tile08_OuterSpace";
    public const float HERO_Z = -1f;
    public const float PET_Z = -1.5f;

    //Stars / Missions / Stories
    public const string CAT_STARID = "S_Special_CatsEye";
    public const string DOG_STARID = "S_Special_CanisMajor";
    public const string EARTH_MISSIONID = "M5_Earth";
    public const string FREEMODE_PREMISSIONID = "FREEMODE";
    public const string SERIES_SEASON_1 = "Series_Season1";
    /// <summary>
    /// This is the trigger value that GameController treats as a memory slide cutscene.
    /// </summary>
    public const string STORYTRIGGER_CUTSCENE = "CUTSCENE";
    public const string GLITCH_TURBO_STORYID = "Story_GlitchTurbo";
    public const int DEFAULT_EARTHLIKE_CNT = 452;

    //Localization Keys
    public const string LOCKEY_AVATAR = "Avatar_";
    public const string LOCKEY_EXITGAME = "UINotification_Confirm_ExitGame";
    public const string LOCKEY_EXITMAIN = "UINotification_Confirm_ExitMain";
    public const string LOCKEY_INPUT_REDEEM = "UINotification_Input_Redeem";
    public const string LOCKEY_REDEEM_INPUT_RETRY = "UINotification_Redeem_InputRetry";
    public const string LOCKEY_NOSECTION = "UISpaceHUD_NoSection";
    /// <summary>
    /// These are prefixes rather than full keys; a caller appends an id to them.
    /// </summary>
    public const string LOCKEY_MISSIONHEADER = "MissionHeader_";
    public const string LOCKEY_MISSIONDESCRIPTION = "MissionDescription_";
    public const string LOCKEY_PLANETDESCRIPTION = "PlanetDescription_";
    public const string SYSTEM_STAR_NAME = "UIResults_SystemStar";

    //System Avatar (StoryReportData.dialoguer "Ship")
    public const string SYSTEM_AVATAR_IMG = "Ship";
    /// <summary>
    /// Built at compile time from the avatar prefix, so it equals LOCKEY_AVATAR followed by Ship.
    /// </summary>
    public const string SYSTEM_AVATAR_NAME_LOCKEY = LOCKEY_AVATAR + "Ship";
    public const string DORRARIA = "DORRARIA";

    //IAP
    public const string IAP_STORE_OPUS2 = "IAP_Store_Opus2";
    public const string IAP_THANKFORBUY = "IAP_ThankForBuy";
    public const string IAP_THANKFORFOLLOW = "IAP_ThankForFollow";

    //GIF
    public static readonly Rect CAPTURE_RECT = new Rect(0f, 0f, 1f, 1f);

    //Links
    public const string WEB_LINK = "https://www.opus.example/";
    public const string FACEBOOK_LINK = "https://www.facebook.com/opus.example";
    public const string TWITTER_LINK = "https://twitter.com/opus_example";
    public const string WEIBO_LINK = "https://weibo.com/opusexample";
    public const string MERCH_PINKOI_LINK = "https://www.pinkoi.com/store/opus-example";
    public const string MERCH_DORRARIA_LINK = "https://www.dorraria.example/opus";

    //Redeem ({0}: device, {1}: code / token)
    public const string REGISTER_LINK = "https://redeemservice.example/redeem/register?device={0}";
    /// <summary>
    /// For string.Format: the exchange and claim addresses take two arguments, while the register
    /// address takes one.
    /// </summary>
    public const string REDEEM_EXCHANGE_LINK = "https://redeemservice.example/redeem/exchange?device={0}&code={1}";
    public const string REDEEM_CLAIM_LINK = "https://redeemservice.example/redeem/claim?device={0}&token={1}";
}
