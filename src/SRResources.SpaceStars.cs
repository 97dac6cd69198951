/*
 * Gives typed, position-based access to prefab entries grouped by folder: SpaceStars, its nested
 * z_old folder, and MissionItemImgPrefabs. SpaceStars and z_old each fill a read-only list of
 * PrefabResource entries in a static constructor, pairing a short name with a folder-qualified
 * path. Each property returns the entry at a fixed index in its class's list, so the list order
 * and the property indexes must stay in step. GetContents returns a folder's own list.
 * GetContentsRecursive joins it with nested folders once and caches the result, and the generic
 * overloads and UnloadAll pass those lists to TypeSafeUtil. For SpaceStars and z_old no call order
 * is needed, because C# runs a static constructor before the first use of any static member.
 */
using TypeSafe;
using System.Collections.Generic;
using System.Collections.ObjectModel;

public sealed partial class SRResources {
	public sealed partial class SpaceStars {
		/// <summary>
		/// Each property reads one fixed slot of the list built by the static constructor below.
		/// The static constructor has always run by the time the getter executes, so the list is
		/// populated.
		/// </summary>
		public static PrefabResource M1_Astra {
			get {
				// Slot 78 of the constructor's array is the entry named "M1_Astra" (0 is
				// "M3_VegaMoon_Bright", 1 is "M2_BonoRing_Bright", and so on). The cast succeeds
				// because every array element is created as a PrefabResource. Inserting an entry
				// earlier in the array without renumbering would make this return a different
				// prefab.
				return (PrefabResource)__ts_internal_resources[78];
			}
		}
		public static PrefabResource Solar_PlanetE {
			get {
				return (PrefabResource)__ts_internal_resources[79];
			}
		}
		public static PrefabResource Ruins_ArmorBattleship2 {
			get {
				return (PrefabResource)__ts_internal_resources[80];
			}
		}
		public static PrefabResource Solar_PlanetC {
			get {
				return (PrefabResource)__ts_internal_resources[81];
			}
		}
		public static PrefabResource S_Satellite_Moon {
			get {
				return (PrefabResource)__ts_internal_resources[82];
			}
		}
		public static PrefabResource DeadStarMediumBeige {
			get {
				return (PrefabResource)__ts_internal_resources[83];
			}
		}
		public static PrefabResource LisaStar3 {
			get {
				return (PrefabResource)__ts_internal_resources[84];
			}
		}
		/// <summary>
		/// Index 85 holds "_SamplePath01". The entries "_SamplePath" (14) and "_SamplePath02" (24)
		/// live elsewhere in the list, so the numeric suffixes say nothing about position.
		/// </summary>
		public static PrefabResource _SamplePath01 {
			get {
				return (PrefabResource)__ts_internal_resources[85];
			}
		}
		public static PrefabResource Solar_PlanetI {
			get {
				return (PrefabResource)__ts_internal_resources[86];
			}
		}
		public static PrefabResource Planet_ArmorFactory {
			get {
				return (PrefabResource)__ts_internal_resources[87];
			}
		}
		public static PrefabResource S_Special_CanisMajor {
			get {
				return (PrefabResource)__ts_internal_resources[88];
			}
		}
		public static PrefabResource M4_AlulaRing {
			get {
				return (PrefabResource)__ts_internal_resources[89];
			}
		}
		public static PrefabResource M6_L_MedAtmos {
			get {
				return (PrefabResource)__ts_internal_resources[90];
			}
		}
		public static PrefabResource Metal_Dark {
			get {
				return (PrefabResource)__ts_internal_resources[91];
			}
		}
		/// <summary>
		/// The property name differs from the stored name "Space_BG_Stars_Few (1)", because the
		/// space and parentheses cannot appear in a C# identifier. Lookups by name string must use
		/// the stored form.
		/// </summary>
		public static PrefabResource Space_BG_Stars_Few_1 {
			get {
				return (PrefabResource)__ts_internal_resources[92];
			}
		}
		public static PrefabResource Solar_PlanetB {
			get {
				return (PrefabResource)__ts_internal_resources[93];
			}
		}
		public static PrefabResource S_Special_SmallSun {
			get {
				return (PrefabResource)__ts_internal_resources[94];
			}
		}
		public static PrefabResource S_Supernova_ii {
			get {
				return (PrefabResource)__ts_internal_resources[95];
			}
		}
		public static PrefabResource S_Satellite_Gas {
			get {
				return (PrefabResource)__ts_internal_resources[96];
			}
		}
		public static PrefabResource S_Galaxy_Irregular {
			get {
				return (PrefabResource)__ts_internal_resources[97];
			}
		}
		public static PrefabResource Meteorite_MaterialCluster {
			get {
				return (PrefabResource)__ts_internal_resources[98];
			}
		}
		public static PrefabResource DeadStarSmallBeige {
			get {
				return (PrefabResource)__ts_internal_resources[99];
			}
		}
		public static PrefabResource M4_Oberon {
			get {
				return (PrefabResource)__ts_internal_resources[100];
			}
		}
		public static PrefabResource M3_JanusPotatoRing_Dark {
			get {
				return (PrefabResource)__ts_internal_resources[101];
			}
		}
		/// <summary>
		/// Like the other M6_Z properties, this maps an underscore name to a stored name containing
		/// a space ("M6_Z_Small 6"), at index 102.
		/// </summary>
		public static PrefabResource M6_Z_Small_6 {
			get {
				return (PrefabResource)__ts_internal_resources[102];
			}
		}
		public static PrefabResource DeadStarSmallBlue {
			get {
				return (PrefabResource)__ts_internal_resources[103];
			}
		}
		/// <summary>
		/// Index 104 is the last slot. The array holds 105 entries, 0 through 104, and any higher
		/// index would make the ReadOnlyCollection indexer throw ArgumentOutOfRangeException.
		/// </summary>
		public static PrefabResource M6_Z_Med_5 {
			get {
				return (PrefabResource)__ts_internal_resources[104];
			}
		}
		/// <summary>
		/// Returns the read-only wrapper itself, with no copy, and without z_old's entries. Callers
		/// cannot add or remove items through it, because the ReadOnlyCollection rejects changes
		/// with NotSupportedException.
		/// </summary>
		public static IList<IResource> GetContents() {
			return __ts_internal_resources;
		}
		/// <summary>
		/// Builds the combined list on the first call and returns that same List object on every
		/// later call.
		/// </summary>
		public static IList<IResource> GetContentsRecursive() {
			// A null cache means no earlier call has built the list. Once set, the field is never
			// reset in this class, so later changes to either source list would not show here.
			if (__ts_internal_recursiveLookupCache != null) {
				return __ts_internal_recursiveLookupCache;
			}
			else {
				// The order is this folder's 105 entries first, then z_old's, giving 117 items
				// with z_old's first entry at index 105. This is the only place the parent's
				// recursive list reaches the nested folder.
				List<IResource> list = new List<IResource>();
				list.AddRange(GetContents());
				// Calling into z_old triggers its static constructor and its own cache if they
				// have not run yet.
				list.AddRange(global::SRResources.SpaceStars.z_old.GetContentsRecursive());
				// Storing the list before returning makes the next call take the cached branch.
				__ts_internal_recursiveLookupCache = list;
				return __ts_internal_recursiveLookupCache;
			}
		}
		/// <summary>
		/// Narrows only this folder's direct entries to TResource through TypeSafeUtil. A new List
		/// is returned on each call, so no result is cached.
		/// </summary>
		public static List<Resource<TResource>> GetContents<TResource>() where TResource : global::UnityEngine.Object {
			return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
		}
		/// <summary>
		/// Same narrowing over the cached combined list, so z_old's entries are included as well.
		/// </summary>
		public static List<Resource<TResource>> GetContentsRecursive<TResource>() where TResource : global::UnityEngine.Object {
			return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
		}
		/// <summary>
		/// Unloads only the 105 direct entries. Entries in z_old are left alone unless
		/// z_old.UnloadAll is called separately.
		/// </summary>
		public static void UnloadAll() {
			TypeSafe.TypeSafeUtil.UnloadAll(GetContents());
		}
		private void UnloadAllRecursive() {
			TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive());
		}
		/// <summary>
		/// Runs once per app domain, before the first access to any static member of SpaceStars.
		/// The array order here defines every index used by the properties above.
		/// </summary>
		static SpaceStars() {
			// Wrapping the array in a ReadOnlyCollection lets GetContents hand out the list
			// without callers being able to resize it. The paths carry the "SpaceStars/" prefix,
			// while the names do not.
			__ts_internal_resources = new ReadOnlyCollection<IResource>(new IResource[] {
				new PrefabResource("M3_VegaMoon_Bright", "SpaceStars/M3_VegaMoon_Bright"),
				new PrefabResource("M2_BonoRing_Bright", "SpaceStars/M2_BonoRing_Bright"),
				new PrefabResource("LisaStar5", "SpaceStars/LisaStar5"),
				new PrefabResource("M1_NovaDebris_Bright", "SpaceStars/M1_NovaDebris_Bright"),
				new PrefabResource("S_Supernova_ia2", "SpaceStars/S_Supernova_ia2"),
				new PrefabResource("DeadStarBlack", "SpaceStars/DeadStarBlack"),
				new PrefabResource("Metal_Colorful", "SpaceStars/Metal_Colorful"),
				new PrefabResource("Solar_PlanetK", "SpaceStars/Solar_PlanetK"),
				new PrefabResource("M5_EarthMoon", "SpaceStars/M5_EarthMoon"),
				new PrefabResource("LisaStar9", "SpaceStars/LisaStar9"),
				new PrefabResource("M6_Z_Med 6", "SpaceStars/M6_Z_Med 6"),
				new PrefabResource("M2_OpheliaPotato_Bright", "SpaceStars/M2_OpheliaPotato_Bright"),
				new PrefabResource("Solar_Lisa", "SpaceStars/Solar_Lisa"),
				new PrefabResource("S_Special_SignalTower", "SpaceStars/S_Special_SignalTower"),
				new PrefabResource("_SamplePath", "SpaceStars/_SamplePath"),
				new PrefabResource("DeadStarForegroundMedium", "SpaceStars/DeadStarForegroundMedium"),
				new PrefabResource("M3_HolmesPotato", "SpaceStars/M3_HolmesPotato"),
				new PrefabResource("S_Special_CatsEye", "SpaceStars/S_Special_CatsEye"),
				new PrefabResource("M2_RomeoDebris_Dark", "SpaceStars/M2_RomeoDebris_Dark"),
				new PrefabResource("S_Galaxy_Lent", "SpaceStars/S_Galaxy_Lent"),
				new PrefabResource("M3_Pandora_Dark", "SpaceStars/M3_Pandora_Dark"),
				new PrefabResource("Star_WithPlanet", "SpaceStars/Star_WithPlanet"),
				new PrefabResource("S_Special_TwoSun", "SpaceStars/S_Special_TwoSun"),
				new PrefabResource("LisaStar2", "SpaceStars/LisaStar2"),
				new PrefabResource("_SamplePath02", "SpaceStars/_SamplePath02"),
				new PrefabResource("M2_Aurora_Bright", "SpaceStars/M2_Aurora_Bright"),
				new PrefabResource("Meteorite_DebrisCluster", "SpaceStars/Meteorite_DebrisCluster"),
				new PrefabResource("M2_HalleyMoon", "SpaceStars/M2_HalleyMoon"),
				new PrefabResource("M1_Draco_Dark", "SpaceStars/M1_Draco_Dark"),
				new PrefabResource("LisaStar7", "SpaceStars/LisaStar7"),
				new PrefabResource("DeadStarForegroundLarge", "SpaceStars/DeadStarForegroundLarge"),
				new PrefabResource("M4_LibraMoon_Dark", "SpaceStars/M4_LibraMoon_Dark"),
				new PrefabResource("LisaStar10", "SpaceStars/LisaStar10"),
				new PrefabResource("Ruins_ArmorBattleship", "SpaceStars/Ruins_ArmorBattleship"),
				new PrefabResource("Solar_PlanetF", "SpaceStars/Solar_PlanetF"),
				new PrefabResource("S_Supernova_iib", "SpaceStars/S_Supernova_iib"),
				new PrefabResource("M3_TitaniaMoonRing_Dark", "SpaceStars/M3_TitaniaMoonRing_Dark"),
				new PrefabResource("S_Satellite_Ice", "SpaceStars/S_Satellite_Ice"),
				new PrefabResource("S_Galaxy_Ellip", "SpaceStars/S_Galaxy_Ellip"),
				new PrefabResource("Space_BG_Stars_Few", "SpaceStars/Space_BG_Stars_Few"),
				new PrefabResource("M2_GalileoPotato_Dark", "SpaceStars/M2_GalileoPotato_Dark"),
				new PrefabResource("S_Special_WhiteDwarf", "SpaceStars/S_Special_WhiteDwarf"),
				new PrefabResource("Solar_LisaOn", "SpaceStars/Solar_LisaOn"),
				new PrefabResource("LisaStar6", "SpaceStars/LisaStar6"),
				new PrefabResource("M4_RigelPotato_Bright", "SpaceStars/M4_RigelPotato_Bright"),
				new PrefabResource("Ruins_Spaceport", "SpaceStars/Ruins_Spaceport"),
				new PrefabResource("LisaStar8", "SpaceStars/LisaStar8"),
				new PrefabResource("Planet_MaterialGas", "SpaceStars/Planet_MaterialGas"),
				new PrefabResource("Star_Eclipse", "SpaceStars/Star_Eclipse"),
				new PrefabResource("LisaStar4", "SpaceStars/LisaStar4"),
				new PrefabResource("Solar_PlanetH", "SpaceStars/Solar_PlanetH"),
				new PrefabResource("Planet_MaterialBlueTerrain", "SpaceStars/Planet_MaterialBlueTerrain"),
				new PrefabResource("DeadStarCross", "SpaceStars/DeadStarCross"),
				new PrefabResource("M2_BiancaMoon_Dark", "SpaceStars/M2_BiancaMoon_Dark"),
				new PrefabResource("M3_PhoebeDebris_Bright", "SpaceStars/M3_PhoebeDebris_Bright"),
				new PrefabResource("S_Supernova_ia", "SpaceStars/S_Supernova_ia"),
				new PrefabResource("S_Galaxy_Spiral", "SpaceStars/S_Galaxy_Spiral"),
				new PrefabResource("DeadStarDarkBeige", "SpaceStars/DeadStarDarkBeige"),
				new PrefabResource("_SampleStar", "SpaceStars/_SampleStar"),
				new PrefabResource("Space_BG_Stars_Normal", "SpaceStars/Space_BG_Stars_Normal"),
				new PrefabResource("DeadStarMediumWhite", "SpaceStars/DeadStarMediumWhite"),
				new PrefabResource("DeadStarDarkBlue", "SpaceStars/DeadStarDarkBlue"),
				new PrefabResource("Solar_PlanetJ", "SpaceStars/Solar_PlanetJ"),
				new PrefabResource("M6_Z_Small 5", "SpaceStars/M6_Z_Small 5"),
				new PrefabResource("DeadStarForegroundSmall", "SpaceStars/DeadStarForegroundSmall"),
				new PrefabResource("M5_SiriusMoonRing_Bright", "SpaceStars/M5_SiriusMoonRing_Bright"),
				new PrefabResource("DeadStarBright", "SpaceStars/DeadStarBright"),
				new PrefabResource("Star_NoPlanet", "SpaceStars/Star_NoPlanet"),
				new PrefabResource("Solar_PlanetD", "SpaceStars/Solar_PlanetD"),
				new PrefabResource("M3_Nash", "SpaceStars/M3_Nash"),
				new PrefabResource("M1_Elara_Bright", "SpaceStars/M1_Elara_Bright"),
				new PrefabResource("Solar_PlanetG", "SpaceStars/Solar_PlanetG"),
				new PrefabResource("LisaStar7On", "SpaceStars/LisaStar7On"),
				new PrefabResource("M1_ArielPotato_Bright", "SpaceStars/M1_ArielPotato_Bright"),
				new PrefabResource("Metal_Cold", "SpaceStars/Metal_Cold"),
				new PrefabResource("M3_Portia", "SpaceStars/M3_Portia"),
				new PrefabResource("LisaStar1", "SpaceStars/LisaStar1"),
				new PrefabResource("M2_JulietRing", "SpaceStars/M2_JulietRing"),
				new PrefabResource("M1_Astra", "SpaceStars/M1_Astra"),
				new PrefabResource("Solar_PlanetE", "SpaceStars/Solar_PlanetE"),
				new PrefabResource("Ruins_ArmorBattleship2", "SpaceStars/Ruins_ArmorBattleship2"),
				new PrefabResource("Solar_PlanetC", "SpaceStars/Solar_PlanetC"),
				new PrefabResource("S_Satellite_Moon", "SpaceStars/S_Satellite_Moon"),
				new PrefabResource("DeadStarMediumBeige", "SpaceStars/DeadStarMediumBeige"),
				new PrefabResource("LisaStar3", "SpaceStars/LisaStar3"),
				new PrefabResource("_SamplePath01", "SpaceStars/_SamplePath01"),
				new PrefabResource("Solar_PlanetI", "SpaceStars/Solar_PlanetI"),
				new PrefabResource("Planet_ArmorFactory", "SpaceStars/Planet_ArmorFactory"),
				new PrefabResource("S_Special_CanisMajor", "SpaceStars/S_Special_CanisMajor"),
				new PrefabResource("M4_AlulaRing", "SpaceStars/M4_AlulaRing"),
				new PrefabResource("M6_L_MedAtmos", "SpaceStars/M6_L_MedAtmos"),
				new PrefabResource("Metal_Dark", "SpaceStars/Metal_Dark"),
				new PrefabResource("Space_BG_Stars_Few (1)", "SpaceStars/Space_BG_Stars_Few (1)"),
				new PrefabResource("Solar_PlanetB", "SpaceStars/Solar_PlanetB"),
				new PrefabResource("S_Special_SmallSun", "SpaceStars/S_Special_SmallSun"),
				new PrefabResource("S_Supernova_ii", "SpaceStars/S_Supernova_ii"),
				new PrefabResource("S_Satellite_Gas", "SpaceStars/S_Satellite_Gas"),
				new PrefabResource("S_Galaxy_Irregular", "SpaceStars/S_Galaxy_Irregular"),
				new PrefabResource("Meteorite_MaterialCluster", "SpaceStars/Meteorite_MaterialCluster"),
				new PrefabResource("DeadStarSmallBeige", "SpaceStars/DeadStarSmallBeige"),
				new PrefabResource("M4_Oberon", "SpaceStars/M4_Oberon"),
				new PrefabResource("M3_JanusPotatoRing_Dark", "SpaceStars/M3_JanusPotatoRing_Dark"),
				new PrefabResource("M6_Z_Small 6", "SpaceStars/M6_Z_Small 6"),
				new PrefabResource("DeadStarSmallBlue", "SpaceStars/DeadStarSmallBlue"),
				new PrefabResource("M6_Z_Med 5", "SpaceStars/M6_Z_Med 5")
			});
		}
		/// <summary>
		/// Nested folder whose entries have paths under "SpaceStars/z_old/". It has its own list,
		/// cache and static constructor, independent of the parent's.
		/// </summary>
		public sealed class z_old {
			#region internal_implementation
			/// <summary>
			/// Filled once by the static constructor of z_old and read by every property below.
			/// </summary>
			static IList<IResource> __ts_internal_resources;
			/// <summary>
			/// Stays null until GetContentsRecursive first runs, then holds the list that call
			/// built.
			/// </summary>
			static IList<IResource> __ts_internal_recursiveLookupCache;
			/// <summary>
			/// The private constructor blocks instances from outside, so the class is used only
			/// through its static members.
			/// </summary>
			private z_old() { }
			#endregion //internal_implementation
			/// <summary>
			/// Index 0 is the first of z_old's 12 entries. The same position appears as index 105
			/// in the parent's recursive list.
			/// </summary>
			public static PrefabResource Star_002 {
				get {
					return (PrefabResource)__ts_internal_resources[0];
				}
			}
			public static PrefabResource StarPack {
				get {
					return (PrefabResource)__ts_internal_resources[1];
				}
			}
			public static PrefabResource StarColorCross {
				get {
					return (PrefabResource)__ts_internal_resources[2];
				}
			}
			public static PrefabResource Star_001_Shadow {
				get {
					return (PrefabResource)__ts_internal_resources[3];
				}
			}
			public static PrefabResource Star_001 {
				get {
					return (PrefabResource)__ts_internal_resources[4];
				}
			}
			public static PrefabResource StarYellow {
				get {
					return (PrefabResource)__ts_internal_resources[5];
				}
			}
			public static PrefabResource Star_004 {
				get {
					return (PrefabResource)__ts_internal_resources[6];
				}
			}
			public static PrefabResource StarTri03 {
				get {
					return (PrefabResource)__ts_internal_resources[7];
				}
			}
			public static PrefabResource StarSat01 {
				get {
					return (PrefabResource)__ts_internal_resources[8];
				}
			}
			public static PrefabResource StarTri02 {
				get {
					return (PrefabResource)__ts_internal_resources[9];
				}
			}
			public static PrefabResource Star_003 {
				get {
					return (PrefabResource)__ts_internal_resources[10];
				}
			}
			/// <summary>
			/// Index 11 is the last valid slot of z_old's 12-entry list.
			/// </summary>
			public static PrefabResource StarTri01 {
				get {
					return (PrefabResource)__ts_internal_resources[11];
				}
			}
			/// <summary>
			/// Returns the read-only list directly. It is the same object that the parent's
			/// recursive build copies from.
			/// </summary>
			public static IList<IResource> GetContents() {
				return __ts_internal_resources;
			}
			/// <summary>
			/// z_old has no nested folders, so the cached result holds exactly the same 12 entries
			/// as GetContents, in a mutable List.
			/// </summary>
			public static IList<IResource> GetContentsRecursive() {
				if (__ts_internal_recursiveLookupCache != null) {
					return __ts_internal_recursiveLookupCache;
				}
				else {
					// Copying into a new List keeps the cache separate from the read-only wrapper
					// returned by GetContents.
					List<IResource> list = new List<IResource>();
					list.AddRange(GetContents());
					// Stored before returning, so the parent's recursive call and any later direct
					// call share this one list.
					__ts_internal_recursiveLookupCache = list;
					return __ts_internal_recursiveLookupCache;
				}
			}
			/// <summary>
			/// Filters z_old's own entries by TResource through TypeSafeUtil and returns a fresh
			/// List each time.
			/// </summary>
			public static List<Resource<TResource>> GetContents<TResource>() where TResource : global::UnityEngine.Object {
				return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
			}
			/// <summary>
			/// Gives the same result set as the non-recursive overload here, since the recursive
			/// list adds nothing beyond this folder.
			/// </summary>
			public static List<Resource<TResource>> GetContentsRecursive<TResource>() where TResource : global::UnityEngine.Object {
				return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
			}
			/// <summary>
			/// Unloads z_old's 12 entries only. The parent's UnloadAll does not reach them.
			/// </summary>
			public static void UnloadAll() {
				TypeSafe.TypeSafeUtil.UnloadAll(GetContents());
			}
			private void UnloadAllRecursive() {
				TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}
			/// <summary>
			/// Runs before the first use of any z_old static member, including the call made from
			/// the parent's GetContentsRecursive.
			/// </summary>
			static z_old() {
				// The array order fixes the indexes 0 to 11 used by the properties above. Each
				// path repeats its name under the "SpaceStars/z_old/" prefix.
				__ts_internal_resources = new ReadOnlyCollection<IResource>(new IResource[] {
					new PrefabResource("Star_002", "SpaceStars/z_old/Star_002"),
					new PrefabResource("StarPack", "SpaceStars/z_old/StarPack"),
					new PrefabResource("StarColorCross", "SpaceStars/z_old/StarColorCross"),
					new PrefabResource("Star_001_Shadow", "SpaceStars/z_old/Star_001_Shadow"),
					new PrefabResource("Star_001", "SpaceStars/z_old/Star_001"),
					new PrefabResource("StarYellow", "SpaceStars/z_old/StarYellow"),
					new PrefabResource("Star_004", "SpaceStars/z_old/Star_004"),
					new PrefabResource("StarTri03", "SpaceStars/z_old/StarTri03"),
					new PrefabResource("StarSat01", "SpaceStars/z_old/StarSat01"),
					new PrefabResource("StarTri02", "SpaceStars/z_old/StarTri02"),
					new PrefabResource("Star_003", "SpaceStars/z_old/Star_003"),
					new PrefabResource("StarTri01", "SpaceStars/z_old/StarTri01")
				});
			}
		}
	}
	public sealed partial class MissionItemImgPrefabs {
		#region internal_implementation
		/// <summary>
		/// Every property of this class reads this list by fixed index, from 0 through 43, so it
		/// must hold at least 44 entries in matching order before any property is read.
		/// </summary>
		static IList<IResource> __ts_internal_resources;
		/// <summary>
		/// Stays null until the first GetContentsRecursive call fills it.
		/// </summary>
		static IList<IResource> __ts_internal_recursiveLookupCache;
		/// <summary>
		/// Private, so the class is used only through its static members.
		/// </summary>
		private MissionItemImgPrefabs() { }
		#endregion //internal_implementation
		/// <summary>
		/// Index 0 is the first slot. Names such as M2_4_2 follow no index order, so each mapping
		/// must be read from the property itself.
		/// </summary>
		public static PrefabResource M2_4_2 {
			get {
				return (PrefabResource)__ts_internal_resources[0];
			}
		}
		public static PrefabResource M2_3_2 {
			get {
				return (PrefabResource)__ts_internal_resources[1];
			}
		}
		public static PrefabResource S_M2_LisaStars_1 {
			get {
				return (PrefabResource)__ts_internal_resources[2];
			}
		}
		public static PrefabResource Iap_EArmor_1_1 {
			get {
				return (PrefabResource)__ts_internal_resources[3];
			}
		}
		public static PrefabResource M2_2_2 {
			get {
				return (PrefabResource)__ts_internal_resources[4];
			}
		}
		public static PrefabResource M1_3_1 {
			get {
				return (PrefabResource)__ts_internal_resources[5];
			}
		}
		public static PrefabResource M1_1_1 {
			get {
				return (PrefabResource)__ts_internal_resources[6];
			}
		}
		public static PrefabResource LisaBubble {
			get {
				return (PrefabResource)__ts_internal_resources[7];
			}
		}
		public static PrefabResource M3_3_1 {
			get {
				return (PrefabResource)__ts_internal_resources[8];
			}
		}
		public static PrefabResource S_M1_Code1_1 {
			get {
				return (PrefabResource)__ts_internal_resources[9];
			}
		}
		public static PrefabResource S_M1_Map1_1 {
			get {
				return (PrefabResource)__ts_internal_resources[10];
			}
		}
		public static PrefabResource M3_5_1 {
			get {
				return (PrefabResource)__ts_internal_resources[11];
			}
		}
		public static PrefabResource S_M1_Code2_1 {
			get {
				return (PrefabResource)__ts_internal_resources[12];
			}
		}
		public static PrefabResource M3_5_2 {
			get {
				return (PrefabResource)__ts_internal_resources[13];
			}
		}
		public static PrefabResource M3_4_1 {
			get {
				return (PrefabResource)__ts_internal_resources[14];
			}
		}
		public static PrefabResource S_M4_Map4_1 {
			get {
				return (PrefabResource)__ts_internal_resources[15];
			}
		}
		public static PrefabResource Sub_StarMap_1_2 {
			get {
				return (PrefabResource)__ts_internal_resources[16];
			}
		}
		public static PrefabResource M1_2_1 {
			get {
				return (PrefabResource)__ts_internal_resources[17];
			}
		}
		public static PrefabResource Iap_EArmor_4_1 {
			get {
				return (PrefabResource)__ts_internal_resources[18];
			}
		}
		public static PrefabResource M2_3_3 {
			get {
				return (PrefabResource)__ts_internal_resources[19];
			}
		}
		public static PrefabResource M3_2_1 {
			get {
				return (PrefabResource)__ts_internal_resources[20];
			}
		}
		public static PrefabResource M4_2_1 {
			get {
				return (PrefabResource)__ts_internal_resources[21];
			}
		}
		public static PrefabResource M5_1_1 {
			get {
				return (PrefabResource)__ts_internal_resources[22];
			}
		}
		/// <summary>
		/// Index 23 holds the entry exposed as Template. It is read like any other entry and gets
		/// no special handling here.
		/// </summary>
		public static PrefabResource Template {
			get {
				return (PrefabResource)__ts_internal_resources[23];
			}
		}
		public static PrefabResource S_M2_Map3_1 {
			get {
				return (PrefabResource)__ts_internal_resources[24];
			}
		}
		public static PrefabResource S_M1_Antenna_1 {
			get {
				return (PrefabResource)__ts_internal_resources[25];
			}
		}
		public static PrefabResource M2_4_1 {
			get {
				return (PrefabResource)__ts_internal_resources[26];
			}
		}
		public static PrefabResource Iap_EArmor_3_1 {
			get {
				return (PrefabResource)__ts_internal_resources[27];
			}
		}
		public static PrefabResource M3_4_2 {
			get {
				return (PrefabResource)__ts_internal_resources[28];
			}
		}
		public static PrefabResource S_M1_Map2_1 {
			get {
				return (PrefabResource)__ts_internal_resources[29];
			}
		}
		public static PrefabResource M4_1_1 {
			get {
				return (PrefabResource)__ts_internal_resources[30];
			}
		}
		public static PrefabResource M3_5_3 {
			get {
				return (PrefabResource)__ts_internal_resources[31];
			}
		}
		public static PrefabResource Iap_EArmor_5_1 {
			get {
				return (PrefabResource)__ts_internal_resources[32];
			}
		}
		public static PrefabResource M2_2_1 {
			get {
				return (PrefabResource)__ts_internal_resources[33];
			}
		}
		public static PrefabResource LisaBubble2 {
			get {
				return (PrefabResource)__ts_internal_resources[34];
			}
		}
		public static PrefabResource S_M2_Code4_1 {
			get {
				return (PrefabResource)__ts_internal_resources[35];
			}
		}
		public static PrefabResource M2_3_1 {
			get {
				return (PrefabResource)__ts_internal_resources[36];
			}
		}
		public static PrefabResource M1_5_1 {
			get {
				return (PrefabResource)__ts_internal_resources[37];
			}
		}
		public static PrefabResource S_M2_Code3_1 {
			get {
				return (PrefabResource)__ts_internal_resources[38];
			}
		}
		public static PrefabResource M3_1_1 {
			get {
				return (PrefabResource)__ts_internal_resources[39];
			}
		}
		public static PrefabResource Sub_StarMap_1_1 {
			get {
				return (PrefabResource)__ts_internal_resources[40];
			}
		}
		public static PrefabResource Iap_EArmor_2_1 {
			get {
				return (PrefabResource)__ts_internal_resources[41];
			}
		}
		public static PrefabResource M1_4_1 {
			get {
				return (PrefabResource)__ts_internal_resources[42];
			}
		}
		/// <summary>
		/// Index 43 is the highest slot read by any property of this class.
		/// </summary>
		public static PrefabResource M2_1_1 {
			get {
				return (PrefabResource)__ts_internal_resources[43];
			}
		}
		/// <summary>
		/// Returns the list field as it is. If it has not been assigned yet, the result is null.
		/// </summary>
		public static IList<IResource> GetContents() {
			return __ts_internal_resources;
		}
		/// <summary>
		/// No nested folder is added, so the cached list has the same entries as GetContents,
		/// copied into a new List on the first call.
		/// </summary>
		public static IList<IResource> GetContentsRecursive() {
			if (__ts_internal_recursiveLookupCache != null) {
				return __ts_internal_recursiveLookupCache;
			}
			else {
				// AddRange over GetContents copies every entry once. A null list at this point
				// would make AddRange throw ArgumentNullException before the cache is set.
				List<IResource> list = new List<IResource>();
				list.AddRange(GetContents());
				__ts_internal_recursiveLookupCache = list;
				return __ts_internal_recursiveLookupCache;
			}
		}
		/// <summary>
		/// Passes this class's direct list to TypeSafeUtil to keep the entries for TResource. A new
		/// List is built on every call.
		/// </summary>
		public static List<Resource<TResource>> GetContents<TResource>() where TResource : global::UnityEngine.Object {
			return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
		}
	}
}
