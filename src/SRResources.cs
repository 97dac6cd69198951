/*
 * Exposes a fixed set of project assets as strongly typed static properties of a sealed class that
 * outside code cannot instantiate. The assets are textures, text assets, GUI skins and a few
 * settings objects. Each property reads one slot of the shared __ts_internal_resources collection
 * by a hard-coded index and casts it to TypeSafe.Resource<T>, where T is the asset type that
 * property declares. The indices run from 0 to 137, one property per index. The getters keep no
 * cache, take no lock and call nothing else, so each result depends only on what the slot holds at
 * the moment it is read. Correctness rests on every slot holding a resource of the matching type:
 * a mismatch is not caught at compile time and surfaces as an InvalidCastException at the first
 * read of that property.
 */
using System.Collections.Generic;

public sealed partial class SRResources
{
    /// <summary>
    /// Private const string, so its value is fixed at compile time and it can be read only from
    /// inside this class.
    /// </summary>
    const string _tsInternal = "1.1.1-Unity5";

    /// <summary>
    /// With this private empty constructor and the sealed modifier, no code outside the class can
    /// create or derive an instance, so callers reach the assets only through the static
    /// properties. Deleting it would bring back the implicit public constructor and allow
    /// meaningless instances.
    /// </summary>
    SRResources()
    {
    }

    /// <summary>
    /// Slot 0. The getter only indexes and casts on every call; it does not load or cache the asset
    /// itself. Reading it twice therefore returns whatever the slot holds each time. If the element
    /// is not a Resource&lt;Texture2D&gt;, the call throws InvalidCastException instead of
    /// returning a value of another type.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_CompressVertical { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[0]; } }

    /// <summary>
    /// The TextAsset entries are slots 1, 2, 23, 27, 34, 45, 63, 65, 70, 75, 82, 113, 125 and 127,
    /// scattered among the textures. Each getter's index must stay in step with the collection's
    /// element order. If the elements in slots 1 and 2 traded places, both casts would still
    /// succeed because both are TextAsset, yet IAPManagerConfig and AnalyticsManagerConfig would
    /// silently return each other's asset.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.TextAsset> IAPManagerConfig { get { return (TypeSafe.Resource<UnityEngine.TextAsset>)__ts_internal_resources[1]; } }

    public static TypeSafe.Resource<UnityEngine.TextAsset> AnalyticsManagerConfig { get { return (TypeSafe.Resource<UnityEngine.TextAsset>)__ts_internal_resources[2]; } }

    /// <summary>
    /// The "_Personal" variants occupy slots of their own, like every other property.
    /// Director_CurveClipItem is slot 10, Director_CurveClipItem_Personal is slot 50 and this one
    /// is slot 3, so no getter derives one variant from another.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_CurveClipItem_Hover_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[3]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_AudioItem_Hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[4]; } }

    /// <summary>
    /// Light and Dark variants are separate slots with no shared lookup.
    /// Director_SettingsIcon_Light is slot 5 and Director_SettingsIcon_Dark is slot 106, so a
    /// caller that chooses a theme must pick the matching property itself.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_SettingsIcon_Light { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[5]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_EventItem_Light { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[6]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> DirectorGroupIcon_Light { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[7]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_AudioItem_Selected_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[8]; } }

    /// <summary>
    /// Slot 9, read and cast to Resource&lt;Texture2D&gt; in the same way as its neighbours.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> wx { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[9]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_CurveClipItem { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[10]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_EditIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[11]; } }

    /// <summary>
    /// Slot 12; its unselected counterpart Director_TrackGroupArea_Dark is slot 54. State variants
    /// are independent entries, so swapping one image does not affect the other.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_TrackGroupArea_Dark_Selected { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[12]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_DownArrowIcon_Activated { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[13]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_InspectorIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[14]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> CS_Facebook { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[15]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_SolidKeyframe { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[16]; } }

    /// <summary>
    /// Slots 17 and 18 are GUISkin resources. A skin sitting in a Texture2D slot, or the reverse,
    /// still compiles, because the cast is checked only at runtime; it fails with
    /// InvalidCastException when the affected getter runs.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.GUISkin> Director_LightSkin { get { return (TypeSafe.Resource<UnityEngine.GUISkin>)__ts_internal_resources[17]; } }

    public static TypeSafe.Resource<UnityEngine.GUISkin> Director_DarkSkin { get { return (TypeSafe.Resource<UnityEngine.GUISkin>)__ts_internal_resources[18]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_CurvesIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[19]; } }

    /// <summary>
    /// Slot 20. This is a different slot from logo (slot 99), so the two properties are separate
    /// entries that can hold different textures.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> logo1png { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[20]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Cinema_Suite_Monochrome { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[21]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_ActorGroupIcon_Light { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[22]; } }

    public static TypeSafe.Resource<UnityEngine.TextAsset> RemoteConsole { get { return (TypeSafe.Resource<UnityEngine.TextAsset>)__ts_internal_resources[23]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_HorizontalRescaleIcon_Dark { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[24]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_EditIcon_Hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[25]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_CharacterGroupIcon_Light { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[26]; } }

    public static TypeSafe.Resource<UnityEngine.TextAsset> SocialManagerConfig { get { return (TypeSafe.Resource<UnityEngine.TextAsset>)__ts_internal_resources[27]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Shot_Selected_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[28]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_CurveCanvas_Dark { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[29]; } }

    /// <summary>
    /// Slot 30 holds a DOTween settings object rather than a built-in Unity type, so this getter
    /// casts to DG.Tweening.Core.DOTweenSettings. The file cannot compile without that library's
    /// types. The index-and-cast rule is otherwise the same as for the textures.
    /// </summary>
    public static TypeSafe.Resource<DG.Tweening.Core.DOTweenSettings> DOTweenSettings { get { return (TypeSafe.Resource<DG.Tweening.Core.DOTweenSettings>)__ts_internal_resources[30]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_GlobalItem_Hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[31]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Duration_Playhead { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[32]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_AudioIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[33]; } }

    public static TypeSafe.Resource<UnityEngine.TextAsset> PELTARONativeConfig { get { return (TypeSafe.Resource<UnityEngine.TextAsset>)__ts_internal_resources[34]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_RippleIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[35]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Shot_Selected { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[36]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_PauseIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[37]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_ActorItem_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[38]; } }

    /// <summary>
    /// Slot 39 carries the ConfigurationSetting type. Slots 39, 60 and 114 are the three entries
    /// whose asset type is neither a built-in Unity asset nor the DOTween settings, and they share
    /// the same runtime cast check.
    /// </summary>
    public static TypeSafe.Resource<SolvoVik.Utilities.Configurations.ConfigurationSetting> ConfigurationSetting { get { return (TypeSafe.Resource<SolvoVik.Utilities.Configurations.ConfigurationSetting>)__ts_internal_resources[39]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_LockIcon_Light { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[40]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_CompressVertical_Activated { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[41]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_TrackItem_Selected { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[42]; } }

    /// <summary>
    /// Slot 43; its Light counterpart Director_Icon_Light is slot 134. As with the other theme
    /// pairs, the two slots sit far apart and nothing links them except their names.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Icon_Dark { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[43]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_TrackItem { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[44]; } }

    public static TypeSafe.Resource<UnityEngine.TextAsset> NotificationManagerConfig { get { return (TypeSafe.Resource<UnityEngine.TextAsset>)__ts_internal_resources[45]; } }

    /// <summary>
    /// Slots 46 and 52 are BG1 and BG2, and their "_Personal" forms are slots 101 and 136. A caller
    /// that alternates backgrounds must reference all four properties explicitly.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Track_Sidebar_BG1 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[46]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Resize_Crop_Light { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[47]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_AudioItem_Hover_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[48]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_RefreshIcon_Light { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[49]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_CurveClipItem_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[50]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Box_Select { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[51]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Track_Sidebar_BG2 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[52]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_RefreshIcon_Dark { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[53]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_TrackGroupArea_Dark { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[54]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_GlobalItem_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[55]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_TrackItem_Hover_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[56]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_AddIcon_Activated { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[57]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_FrameBackwardIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[58]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_TrackItem_Selected_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[59]; } }

    /// <summary>
    /// Slot 60. The property name and the cast type differ (AdMediationSetting versus M_Settings).
    /// Renaming either one leaves the lookup unchanged, because the lookup depends only on index
    /// 60.
    /// </summary>
    public static TypeSafe.Resource<M_Settings> AdMediationSetting { get { return (TypeSafe.Resource<M_Settings>)__ts_internal_resources[60]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_ShotIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[61]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_TrackArea_Light { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[62]; } }

    /// <summary>
    /// Slot 63, a TextAsset like the other configuration entries. The getter returns the resource
    /// wrapper and does not parse or inspect the text.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.TextAsset> AnticrackManagerConfig { get { return (TypeSafe.Resource<UnityEngine.TextAsset>)__ts_internal_resources[63]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_ActorItem_Selected_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[64]; } }

    public static TypeSafe.Resource<UnityEngine.TextAsset> AdManagerConfig { get { return (TypeSafe.Resource<UnityEngine.TextAsset>)__ts_internal_resources[65]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_AddIcon_Hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[66]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_GlobalItem { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[67]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_ActorItem_Hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[68]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_TrackItem_Overlay { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[69]; } }

    public static TypeSafe.Resource<UnityEngine.TextAsset> SupplementaryManagerConfig { get { return (TypeSafe.Resource<UnityEngine.TextAsset>)__ts_internal_resources[70]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_AudioItem_Selected { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[71]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Resize_Scale_Light { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[72]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> CS_Twitter { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[73]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_TrackGroup_BG_Selected_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[74]; } }

    public static TypeSafe.Resource<UnityEngine.TextAsset> SMSManagerConfig { get { return (TypeSafe.Resource<UnityEngine.TextAsset>)__ts_internal_resources[75]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_ZoomInIcon_Dark { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[76]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> CS_Youtube { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[77]; } }

    /// <summary>
    /// Slot 78. Cinema_Suite_Monochrome is slot 21, a separate entry, so replacing one texture does
    /// not change the other.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Cinema_Suite { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[78]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_UnlockedIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[79]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_UpArrowIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[80]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_ExpandVertical_Hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[81]; } }

    /// <summary>
    /// Slot 82, a TextAsset. Because the properties are not grouped by asset type, the index inside
    /// the getter is the only reliable way to map a property to its slot.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.TextAsset> CommonConfig { get { return (TypeSafe.Resource<UnityEngine.TextAsset>)__ts_internal_resources[82]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_DownArrowIcon_Hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[83]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_ActorItem_Hover_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[84]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_CompressVertical_Hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[85]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_TrackItem_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[86]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_AltKeyframe { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[87]; } }

    /// <summary>
    /// Slot 88 is a different slot from Director_InspectorIcon (slot 14) despite the similar name.
    /// The two getters read distinct elements and can return different textures.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> InspectorIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[88]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_TrackGroupArea_Light { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[89]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_KeyframeOffset { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[90]; } }

    /// <summary>
    /// Slot 91 is the third GUISkin, alongside slots 17 and 18. A caller using it receives
    /// Resource&lt;GUISkin&gt;, not a Texture2D.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.GUISkin> FakeLoginUISkin { get { return (TypeSafe.Resource<UnityEngine.GUISkin>)__ts_internal_resources[91]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_GlobalItem_Selected { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[92]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_PickerIcon_Hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[93]; } }

    /// <summary>
    /// Slot 94, read and cast to Resource&lt;Texture2D&gt; in the same way as the surrounding
    /// entries.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> qq { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[94]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Resize_Crop_Dark { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[95]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_TrackGroup_BG_Selected { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[96]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_AudioItem { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[97]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_ActorItem { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[98]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> logo { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[99]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_PickerIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[100]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Track_Sidebar_BG1_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[101]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Shot_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[102]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_AddIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[103]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_InspectorIcon_Hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[104]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_MultiGroupIcon_Dark { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[105]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_SettingsIcon_Dark { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[106]; } }

    /// <summary>
    /// Slot 107. The other keyframe images are Director_SolidKeyframe (slot 16),
    /// Director_AltKeyframe (slot 87), Director_KeyframeOffset (slot 90) and
    /// Director_KeyframeBackground (slot 108). Each is looked up on its own.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Keyframe { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[107]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_KeyframeBackground { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[108]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_HorizontalRescaleIcon_Light { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[109]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_CurveClipItem_Selected_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[110]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_StopIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[111]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_CurveClipItem_Selected { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[112]; } }

    public static TypeSafe.Resource<UnityEngine.TextAsset> GameCenterManagerConfig { get { return (TypeSafe.Resource<UnityEngine.TextAsset>)__ts_internal_resources[113]; } }

    /// <summary>
    /// Slot 114 casts to the StaticFontMakerSetting type while the property is named
    /// StaticFontSetting. As with slot 60, only the index ties the property to its element.
    /// </summary>
    public static TypeSafe.Resource<SolvoVik.Utilities.GoogleData.StaticFontMakerSetting> StaticFontSetting { get { return (TypeSafe.Resource<SolvoVik.Utilities.GoogleData.StaticFontMakerSetting>)__ts_internal_resources[114]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_FrameForwardIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[115]; } }

    /// <summary>
    /// Slot 116. The other ExpandVertical state, _Hover, is slot 81, while the CompressVertical
    /// states are 0, 41 and 85. Each state is a separate lookup.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_ExpandVertical_Activated { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[116]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_ZoomOutIcon_Light { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[117]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_GlobalItem_Selected_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[118]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_TrackGroupArea_Light_Selected { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[119]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_MultiGroupIcon_Light { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[120]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_ZoomOutIcon_Dark { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[121]; } }

    /// <summary>
    /// Slot 122, a Dark variant; no Light variant with this name appears among the properties here.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Magnet_Dark { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[122]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_TrackItem_Hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[123]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_RollingIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[124]; } }

    /// <summary>
    /// Slot 125. Although its name shares a prefix with AdMediationSetting (slot 60), this entry is
    /// a TextAsset, so the two getters return different resource types and cannot replace each
    /// other.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.TextAsset> AdMediationProfile { get { return (TypeSafe.Resource<UnityEngine.TextAsset>)__ts_internal_resources[125]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Resize_Scale_Dark { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[126]; } }

    public static TypeSafe.Resource<UnityEngine.TextAsset> HotUpdateManagerConfig { get { return (TypeSafe.Resource<UnityEngine.TextAsset>)__ts_internal_resources[127]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_TrackArea_Dark { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[128]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_DownArrowIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[129]; } }

    /// <summary>
    /// Slot 130, cast to Resource&lt;Texture2D&gt; in the same way as the other images.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> CS_CMF { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[130]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Shot { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[131]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_UpArrowIcon_Activated { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[132]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_PickerIcon_Dark { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[133]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Icon_Light { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[134]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_EventItemBottom_Dark { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[135]; } }

    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Track_Sidebar_BG2_Personal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[136]; } }

    /// <summary>
    /// Slot 137 is the highest index read here, so the shared collection needs at least 138
    /// elements. If it has fewer, this getter, and any other whose index falls past the end, throws
    /// an out-of-range exception when read, not when the class loads.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_EventItem_Dark { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[137]; } }
}
