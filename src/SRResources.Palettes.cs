/*
 * Exposes fixed catalogs of loadable assets as static members of nested classes: two sets of
 * textures and a set of prefabs. Each catalog keeps one list of IResource handles, and every typed
 * property reads a fixed position in that list and casts it, so property indices and list order
 * must stay in step. The static constructors of LoFiPalettes and InstagramFast build that list as
 * a read-only collection before any member is used. GetContents hands out the list,
 * GetContentsRecursive copies it once into a cached list, and the generic and unload helpers pass
 * one of those two lists to TypeSafeUtil.
 */
using UnityEngine;

using TypeSafe;

public sealed partial class SRResources
{
    public sealed partial class LoFiPalettes
    {
        /// <summary>
        /// Reads position 20, the twenty-first entry built by the static constructor. Entries 0 to
        /// 19, DB16 through Commodore64, have no property here and are reachable only through
        /// GetContents. Reordering or inserting entries in that constructor shifts what every
        /// property returns, with no compile error.
        /// </summary>
        public static Resource<Texture2D> DrazileB
        {
            get
            {
                // The list is typed as IResource, so the entry is cast back to
                // Resource<Texture2D>; every entry the static constructor builds is of that type,
                // so the cast matches what is stored.
                return (Resource<Texture2D>)(__ts_internal_resources[20]);
            }
        }

        public static Resource<Texture2D> Peyton
        {
            get
            {
                // Index 21 holds the entry named Peyton, one past DrazileB; each property in this
                // run steps the index by one, in the same order as the constructor's list from
                // position 20 on.
                return (Resource<Texture2D>)(__ts_internal_resources[21]);
            }
        }

        public static Resource<Texture2D> Anodomani
        {
            get
            {
                // Index 22 matches the entry built with name Anodomani and path
                // LoFiPalettes/Anodomani.
                return (Resource<Texture2D>)(__ts_internal_resources[22]);
            }
        }

        public static Resource<Texture2D> Teletex
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[23]);
            }
        }

        public static Resource<Texture2D> Windows16
        {
            get
            {
                // Index 24 is Windows16, a separate entry from Windows256 at index 17, which has
                // no property; names that look alike still map to separate entries and paths.
                return (Resource<Texture2D>)(__ts_internal_resources[24]);
            }
        }

        public static Resource<Texture2D> ZXSpectrum
        {
            get
            {
                // Index 25 matches ZXSpectrum; the property name, entry name and last path segment
                // are identical for every entry in this catalog.
                return (Resource<Texture2D>)(__ts_internal_resources[25]);
            }
        }

        public static Resource<Texture2D> CommodorePlus
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[26]);
            }
        }

        public static Resource<Texture2D> FinlalB
        {
            get
            {
                // FinlalB is index 27, while FinlalA sits at index 9 without a property, so the A
                // and B entries are not neighbours in the list.
                return (Resource<Texture2D>)(__ts_internal_resources[27]);
            }
        }

        public static Resource<Texture2D> Eggy
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[28]);
            }
        }

        public static Resource<Texture2D> MacOS256
        {
            get
            {
                // MacOS256 is index 29; MacOS16 is a different entry at index 5.
                return (Resource<Texture2D>)(__ts_internal_resources[29]);
            }
        }

        public static Resource<Texture2D> RiscOS16
        {
            get
            {
                // Index 30 is the last entry: the constructor builds 31 entries, 0 to 30, so a new
                // property reading index 31 would throw ArgumentOutOfRangeException from the
                // read-only collection unless an entry is added too.
                return (Resource<Texture2D>)(__ts_internal_resources[30]);
            }
        }


        /// <summary>
        /// Hands back the very collection the static constructor built, not a copy, so every caller
        /// shares one instance; because it is a ReadOnlyCollection, writes through the IList
        /// interface throw NotSupportedException instead of changing the catalog.
        /// </summary>
        public static System.Collections.Generic.IList<IResource> GetContents()
        {
            return __ts_internal_resources;
        }

        /// <summary>
        /// Builds a flat list on the first call and returns that same list on later calls. No
        /// nested catalogs are appended, so the result has the same 31 entries in the same order as
        /// GetContents, held in a separate List object.
        /// </summary>
        public static System.Collections.Generic.IList<IResource> GetContentsRecursive()
        {
            // A non-null cache means an earlier call already built the list; returning it here
            // skips copying again.
            if (__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;

            var list = new System.Collections.Generic.List<IResource>();
            // AddRange copies the entry references, so both lists point at the same resource
            // handle objects.
            list.AddRange(GetContents());

            // Stored before returning so the next call takes the early exit above.
            __ts_internal_recursiveLookupCache = list;
            return __ts_internal_recursiveLookupCache;
        }

        /// <summary>
        /// Uses the direct list as source and leaves the filtering by TResource to
        /// TypeSafeUtil.GetResourcesOfType; this method only picks which list is searched.
        /// </summary>
        public static System.Collections.Generic.List<Resource<TResource>> GetContents<TResource>() where TResource : Object
        {
            return TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
        }

        /// <summary>
        /// Same as the generic GetContents but fed from the cached list, so if it is the first such
        /// call it also builds that cache.
        /// </summary>
        public static System.Collections.Generic.List<Resource<TResource>> GetContentsRecursive<TResource>() where TResource : Object
        {
            return TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
        }

        /// <summary>
        /// Passes the direct list to TypeSafeUtil.UnloadAll; what unloading does to each entry is
        /// decided there.
        /// </summary>
        public static void UnloadAll()
        {
            TypeSafeUtil.UnloadAll(GetContents());
        }

        /// <summary>
        /// Declared without static or an access modifier, so it is a private instance method; it
        /// feeds the cached list, building it if needed, to TypeSafeUtil.UnloadAll.
        /// </summary>
        void UnloadAllRecursive()
        {
            TypeSafeUtil.UnloadAll(GetContentsRecursive());
        }

        /// <summary>
        /// Runs once, before the first access to any static member of the class, so property
        /// getters and GetContents see the filled list.
        /// </summary>
        static LoFiPalettes()
        {
            // Array order defines the indices the properties use: an item's position in this
            // initializer is the number its getter reads, so DrazileB, the twenty-first item, is
            // index 20. Wrapping the array in a ReadOnlyCollection stops callers from replacing or
            // reordering entries.
            __ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<IResource>(
                new IResource[]
                {
                	new Resource<Texture2D>("DB16", "LoFiPalettes/DB16"),
                	new Resource<Texture2D>("DrazileA", "LoFiPalettes/DrazileA"),
                	new Resource<Texture2D>("Hapiel", "LoFiPalettes/Hapiel"),
                	new Resource<Texture2D>("EGA", "LoFiPalettes/EGA"),
                	new Resource<Texture2D>("MasterSystem", "LoFiPalettes/MasterSystem"),
                	new Resource<Texture2D>("MacOS16", "LoFiPalettes/MacOS16"),
                	new Resource<Texture2D>("CGA", "LoFiPalettes/CGA"),
                	new Resource<Texture2D>("AmstradCPC", "LoFiPalettes/AmstradCPC"),
                	new Resource<Texture2D>("Crayolo", "LoFiPalettes/Crayolo"),
                	new Resource<Texture2D>("FinlalA", "LoFiPalettes/FinlalA"),
                	new Resource<Texture2D>("Andrae", "LoFiPalettes/Andrae"),
                	new Resource<Texture2D>("GameBoy", "LoFiPalettes/GameBoy"),
                	new Resource<Texture2D>("DJinn", "LoFiPalettes/DJinn"),
                	new Resource<Texture2D>("SpeedyCube", "LoFiPalettes/SpeedyCube"),
                	new Resource<Texture2D>("PavanzB", "LoFiPalettes/PavanzB"),
                	new Resource<Texture2D>("DrazileC", "LoFiPalettes/DrazileC"),
                	new Resource<Texture2D>("DB32", "LoFiPalettes/DB32"),
                	new Resource<Texture2D>("Windows256", "LoFiPalettes/Windows256"),
                	new Resource<Texture2D>("PavanzA", "LoFiPalettes/PavanzA"),
                	new Resource<Texture2D>("Commodore64", "LoFiPalettes/Commodore64"),
                	new Resource<Texture2D>("DrazileB", "LoFiPalettes/DrazileB"),
                	new Resource<Texture2D>("Peyton", "LoFiPalettes/Peyton"),
                	new Resource<Texture2D>("Anodomani", "LoFiPalettes/Anodomani"),
                	new Resource<Texture2D>("Teletex", "LoFiPalettes/Teletex"),
                	new Resource<Texture2D>("Windows16", "LoFiPalettes/Windows16"),
                	new Resource<Texture2D>("ZXSpectrum", "LoFiPalettes/ZXSpectrum"),
                	new Resource<Texture2D>("CommodorePlus", "LoFiPalettes/CommodorePlus"),
                	new Resource<Texture2D>("FinlalB", "LoFiPalettes/FinlalB"),
                	new Resource<Texture2D>("Eggy", "LoFiPalettes/Eggy"),
                	new Resource<Texture2D>("MacOS256", "LoFiPalettes/MacOS256"),
                	new Resource<Texture2D>("RiscOS16", "LoFiPalettes/RiscOS16")
                }
            );
        }
    }

    /// <summary>
    /// Same pattern as LoFiPalettes, declared here in full: 27 texture entries, a property for
    /// every one of them, and its own fields and static constructor.
    /// </summary>
    public sealed class InstagramFast
    {
        /// <summary>
        /// Filled once by the static constructor with a ReadOnlyCollection; property getters index
        /// it directly.
        /// </summary>
        private static System.Collections.Generic.IList<IResource> __ts_internal_resources;
        /// <summary>
        /// Null until GetContentsRecursive first runs, then holds the copied list it keeps
        /// returning.
        /// </summary>
        private static System.Collections.Generic.IList<IResource> __ts_internal_recursiveLookupCache;

        /// <summary>
        /// No instance can be created outside the class, so the catalog is used only through its
        /// static members.
        /// </summary>
        private InstagramFast()
        {}

        /// <summary>
        /// Index 0 is the first entry, Toaster; unlike LoFiPalettes, properties here start at 0 and
        /// run without gaps to 26, so every built entry has a property.
        /// </summary>
        public static Resource<Texture2D> Toaster
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[0]);
            }
        }

        public static Resource<Texture2D> Rise
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[1]);
            }
        }

        public static Resource<Texture2D> Hudson
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[2]);
            }
        }

        /// <summary>
        /// F1977 at index 3 uses the same string F1977 as entry name and path segment, so the
        /// property name matches the resource exactly.
        /// </summary>
        public static Resource<Texture2D> F1977
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[3]);
            }
        }

        public static Resource<Texture2D> Nashville
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[4]);
            }
        }

        public static Resource<Texture2D> Lark
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[5]);
            }
        }

        public static Resource<Texture2D> Crema
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[6]);
            }
        }

        public static Resource<Texture2D> LoFi
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[7]);
            }
        }

        public static Resource<Texture2D> Kelvin
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[8]);
            }
        }

        public static Resource<Texture2D> Valencia
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[9]);
            }
        }

        public static Resource<Texture2D> Aden
        {
            get
            {
                // Index 10 is Aden, the eleventh item in the constructor's list.
                return (Resource<Texture2D>)(__ts_internal_resources[10]);
            }
        }

        public static Resource<Texture2D> Reyes
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[11]);
            }
        }

        public static Resource<Texture2D> Mayfair
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[12]);
            }
        }

        public static Resource<Texture2D> Sierra
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[13]);
            }
        }

        public static Resource<Texture2D> Slumber
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[14]);
            }
        }

        public static Resource<Texture2D> XProII
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[15]);
            }
        }

        public static Resource<Texture2D> Ludwig
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[16]);
            }
        }

        public static Resource<Texture2D> Inkwell
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[17]);
            }
        }

        public static Resource<Texture2D> Willow
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[18]);
            }
        }

        public static Resource<Texture2D> Sutro
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[19]);
            }
        }

        /// <summary>
        /// Index 20 here is Amaro; the same number in LoFiPalettes gives DrazileB, because each
        /// class indexes only its own list.
        /// </summary>
        public static Resource<Texture2D> Amaro
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[20]);
            }
        }

        public static Resource<Texture2D> Walden
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[21]);
            }
        }

        public static Resource<Texture2D> Earlybird
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[22]);
            }
        }

        public static Resource<Texture2D> Perpetua
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[23]);
            }
        }

        public static Resource<Texture2D> Hefe
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[24]);
            }
        }

        public static Resource<Texture2D> Brannan
        {
            get
            {
                return (Resource<Texture2D>)(__ts_internal_resources[25]);
            }
        }

        public static Resource<Texture2D> Juno
        {
            get
            {
                // Index 26 is the last of 27 entries; adding an entry at the end of the
                // constructor's list needs a new property at index 27, while inserting one in the
                // middle shifts every later getter.
                return (Resource<Texture2D>)(__ts_internal_resources[26]);
            }
        }


        /// <summary>
        /// Returns the shared read-only collection itself, holding 27 entries.
        /// </summary>
        public static System.Collections.Generic.IList<IResource> GetContents()
        {
            return __ts_internal_resources;
        }

        /// <summary>
        /// Copies GetContents into a List once and caches it; with no nested catalogs added, the
        /// copy holds the same 27 entries in the same order.
        /// </summary>
        public static System.Collections.Generic.IList<IResource> GetContentsRecursive()
        {
            // On later calls this returns the one cached List instance without rebuilding.
            if (__ts_internal_recursiveLookupCache != null)
                return __ts_internal_recursiveLookupCache;

            var list = new System.Collections.Generic.List<IResource>();
            // Only this class's own entries are added.
            list.AddRange(GetContents());

            // Stored before returning so the cache check above is hit next time.
            __ts_internal_recursiveLookupCache = list;
            return __ts_internal_recursiveLookupCache;
        }

        /// <summary>
        /// Source is the direct list; filtering by TResource happens in
        /// TypeSafeUtil.GetResourcesOfType.
        /// </summary>
        public static System.Collections.Generic.List<Resource<TResource>> GetContents<TResource>() where TResource : Object
        {
            return TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
        }

        /// <summary>
        /// Reads through the cache, so if it is the first such call it also builds it.
        /// </summary>
        public static System.Collections.Generic.List<Resource<TResource>> GetContentsRecursive<TResource>() where TResource : Object
        {
            return TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
        }

        /// <summary>
        /// Hands the direct list to TypeSafeUtil.UnloadAll.
        /// </summary>
        public static void UnloadAll()
        {
            TypeSafeUtil.UnloadAll(GetContents());
        }

        /// <summary>
        /// A private instance method, as neither static nor an access modifier is given; unloads
        /// through the cached list, building it first if needed.
        /// </summary>
        void UnloadAllRecursive()
        {
            TypeSafeUtil.UnloadAll(GetContentsRecursive());
        }

        /// <summary>
        /// Runs once before any static member is first touched, so getters never see the field
        /// unset.
        /// </summary>
        static InstagramFast()
        {
            // The n-th item becomes index n-1: Toaster is 0, Juno is 26. Wrapping in a
            // ReadOnlyCollection blocks changes through the IList that GetContents returns.
            __ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<IResource>(
                new IResource[]
                {
                	new Resource<Texture2D>("Toaster", "InstagramFast/Toaster"),
                	new Resource<Texture2D>("Rise", "InstagramFast/Rise"),
                	new Resource<Texture2D>("Hudson", "InstagramFast/Hudson"),
                	new Resource<Texture2D>("F1977", "InstagramFast/F1977"),
                	new Resource<Texture2D>("Nashville", "InstagramFast/Nashville"),
                	new Resource<Texture2D>("Lark", "InstagramFast/Lark"),
                	new Resource<Texture2D>("Crema", "InstagramFast/Crema"),
                	new Resource<Texture2D>("LoFi", "InstagramFast/LoFi"),
                	new Resource<Texture2D>("Kelvin", "InstagramFast/Kelvin"),
                	new Resource<Texture2D>("Valencia", "InstagramFast/Valencia"),
                	new Resource<Texture2D>("Aden", "InstagramFast/Aden"),
                	new Resource<Texture2D>("Reyes", "InstagramFast/Reyes"),
                	new Resource<Texture2D>("Mayfair", "InstagramFast/Mayfair"),
                	new Resource<Texture2D>("Sierra", "InstagramFast/Sierra"),
                	new Resource<Texture2D>("Slumber", "InstagramFast/Slumber"),
                	new Resource<Texture2D>("XProII", "InstagramFast/XProII"),
                	new Resource<Texture2D>("Ludwig", "InstagramFast/Ludwig"),
                	new Resource<Texture2D>("Inkwell", "InstagramFast/Inkwell"),
                	new Resource<Texture2D>("Willow", "InstagramFast/Willow"),
                	new Resource<Texture2D>("Sutro", "InstagramFast/Sutro"),
                	new Resource<Texture2D>("Amaro", "InstagramFast/Amaro"),
                	new Resource<Texture2D>("Walden", "InstagramFast/Walden"),
                	new Resource<Texture2D>("Earlybird", "InstagramFast/Earlybird"),
                	new Resource<Texture2D>("Perpetua", "InstagramFast/Perpetua"),
                	new Resource<Texture2D>("Hefe", "InstagramFast/Hefe"),
                	new Resource<Texture2D>("Brannan", "InstagramFast/Brannan"),
                	new Resource<Texture2D>("Juno", "InstagramFast/Juno")
                }
            );
        }
    }

    public sealed partial class SpaceStars
    {
        /// <summary>
        /// Holds the entries the getters below read by position; each getter casts its entry to
        /// PrefabResource, so the entry at every index from 0 to 77 must be of that type.
        /// </summary>
        private static System.Collections.Generic.IList<IResource> __ts_internal_resources;
        private static System.Collections.Generic.IList<IResource> __ts_internal_recursiveLookupCache;

        /// <summary>
        /// No instance can be created outside the class; access is through its static members.
        /// </summary>
        private SpaceStars()
        {}

        /// <summary>
        /// Unlike the texture catalogs, entries here are cast to PrefabResource; if the entry at
        /// index 0 is of another type, the cast throws InvalidCastException on access, and if the
        /// list is null, reading it throws NullReferenceException.
        /// </summary>
        public static PrefabResource M3_VegaMoon_Bright
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[0]);
            }
        }

        public static PrefabResource M2_BonoRing_Bright
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[1]);
            }
        }

        public static PrefabResource LisaStar5
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[2]);
            }
        }

        public static PrefabResource M1_NovaDebris_Bright
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[3]);
            }
        }

        public static PrefabResource S_Supernova_ia2
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[4]);
            }
        }

        public static PrefabResource DeadStarBlack
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[5]);
            }
        }

        public static PrefabResource Metal_Colorful
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[6]);
            }
        }

        public static PrefabResource Solar_PlanetK
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[7]);
            }
        }

        public static PrefabResource M5_EarthMoon
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[8]);
            }
        }

        public static PrefabResource LisaStar9
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[9]);
            }
        }

        public static PrefabResource M6_Z_Med_6
        {
            get
            {
                // M6_Z_Med_6 reads index 10, while M6_Z_Small_5 reads index 63, so the shared
                // prefix says nothing about position.
                return (PrefabResource)(__ts_internal_resources[10]);
            }
        }

        public static PrefabResource M2_OpheliaPotato_Bright
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[11]);
            }
        }

        public static PrefabResource Solar_Lisa
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[12]);
            }
        }

        public static PrefabResource S_Special_SignalTower
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[13]);
            }
        }

        public static PrefabResource _SamplePath
        {
            get
            {
                // _SamplePath reads index 14; its leading underscore is part of the identifier as
                // given.
                return (PrefabResource)(__ts_internal_resources[14]);
            }
        }

        public static PrefabResource DeadStarForegroundMedium
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[15]);
            }
        }

        public static PrefabResource M3_HolmesPotato
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[16]);
            }
        }

        public static PrefabResource S_Special_CatsEye
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[17]);
            }
        }

        public static PrefabResource M2_RomeoDebris_Dark
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[18]);
            }
        }

        public static PrefabResource S_Galaxy_Lent
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[19]);
            }
        }

        public static PrefabResource M3_Pandora_Dark
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[20]);
            }
        }

        public static PrefabResource Star_WithPlanet
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[21]);
            }
        }

        public static PrefabResource S_Special_TwoSun
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[22]);
            }
        }

        public static PrefabResource LisaStar2
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[23]);
            }
        }

        public static PrefabResource _SamplePath02
        {
            get
            {
                // _SamplePath02 is a separate entry at index 24, ten positions after _SamplePath.
                return (PrefabResource)(__ts_internal_resources[24]);
            }
        }

        public static PrefabResource M2_Aurora_Bright
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[25]);
            }
        }

        public static PrefabResource Meteorite_DebrisCluster
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[26]);
            }
        }

        public static PrefabResource M2_HalleyMoon
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[27]);
            }
        }

        public static PrefabResource M1_Draco_Dark
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[28]);
            }
        }

        public static PrefabResource LisaStar7
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[29]);
            }
        }

        public static PrefabResource DeadStarForegroundLarge
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[30]);
            }
        }

        public static PrefabResource M4_LibraMoon_Dark
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[31]);
            }
        }

        public static PrefabResource LisaStar10
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[32]);
            }
        }

        public static PrefabResource Ruins_ArmorBattleship
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[33]);
            }
        }

        public static PrefabResource Solar_PlanetF
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[34]);
            }
        }

        public static PrefabResource S_Supernova_iib
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[35]);
            }
        }

        public static PrefabResource M3_TitaniaMoonRing_Dark
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[36]);
            }
        }

        public static PrefabResource S_Satellite_Ice
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[37]);
            }
        }

        public static PrefabResource S_Galaxy_Ellip
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[38]);
            }
        }

        public static PrefabResource Space_BG_Stars_Few
        {
            get
            {
                // Index 39; Space_BG_Stars_Normal at index 59 is another entry despite the shared
                // prefix.
                return (PrefabResource)(__ts_internal_resources[39]);
            }
        }

        public static PrefabResource M2_GalileoPotato_Dark
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[40]);
            }
        }

        public static PrefabResource S_Special_WhiteDwarf
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[41]);
            }
        }

        public static PrefabResource Solar_LisaOn
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[42]);
            }
        }

        public static PrefabResource LisaStar6
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[43]);
            }
        }

        public static PrefabResource M4_RigelPotato_Bright
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[44]);
            }
        }

        public static PrefabResource Ruins_Spaceport
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[45]);
            }
        }

        public static PrefabResource LisaStar8
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[46]);
            }
        }

        public static PrefabResource Planet_MaterialGas
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[47]);
            }
        }

        public static PrefabResource Star_Eclipse
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[48]);
            }
        }

        public static PrefabResource LisaStar4
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[49]);
            }
        }

        public static PrefabResource Solar_PlanetH
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[50]);
            }
        }

        public static PrefabResource Planet_MaterialBlueTerrain
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[51]);
            }
        }

        public static PrefabResource DeadStarCross
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[52]);
            }
        }

        public static PrefabResource M2_BiancaMoon_Dark
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[53]);
            }
        }

        public static PrefabResource M3_PhoebeDebris_Bright
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[54]);
            }
        }

        public static PrefabResource S_Supernova_ia
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[55]);
            }
        }

        public static PrefabResource S_Galaxy_Spiral
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[56]);
            }
        }

        public static PrefabResource DeadStarDarkBeige
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[57]);
            }
        }

        public static PrefabResource _SampleStar
        {
            get
            {
                // _SampleStar sits at index 58, away from the two _SamplePath entries; positions
                // follow list order, not name grouping.
                return (PrefabResource)(__ts_internal_resources[58]);
            }
        }

        public static PrefabResource Space_BG_Stars_Normal
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[59]);
            }
        }

        public static PrefabResource DeadStarMediumWhite
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[60]);
            }
        }

        public static PrefabResource DeadStarDarkBlue
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[61]);
            }
        }

        public static PrefabResource Solar_PlanetJ
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[62]);
            }
        }

        public static PrefabResource M6_Z_Small_5
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[63]);
            }
        }

        public static PrefabResource DeadStarForegroundSmall
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[64]);
            }
        }

        public static PrefabResource M5_SiriusMoonRing_Bright
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[65]);
            }
        }

        public static PrefabResource DeadStarBright
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[66]);
            }
        }

        public static PrefabResource Star_NoPlanet
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[67]);
            }
        }

        public static PrefabResource Solar_PlanetD
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[68]);
            }
        }

        public static PrefabResource M3_Nash
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[69]);
            }
        }

        public static PrefabResource M1_Elara_Bright
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[70]);
            }
        }

        public static PrefabResource Solar_PlanetG
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[71]);
            }
        }

        public static PrefabResource LisaStar7On
        {
            get
            {
                // LisaStar7On at index 72 and LisaStar7 at index 29 are different entries, so
                // swapping the two names changes which prefab each returns.
                return (PrefabResource)(__ts_internal_resources[72]);
            }
        }

        public static PrefabResource M1_ArielPotato_Bright
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[73]);
            }
        }

        public static PrefabResource Metal_Cold
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[74]);
            }
        }

        public static PrefabResource M3_Portia
        {
            get
            {
                return (PrefabResource)(__ts_internal_resources[75]);
            }
        }

        public static PrefabResource LisaStar1
        {
            get
            {
                // LisaStar1 at index 76 comes after LisaStar10 at index 32, so the numbers in
                // these names do not give the index.
                return (PrefabResource)(__ts_internal_resources[76]);
            }
        }

        public static PrefabResource M2_JulietRing
        {
            get
            {
                // Index 77 is the highest any getter here reads, so the list needs at least 78
                // entries for every property in this class to resolve.
                return (PrefabResource)(__ts_internal_resources[77]);
            }
        }
    } //SpaceStars
} //SRResources
