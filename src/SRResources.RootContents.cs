public sealed partial class SRResources
{
    /// <summary>
    /// Each property here returns the wrapper stored at a fixed position in the root resource list
    /// declared below, so the index must match that list's order. For example, 138 selects the
    /// 139th initializer, which is the Texture2D entry named "Director_Shot_Hover". If the list is
    /// reordered without updating these indices, a property returns the wrong asset, or throws
    /// InvalidCastException when the entry at that position was built with a different generic
    /// type.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Shot_Hover
    {
        // The getter only reads and casts a list element. It loads nothing and creates nothing, so
        // every read returns the same wrapper instance that sits in the list.
        get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[138]; }
    }
    /// <summary>
    /// Index 139 is the entry directly after Director_Shot_Hover in the initializer, and it is
    /// built as Resource&lt;Texture2D&gt;, so this cast succeeds.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_AudioItem_Personal
    {
        get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[139]; }
    }
    /// <summary>
    /// Unlike its neighbours, this property is typed as a TextAsset resource. The cast at index 140
    /// only works because that entry is constructed as Resource&lt;TextAsset&gt;; casting it to the
    /// Texture2D form would throw at run time.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.TextAsset> LoginManagerConfig
    {
        // The declared property type, the cast and the generic argument of entry 140 must all be
        // changed together if the asset type changes.
        get { return (TypeSafe.Resource<UnityEngine.TextAsset>)__ts_internal_resources[140]; }
    }
    /// <summary>
    /// Index 141 follows LoginManagerConfig in the list; the indices here run in the same order as
    /// the entries from 138 to 152.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Magnet_Light
    {
        get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[141]; }
    }
    /// <summary>
    /// The value 142 is fixed at compile time, so inserting a new entry anywhere before position
    /// 142 shifts this asset and every later one by one place.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_PickerIcon_Light
    {
        get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[142]; }
    }
    /// <summary>
    /// The entry at 143 in the initializer is Director_CurveClipItem_Hover, matching the property
    /// name.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_CurveClipItem_Hover
    {
        get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[143]; }
    }
    /// <summary>
    /// Index 144 holds the "_Personal" variant, which is a separate entry from
    /// Director_GlobalItem_Hover earlier in the list; the two are not linked by any code here.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_GlobalItem_Hover_Personal
    {
        get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[144]; }
    }
    /// <summary>
    /// Index 145 is the Light variant; the Dark counterpart appears elsewhere in the list and has
    /// no property in this block.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_CurveCanvas_Light
    {
        get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[145]; }
    }
    /// <summary>
    /// Index 146 is the entry named Director_Playhead. Director_Duration_Playhead is a different,
    /// earlier entry.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Playhead
    {
        get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[146]; }
    }
    /// <summary>
    /// Index 147 reads the hover variant; the plain and activated arrow icons sit at other
    /// positions in the same list.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_UpArrowIcon_Hover
    {
        get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[147]; }
    }
    /// <summary>
    /// Index 148 is the personal hover variant, ten places after Director_Shot_Hover at 138.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_Shot_Hover_Personal
    {
        get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[148]; }
    }
    /// <summary>
    /// Index 149 is the plain ExpandVertical entry; its hover and activated forms are separate
    /// entries earlier in the list.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_ExpandVertical
    {
        get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[149]; }
    }
    /// <summary>
    /// Index 150 is built as Resource&lt;Texture2D&gt;, which matches this cast.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_ActorItem_Selected
    {
        get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[150]; }
    }
    /// <summary>
    /// Index 151 is the second-to-last root entry.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_PlayIcon
    {
        get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[151]; }
    }
    /// <summary>
    /// Index 152 is the last entry of the root list, which has 153 elements (0 to 152). An entry
    /// appended after it would take index 153.
    /// </summary>
    public static TypeSafe.Resource<UnityEngine.Texture2D> Director_ZoomInIcon_Light
    {
        // Reading an index beyond the list's end would throw ArgumentOutOfRangeException from the
        // read-only collection's indexer, so a new property must point at an existing position.
        get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[152]; }
    }

    /// <summary>
    /// Returns only the 153 root-level entries, without the nested groups' resources;
    /// GetContentsRecursive adds those. The result is the field itself rather than a copy, so every
    /// caller shares one read-only instance.
    /// </summary>
    public static System.Collections.Generic.IList<TypeSafe.IResource> GetContents()
    {
        // The collection is a ReadOnlyCollection, so a caller that tries Add, Remove or an index
        // set through the returned IList gets NotSupportedException instead of changing the shared
        // list.
        return __ts_internal_resources;
    }

    /// <summary>
    /// Initializer order defines the indices that the properties cast by position, so reordering,
    /// inserting or removing entries means updating those indices. Every entry is constructed with
    /// the same string passed twice. The as-conversion cannot yield null because
    /// ReadOnlyCollection&lt;T&gt; implements IList&lt;T&gt;. The list holds mixed types
    /// (Texture2D, TextAsset, GUISkin and several settings types), so callers that need one type
    /// should use the generic GetContents overloads.
    /// </summary>
    private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(new TypeSafe.IResource[] {
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_CompressVertical", "Director_CompressVertical"),
        new TypeSafe.Resource<UnityEngine.TextAsset>("IAPManagerConfig", "IAPManagerConfig"),
        new TypeSafe.Resource<UnityEngine.TextAsset>("AnalyticsManagerConfig", "AnalyticsManagerConfig"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_CurveClipItem_Hover_Personal", "Director_CurveClipItem_Hover_Personal"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_AudioItem_Hover", "Director_AudioItem_Hover"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_SettingsIcon_Light", "Director_SettingsIcon_Light"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_EventItem_Light", "Director_EventItem_Light"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("DirectorGroupIcon_Light", "DirectorGroupIcon_Light"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_AudioItem_Selected_Personal", "Director_AudioItem_Selected_Personal"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("wx", "wx"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_CurveClipItem", "Director_CurveClipItem"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_EditIcon", "Director_EditIcon"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_TrackGroupArea_Dark_Selected", "Director_TrackGroupArea_Dark_Selected"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_DownArrowIcon_Activated", "Director_DownArrowIcon_Activated"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_InspectorIcon", "Director_InspectorIcon"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("CS_Facebook", "CS_Facebook"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_SolidKeyframe", "Director_SolidKeyframe"),
        new TypeSafe.Resource<UnityEngine.GUISkin>("Director_LightSkin", "Director_LightSkin"),
        new TypeSafe.Resource<UnityEngine.GUISkin>("Director_DarkSkin", "Director_DarkSkin"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_CurvesIcon", "Director_CurvesIcon"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("logo1.png", "logo1.png"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Cinema Suite Monochrome", "Cinema Suite Monochrome"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_ActorGroupIcon_Light", "Director_ActorGroupIcon_Light"),
        new TypeSafe.Resource<UnityEngine.TextAsset>("RemoteConsole", "RemoteConsole"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_HorizontalRescaleIcon_Dark", "Director_HorizontalRescaleIcon_Dark"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_EditIcon_Hover", "Director_EditIcon_Hover"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_CharacterGroupIcon_Light", "Director_CharacterGroupIcon_Light"),
        new TypeSafe.Resource<UnityEngine.TextAsset>("SocialManagerConfig", "SocialManagerConfig"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Shot_Selected_Personal", "Director_Shot_Selected_Personal"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_CurveCanvas_Dark", "Director_CurveCanvas_Dark"),
        new TypeSafe.Resource<DG.Tweening.Core.DOTweenSettings>("DOTweenSettings", "DOTweenSettings"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_GlobalItem_Hover", "Director_GlobalItem_Hover"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Duration_Playhead", "Director_Duration_Playhead"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_AudioIcon", "Director_AudioIcon"),
        new TypeSafe.Resource<UnityEngine.TextAsset>("PELTARONativeConfig", "PELTARONativeConfig"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_RippleIcon", "Director_RippleIcon"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Shot_Selected", "Director_Shot_Selected"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_PauseIcon", "Director_PauseIcon"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_ActorItem_Personal", "Director_ActorItem_Personal"),
        new TypeSafe.Resource<SolvoVik.Utilities.Configurations.ConfigurationSetting>("ConfigurationSetting", "ConfigurationSetting"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_LockIcon_Light", "Director_LockIcon_Light"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_CompressVertical_Activated", "Director_CompressVertical_Activated"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_TrackItem_Selected", "Director_TrackItem_Selected"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Icon_Dark", "Director_Icon_Dark"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_TrackItem", "Director_TrackItem"),
        new TypeSafe.Resource<UnityEngine.TextAsset>("NotificationManagerConfig", "NotificationManagerConfig"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Track_Sidebar_BG1", "Director_Track_Sidebar_BG1"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Resize_Crop_Light", "Director_Resize_Crop_Light"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_AudioItem_Hover_Personal", "Director_AudioItem_Hover_Personal"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_RefreshIcon_Light", "Director_RefreshIcon_Light"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_CurveClipItem_Personal", "Director_CurveClipItem_Personal"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Box_Select", "Director_Box_Select"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Track_Sidebar_BG2", "Director_Track_Sidebar_BG2"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_RefreshIcon_Dark", "Director_RefreshIcon_Dark"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_TrackGroupArea_Dark", "Director_TrackGroupArea_Dark"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_GlobalItem_Personal", "Director_GlobalItem_Personal"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_TrackItem_Hover_Personal", "Director_TrackItem_Hover_Personal"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_AddIcon_Activated", "Director_AddIcon_Activated"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_FrameBackwardIcon", "Director_FrameBackwardIcon"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_TrackItem_Selected_Personal", "Director_TrackItem_Selected_Personal"),
        new TypeSafe.Resource<M_Settings>("AdMediationSetting", "AdMediationSetting"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_ShotIcon", "Director_ShotIcon"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_TrackArea_Light", "Director_TrackArea_Light"),
        new TypeSafe.Resource<UnityEngine.TextAsset>("AnticrackManagerConfig", "AnticrackManagerConfig"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_ActorItem_Selected_Personal", "Director_ActorItem_Selected_Personal"),
        new TypeSafe.Resource<UnityEngine.TextAsset>("AdManagerConfig", "AdManagerConfig"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_AddIcon_Hover", "Director_AddIcon_Hover"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_GlobalItem", "Director_GlobalItem"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_ActorItem_Hover", "Director_ActorItem_Hover"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_TrackItem_Overlay", "Director_TrackItem_Overlay"),
        new TypeSafe.Resource<UnityEngine.TextAsset>("SupplementaryManagerConfig", "SupplementaryManagerConfig"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_AudioItem_Selected", "Director_AudioItem_Selected"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Resize_Scale_Light", "Director_Resize_Scale_Light"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("CS_Twitter", "CS_Twitter"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_TrackGroup_BG_Selected_Personal", "Director_TrackGroup_BG_Selected_Personal"),
        new TypeSafe.Resource<UnityEngine.TextAsset>("SMSManagerConfig", "SMSManagerConfig"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_ZoomInIcon_Dark", "Director_ZoomInIcon_Dark"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("CS_Youtube", "CS_Youtube"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Cinema Suite", "Cinema Suite"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_UnlockedIcon", "Director_UnlockedIcon"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_UpArrowIcon", "Director_UpArrowIcon"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_ExpandVertical_Hover", "Director_ExpandVertical_Hover"),
        new TypeSafe.Resource<UnityEngine.TextAsset>("CommonConfig", "CommonConfig"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_DownArrowIcon_Hover", "Director_DownArrowIcon_Hover"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_ActorItem_Hover_Personal", "Director_ActorItem_Hover_Personal"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_CompressVertical_Hover", "Director_CompressVertical_Hover"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_TrackItem_Personal", "Director_TrackItem_Personal"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_AltKeyframe", "Director_AltKeyframe"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("InspectorIcon", "InspectorIcon"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_TrackGroupArea_Light", "Director_TrackGroupArea_Light"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_KeyframeOffset", "Director_KeyframeOffset"),
        new TypeSafe.Resource<UnityEngine.GUISkin>("FakeLoginUISkin", "FakeLoginUISkin"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_GlobalItem_Selected", "Director_GlobalItem_Selected"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_PickerIcon_Hover", "Director_PickerIcon_Hover"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("qq", "qq"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Resize_Crop_Dark", "Director_Resize_Crop_Dark"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_TrackGroup_BG_Selected", "Director_TrackGroup_BG_Selected"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_AudioItem", "Director_AudioItem"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_ActorItem", "Director_ActorItem"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("logo", "logo"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_PickerIcon", "Director_PickerIcon"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Track_Sidebar_BG1_Personal", "Director_Track_Sidebar_BG1_Personal"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Shot_Personal", "Director_Shot_Personal"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_AddIcon", "Director_AddIcon"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_InspectorIcon_Hover", "Director_InspectorIcon_Hover"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_MultiGroupIcon_Dark", "Director_MultiGroupIcon_Dark"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_SettingsIcon_Dark", "Director_SettingsIcon_Dark"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Keyframe", "Director_Keyframe"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_KeyframeBackground", "Director_KeyframeBackground"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_HorizontalRescaleIcon_Light", "Director_HorizontalRescaleIcon_Light"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_CurveClipItem_Selected_Personal", "Director_CurveClipItem_Selected_Personal"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_StopIcon", "Director_StopIcon"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_CurveClipItem_Selected", "Director_CurveClipItem_Selected"),
        new TypeSafe.Resource<UnityEngine.TextAsset>("GameCenterManagerConfig", "GameCenterManagerConfig"),
        new TypeSafe.Resource<SolvoVik.Utilities.GoogleData.StaticFontMakerSetting>("StaticFontSetting", "StaticFontSetting"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_FrameForwardIcon", "Director_FrameForwardIcon"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_ExpandVertical_Activated", "Director_ExpandVertical_Activated"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_ZoomOutIcon_Light", "Director_ZoomOutIcon_Light"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_GlobalItem_Selected_Personal", "Director_GlobalItem_Selected_Personal"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_TrackGroupArea_Light_Selected", "Director_TrackGroupArea_Light_Selected"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_MultiGroupIcon_Light", "Director_MultiGroupIcon_Light"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_ZoomOutIcon_Dark", "Director_ZoomOutIcon_Dark"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Magnet_Dark", "Director_Magnet_Dark"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_TrackItem_Hover", "Director_TrackItem_Hover"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_RollingIcon", "Director_RollingIcon"),
        new TypeSafe.Resource<UnityEngine.TextAsset>("AdMediationProfile", "AdMediationProfile"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Resize_Scale_Dark", "Director_Resize_Scale_Dark"),
        new TypeSafe.Resource<UnityEngine.TextAsset>("HotUpdateManagerConfig", "HotUpdateManagerConfig"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_TrackArea_Dark", "Director_TrackArea_Dark"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_DownArrowIcon", "Director_DownArrowIcon"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("CS_CMF", "CS_CMF"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Shot", "Director_Shot"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_UpArrowIcon_Activated", "Director_UpArrowIcon_Activated"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_PickerIcon_Dark", "Director_PickerIcon_Dark"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Icon_Light", "Director_Icon_Light"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_EventItemBottom_Dark", "Director_EventItemBottom_Dark"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Track_Sidebar_BG2_Personal", "Director_Track_Sidebar_BG2_Personal"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_EventItem_Dark", "Director_EventItem_Dark"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Shot_Hover", "Director_Shot_Hover"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_AudioItem_Personal", "Director_AudioItem_Personal"),
        new TypeSafe.Resource<UnityEngine.TextAsset>("LoginManagerConfig", "LoginManagerConfig"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Magnet_Light", "Director_Magnet_Light"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_PickerIcon_Light", "Director_PickerIcon_Light"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_CurveClipItem_Hover", "Director_CurveClipItem_Hover"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_GlobalItem_Hover_Personal", "Director_GlobalItem_Hover_Personal"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_CurveCanvas_Light", "Director_CurveCanvas_Light"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Playhead", "Director_Playhead"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_UpArrowIcon_Hover", "Director_UpArrowIcon_Hover"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_Shot_Hover_Personal", "Director_Shot_Hover_Personal"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_ExpandVertical", "Director_ExpandVertical"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_ActorItem_Selected", "Director_ActorItem_Selected"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_PlayIcon", "Director_PlayIcon"),
        new TypeSafe.Resource<UnityEngine.Texture2D>("Director_ZoomInIcon_Light", "Director_ZoomInIcon_Light"),
    }) as System.Collections.Generic.IList<TypeSafe.IResource>;

    /// <summary>
    /// A null value means the combined list has not been built yet. It is filled once by
    /// GetContentsRecursive and reused afterwards. Nothing in this file sets it back to null, so
    /// later changes to the nested groups are not reflected after the first call.
    /// </summary>
    private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_recursiveLookupCache = null;

    /// <summary>
    /// Returns the root entries followed by the recursive contents of each nested group, building
    /// the combined list on the first call and returning the cached list on later calls.
    /// </summary>
    public static System.Collections.Generic.IList<TypeSafe.IResource> GetContentsRecursive()
    {
        // The null test is the only guard, so the first call pays the cost of every nested
        // GetContentsRecursive call, and later calls return immediately.
        if (__ts_internal_recursiveLookupCache == null)
        {
            // The combined list is assembled in a local variable and stored in the cache only
            // after every AddRange has finished. If a nested call throws, the cache stays null and
            // the next call starts over rather than keeping a partial list.
            var recursiveCollection = new System.Collections.Generic.List<TypeSafe.IResource>();
            // Root entries go in first, so positions 0 to 152 of the combined list match the root
            // indices. For example, Director_Shot_Hover is at 138 in both lists.
            recursiveCollection.AddRange(SRResources.GetContents());
            // LoFiPalettes entries follow the 153 root entries, so its first element lands at
            // position 153 of the combined list. The call uses that group's own recursive method
            // and its own cache, not this one.
            recursiveCollection.AddRange(SRResources.LoFiPalettes.GetContentsRecursive());
            // Each later group starts where the previous one ended, so an entry's position in the
            // combined list depends on the sizes of all the groups added before it.
            recursiveCollection.AddRange(SRResources.InstagramFast.GetContentsRecursive());
            recursiveCollection.AddRange(SRResources.SpaceStars.GetContentsRecursive());
            recursiveCollection.AddRange(SRResources.MissionItemImgPrefabs.GetContentsRecursive());
            // Groups are added one after another in the order written, and AddRange keeps each
            // group's internal order. Moving one of these lines shifts the positions of every
            // entry after it.
            recursiveCollection.AddRange(SRResources.StarReports.GetContentsRecursive());
            recursiveCollection.AddRange(SRResources.IAPAvatar.GetContentsRecursive());
            recursiveCollection.AddRange(SRResources.CinemaCutscene.GetContentsRecursive());
            // Any nested classes declared inside UI are included only if UI's own
            // GetContentsRecursive adds them, because this method goes just one level down.
            recursiveCollection.AddRange(SRResources.UI.GetContentsRecursive());
            recursiveCollection.AddRange(SRResources.Avatar.GetContentsRecursive());
            recursiveCollection.AddRange(SRResources.UIModeIcons.GetContentsRecursive());
            // Group sizes are not checked, so a group that returns an empty list adds nothing and
            // leaves the positions of later entries unchanged.
            recursiveCollection.AddRange(SRResources.Prefabs.GetContentsRecursive());
            // StarReports_BG is a separate nested class from StarReports, and it is added here
            // after several other groups, not next to it.
            recursiveCollection.AddRange(SRResources.StarReports_BG.GetContentsRecursive());
            recursiveCollection.AddRange(SRResources.Misc.GetContentsRecursive());
            // Fonts is added like every other group, so font assets end up in the same mixed-type
            // list and are separated only by the generic overloads.
            recursiveCollection.AddRange(SRResources.Fonts.GetContentsRecursive());
            recursiveCollection.AddRange(SRResources.IAPItemImgs.GetContentsRecursive());
            recursiveCollection.AddRange(SRResources.CutsceneMovies.GetContentsRecursive());
            // ItemImgs is the last of the 17 nested groups, so its entries end the combined list.
            recursiveCollection.AddRange(SRResources.ItemImgs.GetContentsRecursive());
            // The cache is assigned only at this point, after the whole list is complete.
            __ts_internal_recursiveLookupCache = recursiveCollection;
        }

        // After the first call, every call returns this same List instance.
        return __ts_internal_recursiveLookupCache;
    }

    /// <summary>
    /// Typed view of the root entries only. The constraint allows any UnityEngine.Object subtype,
    /// such as Texture2D, TextAsset or GUISkin. The method returns a new List on each call, built
    /// from the shared root list.
    /// </summary>
    public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : UnityEngine.Object
    {
        // The filtering is done by TypeSafeUtil.GetResourcesOfType; this method only decides which
        // list it receives. Because that is the root list, nested groups' assets of the requested
        // type are not included.
        return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(SRResources.GetContents());
    }

    /// <summary>
    /// Same filtering as the overload above, applied to the combined list. On first use it triggers
    /// the cache build in GetContentsRecursive.
    /// </summary>
    public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : UnityEngine.Object
    {
        // Because the input is the cached combined list, the results come out in combined order:
        // root matches first, then matches from each nested group in the order they were appended.
        return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(SRResources.GetContentsRecursive());
    }

    /// <summary>
    /// Passes only the root entries to TypeSafeUtil.UnloadAll, so resources held by the nested
    /// groups are not affected. UnloadAllRecursive covers those.
    /// </summary>
    public static void UnloadAll()
    {
        // Calling this does not clear or rebuild either list, so the properties keep returning the
        // same wrapper objects afterwards.
        TypeSafe.TypeSafeUtil.UnloadAll(SRResources.GetContents());
    }

    /// <summary>
    /// Unloads the root entries and every nested group's entries in one call. If the combined list
    /// does not exist yet, this first builds it through GetContentsRecursive.
    /// </summary>
    public static void UnloadAllRecursive()
    {
        // The combined list comes from the cache, so it covers exactly the groups listed in
        // GetContentsRecursive, in that order.
        TypeSafe.TypeSafeUtil.UnloadAll(SRResources.GetContentsRecursive());
    }

    public sealed partial class LoFiPalettes
    {
        /// <summary>
        /// The private constructor stops code outside this class from creating instances, so the
        /// group is used only through its static members, in the same way as the outer class.
        /// </summary>
        private LoFiPalettes()
        {
        }
        /// <summary>
        /// Inside this nested class, the name __ts_internal_resources refers to the class's own
        /// field declared below, which hides the outer field of the same name. So indices 0 to 19
        /// point into this group's list, not the root list, and DB16 reads element 0 of it.
        /// </summary>
        public static TypeSafe.Resource<UnityEngine.Texture2D> DB16
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[0]; }
        }
        /// <summary>
        /// Index 1 is the second element of this group's list. As at the root level, the index and
        /// the list order must agree, or the property returns the wrong texture.
        /// </summary>
        public static TypeSafe.Resource<UnityEngine.Texture2D> DrazileA
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[1]; }
        }
        public static TypeSafe.Resource<UnityEngine.Texture2D> Hapiel
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[2]; }
        }
        /// <summary>
        /// Index 3 is unrelated to root index 3; the two lists are numbered separately.
        /// </summary>
        public static TypeSafe.Resource<UnityEngine.Texture2D> EGA
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[3]; }
        }
        public static TypeSafe.Resource<UnityEngine.Texture2D> MasterSystem
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[4]; }
        }
        public static TypeSafe.Resource<UnityEngine.Texture2D> MacOS16
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[5]; }
        }
        /// <summary>
        /// Index 6 is the seventh element of this group's list.
        /// </summary>
        public static TypeSafe.Resource<UnityEngine.Texture2D> CGA
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[6]; }
        }
        public static TypeSafe.Resource<UnityEngine.Texture2D> AmstradCPC
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[7]; }
        }
        public static TypeSafe.Resource<UnityEngine.Texture2D> Crayolo
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[8]; }
        }
        /// <summary>
        /// Index 9 in this group's list is unrelated to entry 9 of the root list.
        /// </summary>
        public static TypeSafe.Resource<UnityEngine.Texture2D> FinlalA
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[9]; }
        }
        public static TypeSafe.Resource<UnityEngine.Texture2D> Andrae
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[10]; }
        }
        public static TypeSafe.Resource<UnityEngine.Texture2D> GameBoy
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[11]; }
        }
        /// <summary>
        /// Index 12 is the thirteenth element of this group's list.
        /// </summary>
        public static TypeSafe.Resource<UnityEngine.Texture2D> DJinn
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[12]; }
        }
        public static TypeSafe.Resource<UnityEngine.Texture2D> SpeedyCube
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[13]; }
        }
        public static TypeSafe.Resource<UnityEngine.Texture2D> PavanzB
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[14]; }
        }
        public static TypeSafe.Resource<UnityEngine.Texture2D> DrazileC
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[15]; }
        }
        /// <summary>
        /// Index 16 is the seventeenth element of this group's own list, not of the combined list.
        /// </summary>
        public static TypeSafe.Resource<UnityEngine.Texture2D> DB32
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[16]; }
        }
        public static TypeSafe.Resource<UnityEngine.Texture2D> Windows256
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[17]; }
        }
        public static TypeSafe.Resource<UnityEngine.Texture2D> PavanzA
        {
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[18]; }
        }
        /// <summary>
        /// Index 19 is the highest index used here, so this group's list needs at least 20 elements
        /// for every property to resolve. In the combined list built by the outer
        /// GetContentsRecursive, LoFiPalettes entries start at 153, so if this list has exactly 20
        /// elements, they occupy 153 to 172.
        /// </summary>
        public static TypeSafe.Resource<UnityEngine.Texture2D> Commodore64
        {
            // The Texture2D cast requires element 19 of this group's list to be a
            // Resource<Texture2D>.
            get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[19]; }
        }
        /// <summary>
        /// This is a separate static field from the outer class's list. The properties above read
        /// from this field, and the outer recursive builder gets this group's entries through
        /// LoFiPalettes.GetContentsRecursive.
        /// </summary>
        private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources;
        /// <summary>
        /// This is the group's own cache slot, separate from the outer class's cache, so building
        /// or reusing one does not affect the other.
        /// </summary>
        private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_recursiveLookupCache;
    }
}
