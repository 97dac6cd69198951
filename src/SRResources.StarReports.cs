using System.Collections.Generic;
using System.Collections.ObjectModel;
using TypeSafe;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Generated file. Contains all the type safe members of the directory hierarchy designated
/// below the Resources directory.
/// </summary>
public sealed partial class SRResources
{
///
/// class and nested class definitions
///
	
	/// <summary>
	/// Resource type Prefab with path MissionItemImgPrefabs
	///
	/// Contained resources: 44
	/// </summary>
	public sealed partial class MissionItemImgPrefabs
	{
		/// <summary>
		/// This static constructor fills the resource list before any other static member of this
		/// class is touched. Every index read elsewhere in the class depends on the entry order
		/// below.
		/// </summary>
		static MissionItemImgPrefabs() {
			// The 44 entries are wrapped in a ReadOnlyCollection. Callers holding this list can
			// index and enumerate it, but Add, Remove and indexer writes through IList throw
			// NotSupportedException. The wrapper does not copy the array, yet nothing else keeps a
			// reference to it, so the list cannot change after this constructor runs.
			__ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(
		new TypeSafe.IResource[]{ 
			new TypeSafe.PrefabResource("M2_4_2","MissionItemImgPrefabs/M2_4_2"), 
			new TypeSafe.PrefabResource("M2_3_2","MissionItemImgPrefabs/M2_3_2"), 
			new TypeSafe.PrefabResource("S_M2_LisaStars_1","MissionItemImgPrefabs/S_M2_LisaStars_1"), 
			new TypeSafe.PrefabResource("Iap_EArmor_1_1","MissionItemImgPrefabs/Iap_EArmor_1_1"), 
			new TypeSafe.PrefabResource("M2_2_2","MissionItemImgPrefabs/M2_2_2"), 
			new TypeSafe.PrefabResource("M1_3_1","MissionItemImgPrefabs/M1_3_1"), 
			new TypeSafe.PrefabResource("M1_1_1","MissionItemImgPrefabs/M1_1_1"), 
			new TypeSafe.PrefabResource("LisaBubble","MissionItemImgPrefabs/LisaBubble"), 
			new TypeSafe.PrefabResource("M3_3_1","MissionItemImgPrefabs/M3_3_1"), 
			new TypeSafe.PrefabResource("S_M1_Code1_1","MissionItemImgPrefabs/S_M1_Code1_1"), 
			new TypeSafe.PrefabResource("S_M1_Map1_1","MissionItemImgPrefabs/S_M1_Map1_1"), 
			new TypeSafe.PrefabResource("M3_5_1","MissionItemImgPrefabs/M3_5_1"), 
			new TypeSafe.PrefabResource("S_M1_Code2_1","MissionItemImgPrefabs/S_M1_Code2_1"), 
			new TypeSafe.PrefabResource("M3_5_2","MissionItemImgPrefabs/M3_5_2"), 
			new TypeSafe.PrefabResource("M3_4_1","MissionItemImgPrefabs/M3_4_1"), 
			new TypeSafe.PrefabResource("S_M4_Map4_1","MissionItemImgPrefabs/S_M4_Map4_1"), 
			new TypeSafe.PrefabResource("Sub_StarMap_1_2","MissionItemImgPrefabs/Sub_StarMap_1_2"), 
			new TypeSafe.PrefabResource("M1_2_1","MissionItemImgPrefabs/M1_2_1"), 
			new TypeSafe.PrefabResource("Iap_EArmor_4_1","MissionItemImgPrefabs/Iap_EArmor_4_1"), 
			new TypeSafe.PrefabResource("M2_3_3","MissionItemImgPrefabs/M2_3_3"), 
			new TypeSafe.PrefabResource("M3_2_1","MissionItemImgPrefabs/M3_2_1"), 
			new TypeSafe.PrefabResource("M4_2_1","MissionItemImgPrefabs/M4_2_1"), 
			new TypeSafe.PrefabResource("M5_1_1","MissionItemImgPrefabs/M5_1_1"), 
			new TypeSafe.PrefabResource("Template","MissionItemImgPrefabs/Template"), 
			new TypeSafe.PrefabResource("S_M2_Map3_1","MissionItemImgPrefabs/S_M2_Map3_1"), 
			new TypeSafe.PrefabResource("S_M1_Antenna_1","MissionItemImgPrefabs/S_M1_Antenna_1"), 
			new TypeSafe.PrefabResource("M2_4_1","MissionItemImgPrefabs/M2_4_1"), 
			new TypeSafe.PrefabResource("Iap_EArmor_3_1","MissionItemImgPrefabs/Iap_EArmor_3_1"), 
			new TypeSafe.PrefabResource("M3_4_2","MissionItemImgPrefabs/M3_4_2"), 
			new TypeSafe.PrefabResource("S_M1_Map2_1","MissionItemImgPrefabs/S_M1_Map2_1"), 
			new TypeSafe.PrefabResource("M4_1_1","MissionItemImgPrefabs/M4_1_1"), 
			new TypeSafe.PrefabResource("M3_5_3","MissionItemImgPrefabs/M3_5_3"), 
			new TypeSafe.PrefabResource("Iap_EArmor_5_1","MissionItemImgPrefabs/Iap_EArmor_5_1"), 
			new TypeSafe.PrefabResource("M2_2_1","MissionItemImgPrefabs/M2_2_1"), 
			new TypeSafe.PrefabResource("LisaBubble2","MissionItemImgPrefabs/LisaBubble2"), 
			new TypeSafe.PrefabResource("S_M2_Code4_1","MissionItemImgPrefabs/S_M2_Code4_1"), 
			new TypeSafe.PrefabResource("M2_3_1","MissionItemImgPrefabs/M2_3_1"), 
			new TypeSafe.PrefabResource("M1_5_1","MissionItemImgPrefabs/M1_5_1"), 
			new TypeSafe.PrefabResource("S_M2_Code3_1","MissionItemImgPrefabs/S_M2_Code3_1"), 
			new TypeSafe.PrefabResource("M3_1_1","MissionItemImgPrefabs/M3_1_1"), 
			new TypeSafe.PrefabResource("Sub_StarMap_1_1","MissionItemImgPrefabs/Sub_StarMap_1_1"), 
			new TypeSafe.PrefabResource("Iap_EArmor_2_1","MissionItemImgPrefabs/Iap_EArmor_2_1"), 
			new TypeSafe.PrefabResource("M1_4_1","MissionItemImgPrefabs/M1_4_1"), 
			new TypeSafe.PrefabResource("M2_1_1","MissionItemImgPrefabs/M2_1_1")}
		);}
		
				/// <summary>
		/// Gets a filtered collection of resources recursively by resource type.
		/// <para>This method excludes the root directory from the filtered collection.</para>
		/// </summary>
		/// <typeparam name="TResource">
		/// The type of resource to filter out of the collection.
		/// </typeparam>
		/// <returns>
		/// A collection containing all contained resources of type <typeparamref name="TResource"/>.
		/// </returns>
		public static System.Collections.Generic.List<Resource<TResource>> GetContentsRecursive<TResource>()
			where TResource : UnityEngine.Object
		{
			// This goes through the untyped recursive lookup, so calling it can build and store
			// the recursive list as a side effect before the typed filter runs.
			return TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
		}
		/// <summary>
		/// Unloads all loaded resources in this collection and its subcollections. This method
		/// is useful to assist in cleaning up memory used by sub collections when that memory is 
		/// no longer required. This method can be safely called multiple times.
		/// <para>This method can be called on this node or any parent node to unload all
		/// loaded resources.</para>
		/// </summary>
		public static void UnloadAll()
		{
			// This acts on this node's direct contents rather than the recursive list, so it works
			// whether or not a recursive lookup has ever been made.
			TypeSafeUtil.UnloadAll(GetContents());
		}
		
		/// <summary>
		/// Unloads all loaded resources in this collection and its subcollections. This method
		/// is useful to assist in cleaning up memory used by sub collections when that memory is 
		/// no longer required. This method can be safely called multiple times.
		/// <para>This will not unload this nodes resources unless <see cref="UnloadAll"/> is called
		/// otherwise only subcollections' resources will be unloaded.</para>
		/// </summary>
		private void UnloadAllRecursive()
		{
			// Reading the recursive contents here builds the recursive cache on first use, so the
			// cache exists after this call even if nothing else had asked for it.
			TypeSafeUtil.UnloadAll(GetContentsRecursive());
		}
	}
	/// <summary>
	/// Root Directory with path StarReports
	///
	/// Contained resources: 79
	/// </summary>
	public sealed class StarReports
	{
		/// <summary>
		/// The static constructor runs once per application domain, before the first access to any
		/// static member of this class. So every property getter and GetContents always sees the
		/// list already filled, never a null field.
		/// </summary>
		static StarReports() {
			// The order of this array is the contract for every property below. Each property
			// reads a fixed index, so LisaStar4 reads index 1 and gets the entry whose path is
			// "StarReports/LisaStar4", and Ruins_ArmorBattleship2 reads the last index, 78.
			// Inserting, removing or swapping entries here without renumbering the getters makes a
			// property return a different prefab. It does so silently, because every entry is a
			// PrefabResource and the cast still succeeds.
			__ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(
		new TypeSafe.IResource[]{ 
			new TypeSafe.PrefabResource("M3_PhoebeDebris_Bright","StarReports/M3_PhoebeDebris_Bright"), 
			new TypeSafe.PrefabResource("LisaStar4","StarReports/LisaStar4"), 
			new TypeSafe.PrefabResource("LisaStar3","StarReports/LisaStar3"), 
			new TypeSafe.PrefabResource("S_Supernova_ii","StarReports/S_Supernova_ii"), 
			new TypeSafe.PrefabResource("M3_Pandora_Dark","StarReports/M3_Pandora_Dark"), 
			new TypeSafe.PrefabResource("M3_HolmesPotato","StarReports/M3_HolmesPotato"), 
			new TypeSafe.PrefabResource("M2_BiancaMoon_Dark","StarReports/M2_BiancaMoon_Dark"), 
			new TypeSafe.PrefabResource("M2_HalleyMoon","StarReports/M2_HalleyMoon"), 
			new TypeSafe.PrefabResource("S_Special_SmallSun","StarReports/S_Special_SmallSun"), 
			new TypeSafe.PrefabResource("S_Special_WhiteDwarf","StarReports/S_Special_WhiteDwarf"), 
			new TypeSafe.PrefabResource("M1_Elara_Bright","StarReports/M1_Elara_Bright"), 
			new TypeSafe.PrefabResource("Solar_PlanetK","StarReports/Solar_PlanetK"), 
			new TypeSafe.PrefabResource("M3_Portia","StarReports/M3_Portia"), 
			new TypeSafe.PrefabResource("LisaStar6","StarReports/LisaStar6"), 
			new TypeSafe.PrefabResource("S_Galaxy_Lent","StarReports/S_Galaxy_Lent"), 
			new TypeSafe.PrefabResource("M5_SiriusMoonRing_Bright","StarReports/M5_SiriusMoonRing_Bright"), 
			new TypeSafe.PrefabResource("LisaStar1","StarReports/LisaStar1"), 
			new TypeSafe.PrefabResource("S_Special_CatsEye","StarReports/S_Special_CatsEye"), 
			new TypeSafe.PrefabResource("M2_RomeoDebris_Dark","StarReports/M2_RomeoDebris_Dark"), 
			new TypeSafe.PrefabResource("S_Satellite_Gas","StarReports/S_Satellite_Gas"), 
			new TypeSafe.PrefabResource("M1_Astra","StarReports/M1_Astra"), 
			new TypeSafe.PrefabResource("M4_LibraMoon_Dark","StarReports/M4_LibraMoon_Dark"), 
			new TypeSafe.PrefabResource("S_Galaxy_Spiral","StarReports/S_Galaxy_Spiral"), 
			new TypeSafe.PrefabResource("S_Special_TwoSun","StarReports/S_Special_TwoSun"), 
			new TypeSafe.PrefabResource("LisaStar8","StarReports/LisaStar8"), 
			new TypeSafe.PrefabResource("Meteorite_DebrisCluster","StarReports/Meteorite_DebrisCluster"), 
			new TypeSafe.PrefabResource("M3_TitaniaMoonRing_Dark","StarReports/M3_TitaniaMoonRing_Dark"), 
			new TypeSafe.PrefabResource("Ruins_Spaceport","StarReports/Ruins_Spaceport"), 
			new TypeSafe.PrefabResource("M1_ArielPotato_Bright","StarReports/M1_ArielPotato_Bright"), 
			new TypeSafe.PrefabResource("M4_AlulaRing","StarReports/M4_AlulaRing"), 
			new TypeSafe.PrefabResource("M3_Nash","StarReports/M3_Nash"), 
			new TypeSafe.PrefabResource("S_Satellite_Moon","StarReports/S_Satellite_Moon"), 
			new TypeSafe.PrefabResource("S_Special_SignalTower","StarReports/S_Special_SignalTower"), 
			new TypeSafe.PrefabResource("Planet_MaterialGas","StarReports/Planet_MaterialGas"), 
			new TypeSafe.PrefabResource("Solar_PlanetB","StarReports/Solar_PlanetB"), 
			new TypeSafe.PrefabResource("S_Supernova_ia","StarReports/S_Supernova_ia"), 
			new TypeSafe.PrefabResource("M1_NovaDebris_Bright","StarReports/M1_NovaDebris_Bright"), 
			new TypeSafe.PrefabResource("LisaStar7","StarReports/LisaStar7"), 
			new TypeSafe.PrefabResource("Ruins_ArmorBattleship","StarReports/Ruins_ArmorBattleship"), 
			new TypeSafe.PrefabResource("M2_GalileoPotato_Dark","StarReports/M2_GalileoPotato_Dark"), 
			new TypeSafe.PrefabResource("Solar_PlanetF","StarReports/Solar_PlanetF"), 
			new TypeSafe.PrefabResource("S_Galaxy_Irregular","StarReports/S_Galaxy_Irregular"), 
			new TypeSafe.PrefabResource("T_AtlasDebris_Dark","StarReports/T_AtlasDebris_Dark"), 
			new TypeSafe.PrefabResource("S_Satellite_Ice","StarReports/S_Satellite_Ice"), 
			new TypeSafe.PrefabResource("S_Supernova_iib","StarReports/S_Supernova_iib"), 
			new TypeSafe.PrefabResource("M2_BonoRing_Bright","StarReports/M2_BonoRing_Bright"), 
			new TypeSafe.PrefabResource("Solar_PlanetJ","StarReports/Solar_PlanetJ"), 
			new TypeSafe.PrefabResource("Solar_LisaOn","StarReports/Solar_LisaOn"), 
			new TypeSafe.PrefabResource("Planet_MaterialBlueTerrain","StarReports/Planet_MaterialBlueTerrain"), 
			new TypeSafe.PrefabResource("M4_Oberon","StarReports/M4_Oberon"), 
			new TypeSafe.PrefabResource("M2_OpheliaPotato_Bright","StarReports/M2_OpheliaPotato_Bright"), 
			new TypeSafe.PrefabResource("S_Galaxy_Ellip","StarReports/S_Galaxy_Ellip"), 
			new TypeSafe.PrefabResource("M1_Draco_Dark","StarReports/M1_Draco_Dark"), 
			new TypeSafe.PrefabResource("Solar_PlanetI","StarReports/Solar_PlanetI"), 
			new TypeSafe.PrefabResource("M5_EarthMoon","StarReports/M5_EarthMoon"), 
			new TypeSafe.PrefabResource("Solar_Lisa","StarReports/Solar_Lisa"), 
			new TypeSafe.PrefabResource("LisaStar10","StarReports/LisaStar10"), 
			new TypeSafe.PrefabResource("Solar_PlanetH","StarReports/Solar_PlanetH"), 
			new TypeSafe.PrefabResource("Solar_PlanetE","StarReports/Solar_PlanetE"), 
			new TypeSafe.PrefabResource("Solar_PlanetD","StarReports/Solar_PlanetD"), 
			new TypeSafe.PrefabResource("Star_NoPlanet","StarReports/Star_NoPlanet"), 
			new TypeSafe.PrefabResource("LisaStar2","StarReports/LisaStar2"), 
			new TypeSafe.PrefabResource("S_Supernova_ia2","StarReports/S_Supernova_ia2"), 
			new TypeSafe.PrefabResource("Solar_PlanetG","StarReports/Solar_PlanetG"), 
			new TypeSafe.PrefabResource("LisaStar7On","StarReports/LisaStar7On"), 
			new TypeSafe.PrefabResource("M3_JanusPotatoRing_Dark","StarReports/M3_JanusPotatoRing_Dark"), 
			new TypeSafe.PrefabResource("S_Special_CanisMajor","StarReports/S_Special_CanisMajor"), 
			new TypeSafe.PrefabResource("Star_Eclipse","StarReports/Star_Eclipse"), 
			new TypeSafe.PrefabResource("M4_RigelPotato_Bright","StarReports/M4_RigelPotato_Bright"), 
			new TypeSafe.PrefabResource("Planet_ArmorFactory","StarReports/Planet_ArmorFactory"), 
			new TypeSafe.PrefabResource("Star_WithPlanet","StarReports/Star_WithPlanet"), 
			new TypeSafe.PrefabResource("Meteorite_MaterialCluster","StarReports/Meteorite_MaterialCluster"), 
			new TypeSafe.PrefabResource("LisaStar5","StarReports/LisaStar5"), 
			new TypeSafe.PrefabResource("LisaStar9","StarReports/LisaStar9"), 
			new TypeSafe.PrefabResource("M2_Aurora_Bright","StarReports/M2_Aurora_Bright"), 
			new TypeSafe.PrefabResource("M2_JulietRing","StarReports/M2_JulietRing"), 
			new TypeSafe.PrefabResource("M3_VegaMoon_Bright","StarReports/M3_VegaMoon_Bright"), 
			new TypeSafe.PrefabResource("Solar_PlanetC","StarReports/Solar_PlanetC"), 
			new TypeSafe.PrefabResource("Ruins_ArmorBattleship2","StarReports/Ruins_ArmorBattleship2")}
		);}
		/// <summary>
		/// Default private constructor.
		/// </summary>
		private StarReports()
		{
	    }

		/// <summary>
		/// Resource type enumeration which can be iterated over to get contained resources.
		/// </summary>
		private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources; 
		/// <summary>
		/// This field stays null until the first call to GetContentsRecursive. After that it holds
		/// the same list for the rest of the run, because nothing in this class sets it back to
		/// null. Code that tests it for null is really asking whether a recursive lookup has
		/// happened yet.
		/// </summary>
		private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_recursiveLookupCache; 
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M3_PhoebeDebris_Bright</para>
		/// </summary>
		public static TypeSafe.PrefabResource M3_PhoebeDebris_Bright {get {return (TypeSafe.PrefabResource) __ts_internal_resources[0];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/LisaStar4</para>
		/// </summary>
		public static TypeSafe.PrefabResource LisaStar4 {get {return (TypeSafe.PrefabResource) __ts_internal_resources[1];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/LisaStar3</para>
		/// </summary>
		public static TypeSafe.PrefabResource LisaStar3 {get {return (TypeSafe.PrefabResource) __ts_internal_resources[2];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/S_Supernova_ii</para>
		/// </summary>
		public static TypeSafe.PrefabResource S_Supernova_ii {get {return (TypeSafe.PrefabResource) __ts_internal_resources[3];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M3_Pandora_Dark</para>
		/// </summary>
		public static TypeSafe.PrefabResource M3_Pandora_Dark {get {return (TypeSafe.PrefabResource) __ts_internal_resources[4];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M3_HolmesPotato</para>
		/// </summary>
		public static TypeSafe.PrefabResource M3_HolmesPotato {get {return (TypeSafe.PrefabResource) __ts_internal_resources[5];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M2_BiancaMoon_Dark</para>
		/// </summary>
		public static TypeSafe.PrefabResource M2_BiancaMoon_Dark {get {return (TypeSafe.PrefabResource) __ts_internal_resources[6];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M2_HalleyMoon</para>
		/// </summary>
		public static TypeSafe.PrefabResource M2_HalleyMoon {get {return (TypeSafe.PrefabResource) __ts_internal_resources[7];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/S_Special_SmallSun</para>
		/// </summary>
		public static TypeSafe.PrefabResource S_Special_SmallSun {get {return (TypeSafe.PrefabResource) __ts_internal_resources[8];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/S_Special_WhiteDwarf</para>
		/// </summary>
		public static TypeSafe.PrefabResource S_Special_WhiteDwarf {get {return (TypeSafe.PrefabResource) __ts_internal_resources[9];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M1_Elara_Bright</para>
		/// </summary>
		public static TypeSafe.PrefabResource M1_Elara_Bright {get {return (TypeSafe.PrefabResource) __ts_internal_resources[10];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Solar_PlanetK</para>
		/// </summary>
		public static TypeSafe.PrefabResource Solar_PlanetK {get {return (TypeSafe.PrefabResource) __ts_internal_resources[11];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M3_Portia</para>
		/// </summary>
		public static TypeSafe.PrefabResource M3_Portia {get {return (TypeSafe.PrefabResource) __ts_internal_resources[12];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/LisaStar6</para>
		/// </summary>
		public static TypeSafe.PrefabResource LisaStar6 {get {return (TypeSafe.PrefabResource) __ts_internal_resources[13];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/S_Galaxy_Lent</para>
		/// </summary>
		public static TypeSafe.PrefabResource S_Galaxy_Lent {get {return (TypeSafe.PrefabResource) __ts_internal_resources[14];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M5_SiriusMoonRing_Bright</para>
		/// </summary>
		public static TypeSafe.PrefabResource M5_SiriusMoonRing_Bright {get {return (TypeSafe.PrefabResource) __ts_internal_resources[15];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/LisaStar1</para>
		/// </summary>
		public static TypeSafe.PrefabResource LisaStar1 {get {return (TypeSafe.PrefabResource) __ts_internal_resources[16];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/S_Special_CatsEye</para>
		/// </summary>
		public static TypeSafe.PrefabResource S_Special_CatsEye {get {return (TypeSafe.PrefabResource) __ts_internal_resources[17];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M2_RomeoDebris_Dark</para>
		/// </summary>
		public static TypeSafe.PrefabResource M2_RomeoDebris_Dark {get {return (TypeSafe.PrefabResource) __ts_internal_resources[18];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/S_Satellite_Gas</para>
		/// </summary>
		public static TypeSafe.PrefabResource S_Satellite_Gas {get {return (TypeSafe.PrefabResource) __ts_internal_resources[19];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M1_Astra</para>
		/// </summary>
		public static TypeSafe.PrefabResource M1_Astra {get {return (TypeSafe.PrefabResource) __ts_internal_resources[20];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M4_LibraMoon_Dark</para>
		/// </summary>
		public static TypeSafe.PrefabResource M4_LibraMoon_Dark {get {return (TypeSafe.PrefabResource) __ts_internal_resources[21];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/S_Galaxy_Spiral</para>
		/// </summary>
		public static TypeSafe.PrefabResource S_Galaxy_Spiral {get {return (TypeSafe.PrefabResource) __ts_internal_resources[22];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/S_Special_TwoSun</para>
		/// </summary>
		public static TypeSafe.PrefabResource S_Special_TwoSun {get {return (TypeSafe.PrefabResource) __ts_internal_resources[23];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/LisaStar8</para>
		/// </summary>
		public static TypeSafe.PrefabResource LisaStar8 {get {return (TypeSafe.PrefabResource) __ts_internal_resources[24];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Meteorite_DebrisCluster</para>
		/// </summary>
		public static TypeSafe.PrefabResource Meteorite_DebrisCluster {get {return (TypeSafe.PrefabResource) __ts_internal_resources[25];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M3_TitaniaMoonRing_Dark</para>
		/// </summary>
		public static TypeSafe.PrefabResource M3_TitaniaMoonRing_Dark {get {return (TypeSafe.PrefabResource) __ts_internal_resources[26];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Ruins_Spaceport</para>
		/// </summary>
		public static TypeSafe.PrefabResource Ruins_Spaceport {get {return (TypeSafe.PrefabResource) __ts_internal_resources[27];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M1_ArielPotato_Bright</para>
		/// </summary>
		public static TypeSafe.PrefabResource M1_ArielPotato_Bright {get {return (TypeSafe.PrefabResource) __ts_internal_resources[28];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M4_AlulaRing</para>
		/// </summary>
		public static TypeSafe.PrefabResource M4_AlulaRing {get {return (TypeSafe.PrefabResource) __ts_internal_resources[29];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M3_Nash</para>
		/// </summary>
		public static TypeSafe.PrefabResource M3_Nash {get {return (TypeSafe.PrefabResource) __ts_internal_resources[30];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/S_Satellite_Moon</para>
		/// </summary>
		public static TypeSafe.PrefabResource S_Satellite_Moon {get {return (TypeSafe.PrefabResource) __ts_internal_resources[31];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/S_Special_SignalTower</para>
		/// </summary>
		public static TypeSafe.PrefabResource S_Special_SignalTower {get {return (TypeSafe.PrefabResource) __ts_internal_resources[32];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Planet_MaterialGas</para>
		/// </summary>
		public static TypeSafe.PrefabResource Planet_MaterialGas {get {return (TypeSafe.PrefabResource) __ts_internal_resources[33];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Solar_PlanetB</para>
		/// </summary>
		public static TypeSafe.PrefabResource Solar_PlanetB {get {return (TypeSafe.PrefabResource) __ts_internal_resources[34];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/S_Supernova_ia</para>
		/// </summary>
		public static TypeSafe.PrefabResource S_Supernova_ia {get {return (TypeSafe.PrefabResource) __ts_internal_resources[35];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M1_NovaDebris_Bright</para>
		/// </summary>
		public static TypeSafe.PrefabResource M1_NovaDebris_Bright {get {return (TypeSafe.PrefabResource) __ts_internal_resources[36];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/LisaStar7</para>
		/// </summary>
		public static TypeSafe.PrefabResource LisaStar7 {get {return (TypeSafe.PrefabResource) __ts_internal_resources[37];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Ruins_ArmorBattleship</para>
		/// </summary>
		public static TypeSafe.PrefabResource Ruins_ArmorBattleship {get {return (TypeSafe.PrefabResource) __ts_internal_resources[38];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M2_GalileoPotato_Dark</para>
		/// </summary>
		public static TypeSafe.PrefabResource M2_GalileoPotato_Dark {get {return (TypeSafe.PrefabResource) __ts_internal_resources[39];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Solar_PlanetF</para>
		/// </summary>
		public static TypeSafe.PrefabResource Solar_PlanetF {get {return (TypeSafe.PrefabResource) __ts_internal_resources[40];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/S_Galaxy_Irregular</para>
		/// </summary>
		public static TypeSafe.PrefabResource S_Galaxy_Irregular {get {return (TypeSafe.PrefabResource) __ts_internal_resources[41];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/T_AtlasDebris_Dark</para>
		/// </summary>
		public static TypeSafe.PrefabResource T_AtlasDebris_Dark {get {return (TypeSafe.PrefabResource) __ts_internal_resources[42];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/S_Satellite_Ice</para>
		/// </summary>
		public static TypeSafe.PrefabResource S_Satellite_Ice {get {return (TypeSafe.PrefabResource) __ts_internal_resources[43];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/S_Supernova_iib</para>
		/// </summary>
		public static TypeSafe.PrefabResource S_Supernova_iib {get {return (TypeSafe.PrefabResource) __ts_internal_resources[44];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M2_BonoRing_Bright</para>
		/// </summary>
		public static TypeSafe.PrefabResource M2_BonoRing_Bright {get {return (TypeSafe.PrefabResource) __ts_internal_resources[45];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Solar_PlanetJ</para>
		/// </summary>
		public static TypeSafe.PrefabResource Solar_PlanetJ {get {return (TypeSafe.PrefabResource) __ts_internal_resources[46];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Solar_LisaOn</para>
		/// </summary>
		public static TypeSafe.PrefabResource Solar_LisaOn {get {return (TypeSafe.PrefabResource) __ts_internal_resources[47];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Planet_MaterialBlueTerrain</para>
		/// </summary>
		public static TypeSafe.PrefabResource Planet_MaterialBlueTerrain {get {return (TypeSafe.PrefabResource) __ts_internal_resources[48];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M4_Oberon</para>
		/// </summary>
		public static TypeSafe.PrefabResource M4_Oberon {get {return (TypeSafe.PrefabResource) __ts_internal_resources[49];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M2_OpheliaPotato_Bright</para>
		/// </summary>
		public static TypeSafe.PrefabResource M2_OpheliaPotato_Bright {get {return (TypeSafe.PrefabResource) __ts_internal_resources[50];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/S_Galaxy_Ellip</para>
		/// </summary>
		public static TypeSafe.PrefabResource S_Galaxy_Ellip {get {return (TypeSafe.PrefabResource) __ts_internal_resources[51];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M1_Draco_Dark</para>
		/// </summary>
		public static TypeSafe.PrefabResource M1_Draco_Dark {get {return (TypeSafe.PrefabResource) __ts_internal_resources[52];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Solar_PlanetI</para>
		/// </summary>
		public static TypeSafe.PrefabResource Solar_PlanetI {get {return (TypeSafe.PrefabResource) __ts_internal_resources[53];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M5_EarthMoon</para>
		/// </summary>
		public static TypeSafe.PrefabResource M5_EarthMoon {get {return (TypeSafe.PrefabResource) __ts_internal_resources[54];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Solar_Lisa</para>
		/// </summary>
		public static TypeSafe.PrefabResource Solar_Lisa {get {return (TypeSafe.PrefabResource) __ts_internal_resources[55];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/LisaStar10</para>
		/// </summary>
		public static TypeSafe.PrefabResource LisaStar10 {get {return (TypeSafe.PrefabResource) __ts_internal_resources[56];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Solar_PlanetH</para>
		/// </summary>
		public static TypeSafe.PrefabResource Solar_PlanetH {get {return (TypeSafe.PrefabResource) __ts_internal_resources[57];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Solar_PlanetE</para>
		/// </summary>
		public static TypeSafe.PrefabResource Solar_PlanetE {get {return (TypeSafe.PrefabResource) __ts_internal_resources[58];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Solar_PlanetD</para>
		/// </summary>
		public static TypeSafe.PrefabResource Solar_PlanetD {get {return (TypeSafe.PrefabResource) __ts_internal_resources[59];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Star_NoPlanet</para>
		/// </summary>
		public static TypeSafe.PrefabResource Star_NoPlanet {get {return (TypeSafe.PrefabResource) __ts_internal_resources[60];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/LisaStar2</para>
		/// </summary>
		public static TypeSafe.PrefabResource LisaStar2 {get {return (TypeSafe.PrefabResource) __ts_internal_resources[61];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/S_Supernova_ia2</para>
		/// </summary>
		public static TypeSafe.PrefabResource S_Supernova_ia2 {get {return (TypeSafe.PrefabResource) __ts_internal_resources[62];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Solar_PlanetG</para>
		/// </summary>
		public static TypeSafe.PrefabResource Solar_PlanetG {get {return (TypeSafe.PrefabResource) __ts_internal_resources[63];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/LisaStar7On</para>
		/// </summary>
		public static TypeSafe.PrefabResource LisaStar7On {get {return (TypeSafe.PrefabResource) __ts_internal_resources[64];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M3_JanusPotatoRing_Dark</para>
		/// </summary>
		public static TypeSafe.PrefabResource M3_JanusPotatoRing_Dark {get {return (TypeSafe.PrefabResource) __ts_internal_resources[65];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/S_Special_CanisMajor</para>
		/// </summary>
		public static TypeSafe.PrefabResource S_Special_CanisMajor {get {return (TypeSafe.PrefabResource) __ts_internal_resources[66];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Star_Eclipse</para>
		/// </summary>
		public static TypeSafe.PrefabResource Star_Eclipse {get {return (TypeSafe.PrefabResource) __ts_internal_resources[67];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M4_RigelPotato_Bright</para>
		/// </summary>
		public static TypeSafe.PrefabResource M4_RigelPotato_Bright {get {return (TypeSafe.PrefabResource) __ts_internal_resources[68];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Planet_ArmorFactory</para>
		/// </summary>
		public static TypeSafe.PrefabResource Planet_ArmorFactory {get {return (TypeSafe.PrefabResource) __ts_internal_resources[69];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Star_WithPlanet</para>
		/// </summary>
		public static TypeSafe.PrefabResource Star_WithPlanet {get {return (TypeSafe.PrefabResource) __ts_internal_resources[70];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Meteorite_MaterialCluster</para>
		/// </summary>
		public static TypeSafe.PrefabResource Meteorite_MaterialCluster {get {return (TypeSafe.PrefabResource) __ts_internal_resources[71];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/LisaStar5</para>
		/// </summary>
		public static TypeSafe.PrefabResource LisaStar5 {get {return (TypeSafe.PrefabResource) __ts_internal_resources[72];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/LisaStar9</para>
		/// </summary>
		public static TypeSafe.PrefabResource LisaStar9 {get {return (TypeSafe.PrefabResource) __ts_internal_resources[73];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M2_Aurora_Bright</para>
		/// </summary>
		public static TypeSafe.PrefabResource M2_Aurora_Bright {get {return (TypeSafe.PrefabResource) __ts_internal_resources[74];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M2_JulietRing</para>
		/// </summary>
		public static TypeSafe.PrefabResource M2_JulietRing {get {return (TypeSafe.PrefabResource) __ts_internal_resources[75];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/M3_VegaMoon_Bright</para>
		/// </summary>
		public static TypeSafe.PrefabResource M3_VegaMoon_Bright {get {return (TypeSafe.PrefabResource) __ts_internal_resources[76];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Solar_PlanetC</para>
		/// </summary>
		public static TypeSafe.PrefabResource Solar_PlanetC {get {return (TypeSafe.PrefabResource) __ts_internal_resources[77];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/Ruins_ArmorBattleship2</para>
		/// </summary>
		public static TypeSafe.PrefabResource Ruins_ArmorBattleship2 {get {return (TypeSafe.PrefabResource) __ts_internal_resources[78];}}
		

		
		/// <summary>
		/// Gets a filtered collection of resources by resource type.
		/// <para>This method excludes recursively collecting resources from the root directory</para>
		/// </summary>
		/// <typeparam name="TResource">
		/// The type of resource to filter out of the collection.
		/// </typeparam>
		/// <returns>
		/// A collection containing all contained resources of type <typeparamref name="TResource"/>.
		/// </returns>
		public static IList<IResource> GetContents() 
		{
			// This returns the shared read-only collection itself, not a copy. Every caller gets
			// the same instance, and any attempt to modify it through IList throws
			// NotSupportedException.
			return __ts_internal_resources;
		}
		
		/// <summary>
		/// Gets a filtered collection of resources recursively by resource type.
		/// <para>This method includes the root directory for recursive resource collection.</para>
		/// </summary>
		/// <typeparam name="TResource">
		/// The type of resource to filter out of the collection.
		/// </typeparam>
		/// <returns>
		/// A collection containing all contained resources of type <typeparamref name="TResource"/>.
		/// </returns>
		public static IList<IResource> GetContentsRecursive() 
		{
			// The cache is built lazily, so the first recursive call pays for the copy and later
			// calls return it directly. If two threads make the first call at once, each may build
			// its own list. Both lists hold the same entries in the same order, so whichever one
			// is stored last is equivalent.
			if (__ts_internal_recursiveLookupCache != null)
			{
				// Once the cache exists, the same list instance is returned on every call.
				// Reference equality between two results therefore holds after the first call.
				return __ts_internal_recursiveLookupCache;
			}
			// The recursive result is a fresh List rather than the read-only wrapper. It is also
			// the object stored as the cache, so it is shared by every caller. A caller that adds
			// to, removes from or reorders it changes what all later recursive lookups and
			// UnloadAllRecursive see. Treat the returned list as read-only.
			List<IResource> ret = new List<IResource>();
			
			// Only this node's own entries are copied. The recursive list therefore holds the same
			// 79 resources in the same order as GetContents, and index 0 is still
			// M3_PhoebeDebris_Bright.
			ret.AddRange(GetContents());
			// The list is stored only after it has been fully filled. The cache field goes
			// straight from null to a complete list and is never seen half-built by the thread
			// that set it.
			__ts_internal_recursiveLookupCache = ret;
			// The value returned is the cached field itself, so the first caller and every later
			// caller share one list.
			return __ts_internal_recursiveLookupCache;
		}
		
		/// <summary>
		/// Gets a filtered collection of resources by resource type.
		/// <para>This method excludes recursively collecting resources from the root directory</para>
		/// </summary>
		/// <typeparam name="TResource">
		/// The type of resource to filter out of the collection.
		/// </typeparam>
		/// <returns>
		/// A collection containing all contained resources of type <typeparamref name="TResource"/>.
		/// </returns>
		public static List<Resource<TResource>> GetContents<TResource>()
			where TResource : UnityEngine.Object
		{
			// The filter runs over the direct contents on every call, and this method keeps no
			// cache of its own. The untyped input has 79 entries, and the result holds only the
			// entries that TypeSafeUtil matches for TResource.
			return TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
		}
		
		/// <summary>
		/// Gets a filtered collection of resources recursively by resource type.
		/// <para>This method includes the root directory for recursive resource collection.</para>
		/// </summary>
		/// <typeparam name="TResource">
		/// The type of resource to filter out of the collection.
		/// </typeparam>
		/// <returns>
		/// A collection containing all contained resources of type <typeparamref name="TResource"/>.
		/// </returns>
		public static List<Resource<TResource>> GetContentsRecursive<TResource>()
			where TResource : UnityEngine.Object
		{
			// This goes through GetContentsRecursive, so the first call here also fills the
			// recursive cache as a side effect. Because the recursive list holds the same entries
			// as the direct one, the result matches GetContents<TResource> for this class.
			return TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
		}
		/// <summary>
		/// Unloads all loaded resources in this collection and its subcollections. This method
		/// is useful to assist in cleaning up memory used by sub collections when that memory is 
		/// no longer required. This method can be safely called multiple times.
		/// <para>This method can be called on this node or any parent node to unload all
		/// loaded resources.</para>
		/// </summary>
		public static void UnloadAll()
		{
			// This acts on the direct contents, so it works whether or not the recursive cache has
			// been built. It only unloads the resources; it does not clear or alter the list of
			// entries, so the properties keep returning the same resource objects afterwards.
			TypeSafeUtil.UnloadAll(GetContents());
		}
		
		/// <summary>
		/// Unloads all loaded resources in this collection and its subcollections. This method
		/// is useful to assist in cleaning up memory used by sub collections when that memory is 
		/// no longer required. This method can be safely called multiple times.
		/// <para>This will not unload this nodes resources unless <see cref="UnloadAll"/> is called
		/// otherwise only subcollections' resources will be unloaded.</para>
		/// </summary>
		private void UnloadAllRecursive()
		{
			// For this class the recursive list holds the same 79 entries as the direct one, so
			// this unloads exactly what UnloadAll does. A first call here also builds and stores
			// the recursive cache.
			TypeSafeUtil.UnloadAll(GetContentsRecursive());
		}
	}
	/// <summary>
	/// Sub Directory with path IAPAvatar
	///
	/// Contained resources: 6
	/// </summary>
	public sealed partial class IAPAvatar
	{
	    /// <summary>
	    /// Default private constructor.
	    /// </summary>
		private IAPAvatar()
		{
	    }

		/// <summary>
		/// Resource type enumeration which can be iterated over to get contained resources.
		/// </summary>
		private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources = new TypeSafe.IResource[] { new TypeSafe.PrefabResource("IAP_Projector", "StarReports/IAPAvatar/IAP_Projector"), new TypeSafe.PrefabResource("IAP_Antenna", "StarReports/IAPAvatar/IAP_Antenna"), new TypeSafe.PrefabResource("IAP_Rocket", "StarReports/IAPAvatar/IAP_Rocket"), new TypeSafe.PrefabResource("IAP_Robot", "StarReports/IAPAvatar/IAP_Robot"), new TypeSafe.PrefabResource("IAP_RobotHead", "StarReports/IAPAvatar/IAP_RobotHead"), new TypeSafe.PrefabResource("IAP_Stars", "StarReports/IAPAvatar/IAP_Stars") }; 
		/// <summary>
		/// This field starts null and is filled on the first GetContentsRecursive call. From then
		/// on every recursive lookup returns that one list instance.
		/// </summary>
		private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_recursiveLookupCache; 
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/IAPAvatar/IAP_Projector</para>
		/// </summary>
		public static TypeSafe.PrefabResource IAP_Projector {get {return (TypeSafe.PrefabResource) __ts_internal_resources[0];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/IAPAvatar/IAP_Antenna</para>
		/// </summary>
		public static TypeSafe.PrefabResource IAP_Antenna {get {return (TypeSafe.PrefabResource) __ts_internal_resources[1];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/IAPAvatar/IAP_Rocket</para>
		/// </summary>
		public static TypeSafe.PrefabResource IAP_Rocket {get {return (TypeSafe.PrefabResource) __ts_internal_resources[2];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/IAPAvatar/IAP_Robot</para>
		/// </summary>
		public static TypeSafe.PrefabResource IAP_Robot {get {return (TypeSafe.PrefabResource) __ts_internal_resources[3];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/IAPAvatar/IAP_RobotHead</para>
		/// </summary>
		public static TypeSafe.PrefabResource IAP_RobotHead {get {return (TypeSafe.PrefabResource) __ts_internal_resources[4];}}
		
		/// <summary>
		/// Resource type Prefab
		/// <para>Path: StarReports/IAPAvatar/IAP_Stars</para>
		/// </summary>
		public static TypeSafe.PrefabResource IAP_Stars {get {return (TypeSafe.PrefabResource) __ts_internal_resources[5];}}
		

		
		/// <summary>
		/// Gets a filtered collection of resources by resource type.
		/// <para>This method excludes recursively collecting resources from the root directory</para>
		/// </summary>
		/// <typeparam name="TResource">
		/// The type of resource to filter out of the collection.
		/// </typeparam>
		/// <returns>
		/// A collection containing all contained resources of type <typeparamref name="TResource"/>.
		/// </returns>
		public static IList<IResource> GetContents() 
		{
			// This returns the backing array typed as IList. An array has a fixed size, so Add,
			// Insert and Remove throw NotSupportedException. Assigning through the indexer is
			// allowed, however, and would change what the matching property returns for every
			// caller.
			return __ts_internal_resources;
		}
		
		/// <summary>
		/// Gets a filtered collection of resources recursively by resource type.
		/// <para>This method includes the root directory for recursive resource collection.</para>
		/// </summary>
		/// <typeparam name="TResource">
		/// The type of resource to filter out of the collection.
		/// </typeparam>
		/// <returns>
		/// A collection containing all contained resources of type <typeparamref name="TResource"/>.
		/// </returns>
		public static IList<IResource> GetContentsRecursive() 
		{
			if (__ts_internal_recursiveLookupCache != null)
			{
				// Once the cache exists, the same instance is returned on every call.
				return __ts_internal_recursiveLookupCache;
			}
			// The recursive result here is a new mutable List that becomes the shared cache.
			// Changes a caller makes to it persist across later calls.
			List<IResource> ret = new List<IResource>();
			
			// Only this node's six entries are copied, so the recursive list equals the direct
			// one, IAP_Projector through IAP_Stars, in that order.
			ret.AddRange(GetContents());
			// The list is filled before it is stored. A later call either finds null and rebuilds,
			// or finds the complete six-entry list.
			__ts_internal_recursiveLookupCache = ret;
			// The first caller receives the same object that later calls will return from the
			// cache.
			return __ts_internal_recursiveLookupCache;
		}
		
		/// <summary>
		/// Gets a filtered collection of resources by resource type.
		/// <para>This method excludes recursively collecting resources from the root directory</para>
		/// </summary>
		/// <typeparam name="TResource">
		/// The type of resource to filter out of the collection.
		/// </typeparam>
		/// <returns>
		/// A collection containing all contained resources of type <typeparamref name="TResource"/>.
		/// </returns>
		public static List<Resource<TResource>> GetContents<TResource>()
			where TResource : UnityEngine.Object
		{
			// The filter runs over the six direct entries on each call, and this method keeps
			// nothing between calls.
			return TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
		}
	}
}
