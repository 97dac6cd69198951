/*
 * Declares static catalogues of asset descriptors under SRResources, one nested class per folder.
 * Each class keeps a read-only array of TypeSafe descriptors, and each descriptor pairs a short
 * name with a path made of the folder name, a slash and that name. One property per entry returns
 * the element at a fixed index. GetContents returns that array. GetContentsRecursive copies it
 * once into a cached list, and the generic overloads pass either list to
 * TypeSafeUtil.GetResourcesOfType. UnloadAll hands the direct list to TypeSafeUtil.UnloadAll, and
 * every property depends on the array order matching its hard-coded index.
 */
using System.Collections.Generic;

public sealed partial class SRResources
{
    public sealed partial class IAPAvatar
    {
        /// <summary>
        /// This getter may perform poorly the first time it's called, and may scan slowly on a large list of resources.
        /// For maximum performance, consider calling IAPAvatar.GetContentsRecursive() to cache it, if you plan on making multiple calls.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : global::UnityEngine.Object
        { return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive()); }
        /// <summary>
        /// Unloads only the entries that GetContents() returns, by handing them to
        /// TypeSafeUtil.UnloadAll; the recursive list is not used by this method.
        /// </summary>
        public static void UnloadAll() { global::TypeSafe.TypeSafeUtil.UnloadAll(GetContents()); }
        /// <summary>
        /// Does the same unload as UnloadAll, but over the list from GetContentsRecursive() instead
        /// of the direct contents.
        /// </summary>
        void UnloadAllRecursive() { global::TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive()); }
    } 
    /// <summary>
    /// Catalogue of 16 prefab descriptors for the CinemaCutscene folder. Every member is static, so
    /// callers go through the class name, as in CinemaCutscene.Slide_Intro.
    /// </summary>
    public sealed class CinemaCutscene
    {
        /// <summary>
        /// Backing store for every member of the class. It is a ReadOnlyCollection over a fixed
        /// array, so Add, Remove or an index assignment through IList throws NotSupportedException.
        /// Order matters: the properties read by position, from 0 for Slide_Bedroom to 15 for
        /// Slide_Location, so inserting or moving an entry changes what each later property
        /// returns.
        /// </summary>
        static IList<global::TypeSafe.IResource> __ts_internal_resources = new global::System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource>(new global::TypeSafe.IResource[]{
            new global::TypeSafe.PrefabResource("Slide_Bedroom", "CinemaCutscene/Slide_Bedroom"),
            new global::TypeSafe.PrefabResource("Slide_Stop", "CinemaCutscene/Slide_Stop"),
            new global::TypeSafe.PrefabResource("Slide_Goodbye", "CinemaCutscene/Slide_Goodbye"),
            new global::TypeSafe.PrefabResource("Slide_Intro", "CinemaCutscene/Slide_Intro"),
            new global::TypeSafe.PrefabResource("Slide_IapEArmor", "CinemaCutscene/Slide_IapEArmor"),
            new global::TypeSafe.PrefabResource("Slide_ArchiveData", "CinemaCutscene/Slide_ArchiveData"),
            new global::TypeSafe.PrefabResource("Slide_Wakeup", "CinemaCutscene/Slide_Wakeup"),
            new global::TypeSafe.PrefabResource("Slide_LisaShowup", "CinemaCutscene/Slide_LisaShowup"),
            new global::TypeSafe.PrefabResource("Slide_Found", "CinemaCutscene/Slide_Found"),
            new global::TypeSafe.PrefabResource("Slide_History", "CinemaCutscene/Slide_History"),
            new global::TypeSafe.PrefabResource("Slide_Ending", "CinemaCutscene/Slide_Ending"),
            new global::TypeSafe.PrefabResource("Slide_Memory", "CinemaCutscene/Slide_Memory"),
            new global::TypeSafe.PrefabResource("Slide_Credit", "CinemaCutscene/Slide_Credit"),
            new global::TypeSafe.PrefabResource("Slide_Demo", "CinemaCutscene/Slide_Demo"),
            new global::TypeSafe.PrefabResource("Slide_Credit_PC", "CinemaCutscene/Slide_Credit_PC"),
            new global::TypeSafe.PrefabResource("Slide_Location", "CinemaCutscene/Slide_Location")
        });
        /// <summary>
        /// Holds the list that GetContentsRecursive builds; null means it has not been built yet.
        /// Nothing here sets it back to null, so the first copy is kept for the rest of the run.
        /// </summary>
        static IList<global::TypeSafe.IResource> __ts_internal_recursiveLookupCache = null;
        
        /// <summary>
        /// The private constructor stops code outside the class from creating instances.
        /// </summary>
        CinemaCutscene() { /* Static only */ }
        
        /// <summary>
        /// Returns element 0 cast to PrefabResource. The cast holds because every entry in this
        /// array is a PrefabResource, and each following property works the same way with its own
        /// index.
        /// </summary>
        public static global::TypeSafe.PrefabResource Slide_Bedroom { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[0]; } }
        public static global::TypeSafe.PrefabResource Slide_Stop { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[1]; } }
        public static global::TypeSafe.PrefabResource Slide_Goodbye { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[2]; } }
        public static global::TypeSafe.PrefabResource Slide_Intro { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[3]; } }
        public static global::TypeSafe.PrefabResource Slide_IapEArmor { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[4]; } }
        public static global::TypeSafe.PrefabResource Slide_ArchiveData { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[5]; } }
        public static global::TypeSafe.PrefabResource Slide_Wakeup { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[6]; } }
        public static global::TypeSafe.PrefabResource Slide_LisaShowup { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[7]; } }
        public static global::TypeSafe.PrefabResource Slide_Found { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[8]; } }
        public static global::TypeSafe.PrefabResource Slide_History { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[9]; } }
        public static global::TypeSafe.PrefabResource Slide_Ending { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[10]; } }
        public static global::TypeSafe.PrefabResource Slide_Memory { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[11]; } }
        public static global::TypeSafe.PrefabResource Slide_Credit { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[12]; } }
        public static global::TypeSafe.PrefabResource Slide_Demo { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[13]; } }
        public static global::TypeSafe.PrefabResource Slide_Credit_PC { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[14]; } }
        /// <summary>
        /// Index 15 is the last slot of the 16-entry array. If an entry were removed without
        /// renumbering, this getter would throw ArgumentOutOfRangeException when first read.
        /// </summary>
        public static global::TypeSafe.PrefabResource Slide_Location { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[15]; } }
        
        /// <summary>
        /// Returns the shared read-only collection itself, so every caller gets the same instance.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContents() { return __ts_internal_resources; }
        
        /// <summary>
        /// This getter may perform poorly the first time it's called, and may scan slowly on a large list of resources.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContentsRecursive()
        {
            // Fast path for every call after the first: the cached list is returned after one null
            // check.
            if (__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;
            
            // Starts a new mutable list. This class declares no nested folder classes, so the list
            // ends up with exactly the 16 direct entries, in array order.
            var result = new global::System.Collections.Generic.List<global::TypeSafe.IResource>();
            result.AddRange(GetContents());
            // Stores the list before returning it so later calls take the fast path. From then on,
            // the same List instance goes to every caller.
            __ts_internal_recursiveLookupCache = result;
            
            return __ts_internal_recursiveLookupCache;
        }
        /// <summary>
        /// Passes the direct contents to TypeSafeUtil.GetResourcesOfType with TResource as the
        /// asset type and returns that call's typed list. TResource must derive from
        /// UnityEngine.Object.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : global::UnityEngine.Object
        { return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents()); }
        /// <summary>
        /// This getter may perform poorly the first time it's called, and may scan slowly on a large list of resources.
        /// For maximum performance, consider calling CinemaCutscene.GetContentsRecursive() to cache it, if you plan on making multiple calls.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : global::UnityEngine.Object
        { return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive()); }
        /// <summary>
        /// Hands all 16 direct entries to TypeSafeUtil.UnloadAll.
        /// </summary>
        public static void UnloadAll() { global::TypeSafe.TypeSafeUtil.UnloadAll(GetContents()); }
        /// <summary>
        /// Unloads through GetContentsRecursive(), which builds and caches that list first if it
        /// does not exist yet. In this class, both lists hold the same 16 entries.
        /// </summary>
        void UnloadAllRecursive() { global::TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive()); }
    }
    /// <summary>
    /// Catalogue of six Texture2D descriptors for the UI folder. It follows the CinemaCutscene
    /// pattern, but each entry is a Resource&lt;Texture2D&gt; instead of a PrefabResource.
    /// </summary>
    public sealed class UI
    {
        /// <summary>
        /// Indices 0 to 5 run from HueRamp to GrayscaleRamp in the order written. For example,
        /// index 2 holds WheelThumb with the path "UI/WheelThumb".
        /// </summary>
        static IList<global::TypeSafe.IResource> __ts_internal_resources = new global::System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource>(new global::TypeSafe.IResource[]{
            new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("HueRamp", "UI/HueRamp"),
            new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("ColorCubeCursorInactive", "UI/ColorCubeCursorInactive"),
            new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("WheelThumb", "UI/WheelThumb"),
            new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("GrayscaleRampLinear", "UI/GrayscaleRampLinear"),
            new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("ColorCubeCursorActive", "UI/ColorCubeCursorActive"),
            new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("GrayscaleRamp", "UI/GrayscaleRamp")
        });
        /// <summary>
        /// Lazily filled copy for GetContentsRecursive; it stays null until that method first runs.
        /// </summary>
        static IList<global::TypeSafe.IResource> __ts_internal_recursiveLookupCache = null;
        
        /// <summary>
        /// The private constructor keeps this static-only class from being instantiated elsewhere.
        /// </summary>
        UI() { /* Static only */ }
        
        /// <summary>
        /// Casts element 0 to Resource&lt;Texture2D&gt;. If an entry of another type were placed in
        /// this slot, the cast would throw InvalidCastException when the property is read, not when
        /// the class loads.
        /// </summary>
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> HueRamp { get { return (global::TypeSafe.Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[0]; } }
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> ColorCubeCursorInactive { get { return (global::TypeSafe.Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[1]; } }
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> WheelThumb { get { return (global::TypeSafe.Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[2]; } }
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> GrayscaleRampLinear { get { return (global::TypeSafe.Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[3]; } }
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> ColorCubeCursorActive { get { return (global::TypeSafe.Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[4]; } }
        /// <summary>
        /// Index 5 is the last of the six entries.
        /// </summary>
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> GrayscaleRamp { get { return (global::TypeSafe.Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[5]; } }
        
        /// <summary>
        /// Returns the read-only six-entry collection directly rather than building a new list.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContents() { return __ts_internal_resources; }
        
        /// <summary>
        /// This getter may perform poorly the first time it's called, and may scan slowly on a large list of resources.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContentsRecursive()
        {
            // Returns the list from the first call on every later call.
            if (__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;
            
            // This class declares no nested folders, so the copy gets just the six textures.
            var result = new global::System.Collections.Generic.List<global::TypeSafe.IResource>();
            result.AddRange(GetContents());
            // Caching here is what makes every later call return the same List instance.
            __ts_internal_recursiveLookupCache = result;
            
            return __ts_internal_recursiveLookupCache;
        }
        /// <summary>
        /// Typed view of the direct list. For example, UI.GetContents&lt;Texture2D&gt;() passes all
        /// six Texture2D descriptors to GetResourcesOfType.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : global::UnityEngine.Object
        { return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents()); }
        /// <summary>
        /// This getter may perform poorly the first time it's called, and may scan slowly on a large list of resources.
        /// For maximum performance, consider calling UI.GetContentsRecursive() to cache it, if you plan on making multiple calls.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : global::UnityEngine.Object
        { return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive()); }
        /// <summary>
        /// Passes the six direct texture entries to TypeSafeUtil.UnloadAll.
        /// </summary>
        public static void UnloadAll() { global::TypeSafe.TypeSafeUtil.UnloadAll(GetContents()); }
        /// <summary>
        /// Unloads through the recursive list, filling its cache first if needed.
        /// </summary>
        void UnloadAllRecursive() { global::TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive()); }
    } 
    /// <summary>
    /// Catalogue of a single Texture2D descriptor for the Avatar folder. It follows the same
    /// static-only pattern as the classes above.
    /// </summary>
    public sealed class Avatar
    {
        /// <summary>
        /// A one-element array, so 0 is its only valid index; the entry's path is "Avatar/Avatars".
        /// </summary>
        static IList<global::TypeSafe.IResource> __ts_internal_resources = new global::System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource>(new global::TypeSafe.IResource[]{
            new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("Avatars", "Avatar/Avatars")
        });
        /// <summary>
        /// Null until GetContentsRecursive first copies the one entry.
        /// </summary>
        static IList<global::TypeSafe.IResource> __ts_internal_recursiveLookupCache = null;
        
        /// <summary>
        /// The private constructor keeps instances from being made outside the class.
        /// </summary>
        Avatar() { /* Static only */ }
        
        /// <summary>
        /// Reads index 0 of the one-entry array and casts it to Resource&lt;Texture2D&gt;.
        /// </summary>
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> Avatars { get { return (global::TypeSafe.Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[0]; } }
        
        /// <summary>
        /// Returns the one-entry read-only collection itself.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContents() { return __ts_internal_resources; }
        
        /// <summary>
        /// This getter may perform poorly the first time it's called, and may scan slowly on a large list of resources.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContentsRecursive()
        {
            // After the first call, the cached one-entry list is returned directly.
            if (__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;
            
            // Builds the copy; with no nested folder classes, it holds the same single entry.
            var result = new global::System.Collections.Generic.List<global::TypeSafe.IResource>();
            result.AddRange(GetContents());
            // Stores the copy so that later calls skip rebuilding it.
            __ts_internal_recursiveLookupCache = result;
            
            return __ts_internal_recursiveLookupCache;
        }
        /// <summary>
        /// Typed selection over the direct one-entry list, done by TypeSafeUtil.GetResourcesOfType.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : global::UnityEngine.Object
        { return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents()); }
        /// <summary>
        /// This getter may perform poorly the first time it's called, and may scan slowly on a large list of resources.
        /// For maximum performance, consider calling Avatar.GetContentsRecursive() to cache it, if you plan on making multiple calls.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : global::UnityEngine.Object
        { return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive()); }
        /// <summary>
        /// Passes the single Avatars entry to TypeSafeUtil.UnloadAll.
        /// </summary>
        public static void UnloadAll() { global::TypeSafe.TypeSafeUtil.UnloadAll(GetContents()); }
        /// <summary>
        /// Unloads through the recursive list, which here holds the same single entry.
        /// </summary>
        void UnloadAllRecursive() { global::TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive()); }
    }
    /// <summary>
    /// Catalogue of seven Texture2D descriptors for the UIModeIcons folder, laid out like the UI
    /// class.
    /// </summary>
    public sealed class UIModeIcons
    {
        /// <summary>
        /// Array order, not alphabetical order, sets each index. For example,
        /// UI_PostMode_IconNormal is 0, UI_PostMode_IconFree is 5 and UI_Mode_IconPc is 6, and the
        /// getters below hard-code those positions.
        /// </summary>
        static IList<global::TypeSafe.IResource> __ts_internal_resources = new global::System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource>(new global::TypeSafe.IResource[]{
            new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("UI_PostMode_IconNormal", "UIModeIcons/UI_PostMode_IconNormal"),
            new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("UI_Mode_IconKeys", "UIModeIcons/UI_Mode_IconKeys"),
            new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("UI_Mode_IconStar", "UIModeIcons/UI_Mode_IconStar"),
            new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("UI_Mode_IconBook", "UIModeIcons/UI_Mode_IconBook"),
            new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("UI_Mode_IconPad", "UIModeIcons/UI_Mode_IconPad"),
            new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("UI_PostMode_IconFree", "UIModeIcons/UI_PostMode_IconFree"),
            new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("UI_Mode_IconPc", "UIModeIcons/UI_Mode_IconPc")
        });
        /// <summary>
        /// Cache for GetContentsRecursive; it is null until that method's first call.
        /// </summary>
        static IList<global::TypeSafe.IResource> __ts_internal_recursiveLookupCache = null;
        
        /// <summary>
        /// The private constructor keeps this static-only class from being instantiated elsewhere.
        /// </summary>
        UIModeIcons() { /* Static only */ }
        
        /// <summary>
        /// Element 0, cast to Resource&lt;Texture2D&gt;; each following property repeats this with
        /// its own index up to 6.
        /// </summary>
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> UI_PostMode_IconNormal { get { return (global::TypeSafe.Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[0]; } }
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> UI_Mode_IconKeys { get { return (global::TypeSafe.Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[1]; } }
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> UI_Mode_IconStar { get { return (global::TypeSafe.Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[2]; } }
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> UI_Mode_IconBook { get { return (global::TypeSafe.Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[3]; } }
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> UI_Mode_IconPad { get { return (global::TypeSafe.Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[4]; } }
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> UI_PostMode_IconFree { get { return (global::TypeSafe.Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[5]; } }
        /// <summary>
        /// Index 6 is the seventh and last entry.
        /// </summary>
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> UI_Mode_IconPc { get { return (global::TypeSafe.Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[6]; } }
        
        /// <summary>
        /// Returns the seven-entry read-only collection itself.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContents() { return __ts_internal_resources; }
        
        /// <summary>
        /// This getter may perform poorly the first time it's called, and may scan slowly on a large list of resources.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContentsRecursive()
        {
            // Repeat calls end here with the cached list.
            if (__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;
            
            // The first call copies the seven direct entries, because no nested folder classes are
            // declared.
            var result = new global::System.Collections.Generic.List<global::TypeSafe.IResource>();
            result.AddRange(GetContents());
            // Saves the copy so every later call returns this same list.
            __ts_internal_recursiveLookupCache = result;
            
            return __ts_internal_recursiveLookupCache;
        }
        /// <summary>
        /// Passes the direct list to GetResourcesOfType to get a list typed for TResource.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : global::UnityEngine.Object
        { return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents()); }
        /// <summary>
        /// This getter may perform poorly the first time it's called, and may scan slowly on a large list of resources.
        /// For maximum performance, consider calling UIModeIcons.GetContentsRecursive() to cache it, if you plan on making multiple calls.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : global::UnityEngine.Object
        { return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive()); }
        /// <summary>
        /// Passes the seven icon entries to TypeSafeUtil.UnloadAll.
        /// </summary>
        public static void UnloadAll() { global::TypeSafe.TypeSafeUtil.UnloadAll(GetContents()); }
        /// <summary>
        /// Unloads through the recursive list, filling its cache first if needed.
        /// </summary>
        void UnloadAllRecursive() { global::TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive()); }
    } 
    /// <summary>
    /// Catalogue of eleven prefab descriptors for the Prefabs folder. Every entry is a
    /// PrefabResource, as in CinemaCutscene.
    /// </summary>
    public sealed class Prefabs
    {
        /// <summary>
        /// Eleven entries, indices 0 to 10. For example, UIMainMenu sits at 5 with the path
        /// "Prefabs/UIMainMenu", and UIHeadphones is last at 10.
        /// </summary>
        static IList<global::TypeSafe.IResource> __ts_internal_resources = new global::System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource>(new global::TypeSafe.IResource[]{
            new global::TypeSafe.PrefabResource("UITalk", "Prefabs/UITalk"),
            new global::TypeSafe.PrefabResource("UILoader", "Prefabs/UILoader"),
            new global::TypeSafe.PrefabResource("UILangauge", "Prefabs/UILangauge"),
            new global::TypeSafe.PrefabResource("UILanguageOption", "Prefabs/UILanguageOption"),
            new global::TypeSafe.PrefabResource("UICutscenePlayer", "Prefabs/UICutscenePlayer"),
            new global::TypeSafe.PrefabResource("UIMainMenu", "Prefabs/UIMainMenu"),
            new global::TypeSafe.PrefabResource("UISocial", "Prefabs/UISocial"),
            new global::TypeSafe.PrefabResource("YSDKObj", "Prefabs/YSDKObj"),
            new global::TypeSafe.PrefabResource("UIMode", "Prefabs/UIMode"),
            new global::TypeSafe.PrefabResource("UIHealthWarning", "Prefabs/UIHealthWarning"),
            new global::TypeSafe.PrefabResource("UIHeadphones", "Prefabs/UIHeadphones")
        });
        /// <summary>
        /// Null until GetContentsRecursive builds its copy.
        /// </summary>
        static IList<global::TypeSafe.IResource> __ts_internal_recursiveLookupCache = null;
        
        /// <summary>
        /// The private constructor keeps this static-only class from being instantiated elsewhere.
        /// </summary>
        Prefabs() { /* Static only */ }
        
        /// <summary>
        /// Reads index 0 and casts it to PrefabResource; the properties below do the same for
        /// indices 1 to 10.
        /// </summary>
        public static global::TypeSafe.PrefabResource UITalk { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[0]; } }
        public static global::TypeSafe.PrefabResource UILoader { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[1]; } }
        public static global::TypeSafe.PrefabResource UILangauge { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[2]; } }
        public static global::TypeSafe.PrefabResource UILanguageOption { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[3]; } }
        public static global::TypeSafe.PrefabResource UICutscenePlayer { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[4]; } }
        public static global::TypeSafe.PrefabResource UIMainMenu { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[5]; } }
        public static global::TypeSafe.PrefabResource UISocial { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[6]; } }
        public static global::TypeSafe.PrefabResource YSDKObj { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[7]; } }
        public static global::TypeSafe.PrefabResource UIMode { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[8]; } }
        public static global::TypeSafe.PrefabResource UIHealthWarning { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[9]; } }
        /// <summary>
        /// Index 10 is the last slot; the array has 11 entries.
        /// </summary>
        public static global::TypeSafe.PrefabResource UIHeadphones { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[10]; } }
        
        /// <summary>
        /// Returns the shared eleven-entry read-only collection.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContents() { return __ts_internal_resources; }
        
        /// <summary>
        /// This getter may perform poorly the first time it's called, and may scan slowly on a large list of resources.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContentsRecursive()
        {
            // Returns the cached list once it exists.
            if (__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;
            
            // Copies the eleven direct entries, because this class has no nested folder classes.
            var result = new global::System.Collections.Generic.List<global::TypeSafe.IResource>();
            result.AddRange(GetContents());
            // Caches the copy for all later calls.
            __ts_internal_recursiveLookupCache = result;
            
            return __ts_internal_recursiveLookupCache;
        }
        /// <summary>
        /// Hands the direct list to GetResourcesOfType and returns its typed list.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : global::UnityEngine.Object
        { return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents()); }
        /// <summary>
        /// This getter may perform poorly the first time it's called, and may scan slowly on a large list of resources.
        /// For maximum performance, consider calling Prefabs.GetContentsRecursive() to cache it, if you plan on making multiple calls.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : global::UnityEngine.Object
        { return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive()); }
        /// <summary>
        /// Passes the eleven prefab entries to TypeSafeUtil.UnloadAll.
        /// </summary>
        public static void UnloadAll() { global::TypeSafe.TypeSafeUtil.UnloadAll(GetContents()); }
        /// <summary>
        /// Unloads through the recursive list, filling its cache first if needed.
        /// </summary>
        void UnloadAllRecursive() { global::TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive()); }
    } 
    /// <summary>
    /// Catalogue of seven prefab descriptors for the StarReports_BG folder.
    /// </summary>
    public sealed class StarReports_BG
    {
        /// <summary>
        /// The numbers in the names do not give the order. M1_BG is index 1, M5_BG is 2, M2_BG is
        /// 3, M4_BG is 5 and M3_BG is 6, and each getter below hard-codes its slot, so sorting this
        /// array by name would make the getters return the wrong entries.
        /// </summary>
        static IList<global::TypeSafe.IResource> __ts_internal_resources = new global::System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource>(new global::TypeSafe.IResource[]{
            new global::TypeSafe.PrefabResource("S_BG", "StarReports_BG/S_BG"),
            new global::TypeSafe.PrefabResource("M1_BG", "StarReports_BG/M1_BG"),
            new global::TypeSafe.PrefabResource("M5_BG", "StarReports_BG/M5_BG"),
            new global::TypeSafe.PrefabResource("M2_BG", "StarReports_BG/M2_BG"),
            new global::TypeSafe.PrefabResource("LISA_BG", "StarReports_BG/LISA_BG"),
            new global::TypeSafe.PrefabResource("M4_BG", "StarReports_BG/M4_BG"),
            new global::TypeSafe.PrefabResource("M3_BG", "StarReports_BG/M3_BG")
        });
        /// <summary>
        /// Stays null until GetContentsRecursive first runs.
        /// </summary>
        static IList<global::TypeSafe.IResource> __ts_internal_recursiveLookupCache = null;
        
        /// <summary>
        /// The private constructor keeps this static-only class from being instantiated elsewhere.
        /// </summary>
        StarReports_BG() { /* Static only */ }
        
        /// <summary>
        /// Index 0 holds S_BG, cast to PrefabResource.
        /// </summary>
        public static global::TypeSafe.PrefabResource S_BG { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[0]; } }
        public static global::TypeSafe.PrefabResource M1_BG { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[1]; } }
        /// <summary>
        /// Index 2, not 5, because M5_BG is the third entry in the array.
        /// </summary>
        public static global::TypeSafe.PrefabResource M5_BG { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[2]; } }
        public static global::TypeSafe.PrefabResource M2_BG { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[3]; } }
        public static global::TypeSafe.PrefabResource LISA_BG { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[4]; } }
        public static global::TypeSafe.PrefabResource M4_BG { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[5]; } }
        /// <summary>
        /// Index 6 is the last of seven entries.
        /// </summary>
        public static global::TypeSafe.PrefabResource M3_BG { get { return (global::TypeSafe.PrefabResource)__ts_internal_resources[6]; } }
        
        /// <summary>
        /// Returns the seven-entry read-only collection itself.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContents() { return __ts_internal_resources; }
        
        /// <summary>
        /// This getter may perform poorly the first time it's called, and may scan slowly on a large list of resources.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContentsRecursive()
        {
            // Returns the list built by the first call.
            if (__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;
            
            // Copies the seven direct entries, because no nested folder classes are declared.
            var result = new global::System.Collections.Generic.List<global::TypeSafe.IResource>();
            result.AddRange(GetContents());
            // Stores the copy so later calls return it unchanged.
            __ts_internal_recursiveLookupCache = result;
            
            return __ts_internal_recursiveLookupCache;
        }
        /// <summary>
        /// Typed selection over the direct list, done by TypeSafeUtil.GetResourcesOfType.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : global::UnityEngine.Object
        { return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents()); }
        /// <summary>
        /// This getter may perform poorly the first time it's called, and may scan slowly on a large list of resources.
        /// For maximum performance, consider calling StarReports_BG.GetContentsRecursive() to cache it, if you plan on making multiple calls.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : global::UnityEngine.Object
        { return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive()); }
        /// <summary>
        /// Passes the seven entries to TypeSafeUtil.UnloadAll.
        /// </summary>
        public static void UnloadAll() { global::TypeSafe.TypeSafeUtil.UnloadAll(GetContents()); }
        /// <summary>
        /// Unloads through the recursive list, filling its cache first if needed.
        /// </summary>
        void UnloadAllRecursive() { global::TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive()); }
    } 
    /// <summary>
    /// Single-entry catalogue holding one Texture2D descriptor for the Misc folder.
    /// </summary>
    public sealed class Misc
    {
        /// <summary>
        /// A one-element array; DitherPattern at index 0 has the path "Misc/DitherPattern".
        /// </summary>
        static IList<global::TypeSafe.IResource> __ts_internal_resources = new global::System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource>(new global::TypeSafe.IResource[]{
            new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("DitherPattern", "Misc/DitherPattern")
        });
        /// <summary>
        /// Null until the recursive list is first requested.
        /// </summary>
        static IList<global::TypeSafe.IResource> __ts_internal_recursiveLookupCache = null;
        
        /// <summary>
        /// The private constructor keeps this static-only class from being instantiated elsewhere.
        /// </summary>
        Misc() { /* Static only */ }
        
        /// <summary>
        /// Reads the only element and casts it to Resource&lt;Texture2D&gt;.
        /// </summary>
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> DitherPattern { get { return (global::TypeSafe.Resource<global::UnityEngine.Texture2D>)__ts_internal_resources[0]; } }
        
        /// <summary>
        /// Returns the one-entry read-only collection itself.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContents() { return __ts_internal_resources; }
        
        /// <summary>
        /// This getter may perform poorly the first time it's called, and may scan slowly on a large list of resources.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContentsRecursive()
        {
            // Returns the cached list after the first call.
            if (__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;
            
            // Copies the single direct entry into a new list.
            var result = new global::System.Collections.Generic.List<global::TypeSafe.IResource>();
            result.AddRange(GetContents());
            // Caches the copy for all later calls.
            __ts_internal_recursiveLookupCache = result;
            
            return __ts_internal_recursiveLookupCache;
        }
        /// <summary>
        /// Passes the one-entry direct list to GetResourcesOfType.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : global::UnityEngine.Object
        { return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents()); }
        /// <summary>
        /// This getter may perform poorly the first time it's called, and may scan slowly on a large list of resources.
        /// For maximum performance, consider calling Misc.GetContentsRecursive() to cache it, if you plan on making multiple calls.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : global::UnityEngine.Object
        { return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive()); }
        /// <summary>
        /// Passes the single DitherPattern entry to TypeSafeUtil.UnloadAll.
        /// </summary>
        public static void UnloadAll() { global::TypeSafe.TypeSafeUtil.UnloadAll(GetContents()); }
        /// <summary>
        /// Unloads through the recursive list, which holds the same single entry.
        /// </summary>
        void UnloadAllRecursive() { global::TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive()); }
    } 
    public sealed partial class Fonts
    {
        /// <summary>
        /// Six UnityEngine.Font descriptors for the Fonts folder, at indices 0 to 5 in the order
        /// written; the properties below cast each one to Resource&lt;Font&gt;.
        /// </summary>
        static IList<global::TypeSafe.IResource> __ts_internal_resources = new global::System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource>(new global::TypeSafe.IResource[]{
            new global::TypeSafe.Resource<global::UnityEngine.Font>("NotoSansJP_Regular", "Fonts/NotoSansJP_Regular"),
            new global::TypeSafe.Resource<global::UnityEngine.Font>("NotoSansSC_Regular", "Fonts/NotoSansSC_Regular"),
            new global::TypeSafe.Resource<global::UnityEngine.Font>("NotoSansTC_Regular", "Fonts/NotoSansTC_Regular"),
            new global::TypeSafe.Resource<global::UnityEngine.Font>("NotoSansKR_Regular", "Fonts/NotoSansKR_Regular"),
            new global::TypeSafe.Resource<global::UnityEngine.Font>("Envy_Coder_Pro", "Fonts/Envy_Coder_Pro"),
            new global::TypeSafe.Resource<global::UnityEngine.Font>("NotoSansCJKjpRegular", "Fonts/NotoSansCJKjpRegular")
        });
        /// <summary>
        /// Cache for GetContentsRecursive; it stays null until that method first runs.
        /// </summary>
        static IList<global::TypeSafe.IResource> __ts_internal_recursiveLookupCache = null;
        
        /// <summary>
        /// The private constructor keeps this static-only class from being instantiated elsewhere.
        /// </summary>
        Fonts() { /* Static only */ }
        
        /// <summary>
        /// Element 0 cast to Resource&lt;Font&gt;; the next five properties use indices 1 to 5.
        /// </summary>
        public static global::TypeSafe.Resource<global::UnityEngine.Font> NotoSansJP_Regular { get { return (global::TypeSafe.Resource<global::UnityEngine.Font>)__ts_internal_resources[0]; } }
        public static global::TypeSafe.Resource<global::UnityEngine.Font> NotoSansSC_Regular { get { return (global::TypeSafe.Resource<global::UnityEngine.Font>)__ts_internal_resources[1]; } }
        public static global::TypeSafe.Resource<global::UnityEngine.Font> NotoSansTC_Regular { get { return (global::TypeSafe.Resource<global::UnityEngine.Font>)__ts_internal_resources[2]; } }
        public static global::TypeSafe.Resource<global::UnityEngine.Font> NotoSansKR_Regular { get { return (global::TypeSafe.Resource<global::UnityEngine.Font>)__ts_internal_resources[3]; } }
        public static global::TypeSafe.Resource<global::UnityEngine.Font> Envy_Coder_Pro { get { return (global::TypeSafe.Resource<global::UnityEngine.Font>)__ts_internal_resources[4]; } }
        /// <summary>
        /// Index 5 is the last of the six font entries.
        /// </summary>
        public static global::TypeSafe.Resource<global::UnityEngine.Font> NotoSansCJKjpRegular { get { return (global::TypeSafe.Resource<global::UnityEngine.Font>)__ts_internal_resources[5]; } }
        
        /// <summary>
        /// Returns the six-entry read-only collection directly.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContents() { return __ts_internal_resources; }
        
        /// <summary>
        /// This getter may perform poorly the first time it's called, and may scan slowly on a large list of resources.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContentsRecursive()
        {
            // Every call after the first returns the cached list.
            if (__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;
            
            // Copies the six direct font entries, because no nested folder classes are declared.
            var result = new global::System.Collections.Generic.List<global::TypeSafe.IResource>();
            result.AddRange(GetContents());
            // Stores the copy so later calls reuse the same List instance.
            __ts_internal_recursiveLookupCache = result;
            
            return __ts_internal_recursiveLookupCache;
        }
        /// <summary>
        /// Passes the direct list to GetResourcesOfType; for example,
        /// GetContents&lt;UnityEngine.Font&gt;() hands over all six font descriptors.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : global::UnityEngine.Object
        { return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents()); }
        /// <summary>
        /// Same typed selection, but over the cached recursive list, which it builds on first use.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : global::UnityEngine.Object
        { return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive()); }
        /// <summary>
        /// Passes the six font entries to TypeSafeUtil.UnloadAll.
        /// </summary>
        public static void UnloadAll() { global::TypeSafe.TypeSafeUtil.UnloadAll(GetContents()); }
    } 
}
