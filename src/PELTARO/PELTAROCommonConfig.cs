/*
 * Declares an attribute that tags classes or fields with a key, a boxed value, a category and a
 * config type, and a static lookup that serves values by category and key from a JSON text asset
 * at runtime. The lookup loads the asset named CommonConfig from Resources into a two-level
 * dictionary, category then key, the first time the class is touched. Refresh can reload it later.
 * Each typed getter returns the caller's default when nothing is loaded, when the category or key
 * is absent, or when the stored value's runtime type does not match the getter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace PELTARO
{
    // !Important facts
    //      Since the C# attribute can't take generic types, so currently Key & Value must be one of the following type: string, int, double, bool

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field, AllowMultiple=true, Inherited=false)]
    public class PELTAROCommonConfigAttribute : Attribute
    {
        public string Key;
		/// <summary>
		/// Holds the boxed int, double, string or bool passed to whichever constructor was used, so
		/// callers must check its runtime type before unboxing it.
		/// </summary>
		public System.Object Value;
        public string Category;
        public CommonConfigType ConfigType;

        /// <summary>
        /// The four overloads differ only in the value type, so the compiler picks one from the
        /// literal passed: 5 selects this int version and 5.0 the double one. The category defaults
        /// to "Uncategorized" and the config type to EditorConfig.
        /// </summary>
        public PELTAROCommonConfigAttribute(string _key, int _var, string _category = "Uncategorized", CommonConfigType _config_type = CommonConfigType.EditorConfig)
        {
            Key = _key;
            Value = _var;
            Category = _category;
            ConfigType = _config_type;
        }

        public PELTAROCommonConfigAttribute(string _key, double _var, string _category = "Uncategorized", CommonConfigType _config_type = CommonConfigType.EditorConfig)
        {
            Key = _key;
            Value = _var;
            Category = _category;
            ConfigType = _config_type;
        }

        public PELTAROCommonConfigAttribute(string _key, string _var, string _category = "Uncategorized", CommonConfigType _config_type = CommonConfigType.EditorConfig)
        {
            Key = _key;
            Value = _var;
            Category = _category;
            ConfigType = _config_type;
        }
        public PELTAROCommonConfigAttribute(string _key, bool _var, string _category = "Uncategorized", CommonConfigType _config_type = CommonConfigType.EditorConfig)
        {
            Key = _key;
            Value = _var;
            Category = _category;
            ConfigType = _config_type;
        }
    }
        
    public static class PELTAROCommonConfigDatabaseRuntime
    {
        /// <summary>
        /// Maps a category name to a key-to-value dictionary. It stays null until an asset has been
        /// loaded successfully, and every getter tests for that null.
        /// </summary>
        private static Dictionary<string, Dictionary<string, System.Object>> RuntimeCommonConfig = null;

        // static constructor, provide a simplest method.
        static PELTAROCommonConfigDatabaseRuntime()
        {
            // Runs once, on the first access to any member, so callers need no explicit setup call
            // before reading values.
            if (RuntimeCommonConfig == null) {
                Refresh ();
            }
        }

        public static void Refresh(){
            
            // Resources.Load returns null when no asset with that name exists, and the as cast
            // yields null when the asset is not a TextAsset. Both cases return early and leave the
            // current dictionary untouched.
            var ta = Resources.Load("CommonConfig") as TextAsset;
            
            if (ta == null) {
                return;
            }

            string _raw_text = ta.text;

            // With TypeNameHandling.All, values carrying $type metadata are rebuilt as that type.
            // Plain JSON integers land as long, decimals as double and strings as string, and the
            // typed getters below rely on this.
            RuntimeCommonConfig = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, System.Object>>>(_raw_text, new JsonSerializerSettings{TypeNameHandling=TypeNameHandling.All});

        }

        // bypass RuntimeCommonConfig[category]
        public static Dictionary<string, System.Object> GetDictionaryByCategory(string categoryName){
            // Has no guard: an unknown category throws KeyNotFoundException, and an unloaded
            // dictionary throws NullReferenceException. Check ContainCategory first.
            return RuntimeCommonConfig [categoryName];
        }

        /// <summary>
        /// Returns false instead of throwing when nothing is loaded or when the category is
        /// missing.
        /// </summary>
        public static bool ContainKey(string categoryName, string keyName){
            if (RuntimeCommonConfig != null && RuntimeCommonConfig.ContainsKey (categoryName)) {
                return RuntimeCommonConfig [categoryName].ContainsKey (keyName);
            }
            return false;
        }

        public static bool ContainCategory(string categoryName){
            return RuntimeCommonConfig != null && RuntimeCommonConfig.ContainsKey (categoryName);
        }

        // strongly typed method.
        public static int GetInt(string categoryName, string keyName, int defaultValue){
            if (RuntimeCommonConfig == null) {
                Debug.LogWarning ("You have not specified current channel yet, please specify one if you are not mean to do so.");
                return defaultValue;
            }
            if (ContainKey (categoryName, keyName)) {
                var _obj = RuntimeCommonConfig [categoryName] [keyName];

                // 兼容java json解析, 会出现问题
                if (_obj.GetType () == typeof(int) 
                    || _obj.GetType () == typeof(long)
                ) {
                    // Json.NET stores integer literals in object slots as long, so both int and
                    // long are accepted. Convert.ToInt32 throws OverflowException when the long is
                    // outside the int range, for example 3000000000.
                    return Convert.ToInt32 (_obj);
                }
            }
            return defaultValue;
        }

        public static double GetDouble(string categoryName, string keyName, double defaultValue){
            if (RuntimeCommonConfig == null) {
                Debug.LogWarning ("You have not specified current channel yet, please specify one if you are not mean to do so.");
                return defaultValue;
            }
            if (ContainKey (categoryName, keyName)) {
                var _obj = RuntimeCommonConfig [categoryName] [keyName];
                // Matches the exact type only. A JSON value written as 5 arrives as long and falls
                // through to the default, while 5.0 arrives as double and is returned.
                if (_obj.GetType () == typeof(double)) {
                    return (double)_obj;
                }
            }
            return defaultValue;
        }

        public static string GetString(string categoryName, string keyName, string defaultValue){
            if (RuntimeCommonConfig == null) {
                Debug.LogWarning ("You have not specified current channel yet, please specify one if you are not mean to do so.");
                return defaultValue;
            }
            if (ContainKey (categoryName, keyName)) {
                var _obj = RuntimeCommonConfig [categoryName] [keyName];
                if (_obj.GetType () == typeof(string)) {
                    return (string)_obj;
                }
            }
            return defaultValue;
        }



        public static bool GetBoolean(string categoryName, string keyName, bool defaultValue)
        {
            if (RuntimeCommonConfig == null) {
                Debug.LogWarning ("You have not specified current channel yet, please specify one if you are not mean to do so.");
                return defaultValue;
            }
            if (ContainKey (categoryName, keyName)) {
                var _obj = RuntimeCommonConfig [categoryName] [keyName];
                // A JSON string such as "true" is stored as a string, not a bool, so it yields the
                // default.
                if (_obj.GetType () == typeof(bool)) {
                    return (bool)_obj;
                }
            }
            return defaultValue;
        }

    }



}
