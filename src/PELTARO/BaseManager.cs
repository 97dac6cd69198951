/*
 * Generic base for a singleton manager component that builds, by reflection, one info object per
 * value of an SDK enum for every platform. It saves these lists, the chosen platform and region,
 * and a custom key/value store as type-tagged JSON in a Resources text file, and loads them back.
 * InitManager runs setup in a fixed order: the framework's one-time load, then either build
 * defaults and write them or load the saved file, then apply a cached banned-SDK list, then post
 * the current platform's list to Messenger. DispatchCall forwards Init and lifecycle calls to
 * non-public methods named prefix plus SDK name, but only for SDKs that are present and active on
 * the current Platform.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Newtonsoft.Json;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace PELTARO
{
    [Serializable]
    public class BaseManager<TManager, TSDKInfo, TSDKEnum> : SingletonMonoBehaviourClass<TManager>, IManager where TManager : BaseManager<TManager, TSDKInfo, TSDKEnum>, IManager, new() where TSDKInfo : BaseSDKInfo<TSDKEnum>, ISDKInfo where TSDKEnum : struct, IComparable, IConvertible, IFormattable
    {
        // This class uses Newtonsoft. Please go to the following link to learn more how to use Serialize/Deserialize objects
        // http://www.newtonsoft.com/json

        [Beebyte.Obfuscator.SkipRename]
        public class SaveHelper
        {
            public PlatformEnum platform;
            public RegionEnum region;
            /// <summary>
            /// JSON is written and read with TypeNameHandling.All, so each TSDKInfo keeps its
            /// concrete subclass type and comes back as that subclass.
            /// </summary>
            public Dictionary<PlatformEnum, List<TSDKInfo>> sdks;
            public Dictionary<string, object> customDic;
        }

        [HideInInspector]
        public new static string ConfigPathFile
        {
            get
            {
                // The path is relative to the project root, and SaveConfigData prefixes it with
                // Application.dataPath + "/../". A manager type named FooManager gives
                // ".../Resources/FooManagerConfig.txt", which Resources.Load finds as
                // "FooManagerConfig".
                return "Assets/PELTARO_ProjectRelated/Resources/" + GetSaveFileName() + ".txt";
            }
        }

        [HideInInspector]
        public new static string OldConfigPathFile
        {
            get
            {
                return "Assets/PELTARO_" + GetManagerTypeName() + "/Resources/" + GetSaveFileName() + ".txt";
            }
        }

        [HideInInspector]
        public ConfigDic config = new ConfigDic(typeof(TManager));

        [HideInInspector]
        public PlatformEnum Platform;

        [HideInInspector]
        public RegionEnum Region;

        /// <summary>
        /// Persisted through the SaveHelper JSON rather than Unity serialization. Every lookup
        /// through SDKs[Platform] assumes the current Platform has an entry.
        /// </summary>
        [NonSerialized]
        [HideInInspector]
        public Dictionary<PlatformEnum, List<TSDKInfo>> SDKs;

        [HideInInspector]
        protected bool IsInited = false;

        public void AddConfigData(string classname)
        {
            // "Foo" becomes "PELTARO.Foo". CreateInstance returns null when the executing assembly
            // has no such type, so unknown names are skipped silently, and the new info goes only
            // to the current platform's list.
            if (!classname.Contains("PELTARO."))
            {
                classname = "PELTARO." + classname;
            }
            TSDKInfo info = (TSDKInfo)Assembly.GetExecutingAssembly().CreateInstance(classname);
            if (info != null)
            {
                List<TSDKInfo> data = SDKs[Platform];
                data.Add(info);
            }
        }

        public bool CheckSDKInfoShouldActive(TSDKInfo info)
        {
            // AvailablePlatform is a bitmask tested against Platform's integer value. With mask 5
            // and Platform value 2 the AND is 0, so an active info is switched off. False is
            // returned only when this switch-off happens.
            if (((info.AvailablePlatform & Convert.ToInt32(Platform)) == 0) && (info.IsActive))
            {
                info.IsActive = false;
                return false;
            }
            return true;
        }

        public virtual void InitConfigData()
        {
            SDKs = new Dictionary<PlatformEnum, List<TSDKInfo>>();
            // Each platform gets its own separate list of fresh instances.
            foreach (string platform in Enum.GetNames(typeof(PlatformEnum)))
            {
                List<TSDKInfo> data = new List<TSDKInfo>();
                SDKs.Add((PlatformEnum)Enum.Parse(typeof(PlatformEnum), platform), data);

                // Enum values are assumed to be 0..n-1. With three names, values 0, 1 and 2 map to
                // classes "PELTARO." + name, and types that are not found are skipped, so a list
                // can be shorter than the enum.
                for (int i = 0; i < Enum.GetNames(typeof(TSDKEnum)).Length; ++i)
                {
                    string enumStr = ((TSDKEnum)Enum.ToObject(typeof(TSDKEnum), i)).ToString();
                    string classname = "PELTARO." + enumStr;
                    TSDKInfo info = (TSDKInfo)Assembly.GetExecutingAssembly().CreateInstance(classname);
                    if (info != null)
                    {
                        data.Add(info);
                    }
                }
            }
        }

        public static void TryApplyCachedConfigData()
        {
            var data = FrameworkConfig.GetFrameworkConfig();
            if (data == null) return;
            // PELTARO.FooManager gives the key "FooManager_BannedSDKs". Its value is a JSON array
            // of SDK names.
            string bannedsdk_key = (typeof(TManager).ToString() + "_BannedSDKs").Replace("PELTARO.", string.Empty);
            var prop = data.Property(bannedsdk_key);
            if (prop == null) return;

            List<String> banned_sdks = JsonConvert.DeserializeObject<List<String>>(prop.Value.ToString());

            // Goes through the static instance, so the singleton and its SDKs must already be set,
            // as InitManager ensures. Matching SDKs are turned off on every platform, and this
            // step never turns an SDK on.
            foreach (var platformsdks in instance.SDKs.Values)
            {
                foreach (var sdk in platformsdks)
                {
                    if (banned_sdks.Contains(sdk.Name))
                    {
                        sdk.IsActive = false;
                    }
                }
            }
        }

        public TSDKInfo GetSDKInfo(TSDKEnum sdkenum)
        {
            if (SDKs == null)
            {
                return null;
            }
            if (!SDKs.ContainsKey(Platform))
            {
                return null;
            }
            List<TSDKInfo> data = SDKs[Platform];
            foreach (TSDKInfo info in data)
            {
                // Matches by name on the current platform only. A missing SDKs or platform returns
                // null quietly; a name with no match logs an error first.
                if (info.Name == Enum.GetName(typeof(TSDKEnum), sdkenum))
                {
                    return info;
                }
            }
            Debug.LogError("can't find sdkInfo:" + sdkenum);
            return null;
        }

        public virtual void SaveLoadCustomFunc(Dictionary<string, object> dic, bool isSerialize)
        {
            // Do nothing. Should be override in each manager if needed
        }

        public static SaveHelper _LoadConfigData()
        {
            string text = null;

            // Loads from any Resources folder by name without extension, copies the text, then
            // unloads the asset. Returns null when the file is absent.
            TextAsset textAsset = Resources.Load<TextAsset>(GetSaveFileName());
            if (textAsset != null)
            {
                text = textAsset.text;
                Resources.UnloadAsset(textAsset);
            }
            if (text != null)
            {
                // The settings must match SaveConfigData so the $type metadata restores concrete
                // TSDKInfo subclasses.
                return JsonConvert.DeserializeObject<SaveHelper>(text, new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.All,
                });
            }
            return null;
        }

        public void LoadConfigData()
        {
            SaveHelper o= _LoadConfigData();
            // With no saved file, every field stays as it was.
            if (o != null)
            {
                Platform = o.platform;
                Region = o.region;
                SDKs = o.sdks;
                if (SDKs == null)
                {
                    InitConfigData();
                }
                // Replaces the whole dictionary, with null when the file holds no customDic.
                config.m_config = o.customDic;
            }
        }

        public void SaveConfigData()
        {
            SaveHelper helper = new SaveHelper
            {
                platform = Platform,
                region = Region,
                sdks = SDKs,
                customDic = config.m_config,
            };
            string jsonText = JsonConvert.SerializeObject(helper, Formatting.Indented, new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All,
            });
            BaseManagerCheck.CheckConfigPath();
            // Writes through System.IO to a project-relative path, and CreateText overwrites any
            // existing file.
            System.IO.StreamWriter sw = System.IO.File.CreateText(Application.dataPath + "/../" + ConfigPathFile);
            sw.Write(jsonText);
            sw.Flush();
            sw.Close();
        }

        public List<TSDKInfo> GetCurrentSDKInfos()
        {
            if (SDKs == null || SDKs.Count == 0)
            {
                return null;
            }
            // Returns the live list, so callers' changes affect the manager.
            return SDKs[Platform];
        }

        public string GetAllSDKInfosString()
        {
            if (SDKs == null || SDKs.Count == 0)
            {
                return null;
            }
            // Includes type names so that SetAllSDKInfo can read the string back into the same
            // subclasses.
            return JsonConvert.SerializeObject(SDKs, Formatting.Indented, new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All,
            });
        }

        public void SetAllSDKInfo(string infostring)
        {
            SDKs = JsonConvert.DeserializeObject<Dictionary<PlatformEnum, List<TSDKInfo>>>(infostring, new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All,
            });
        }

        public static void CreateSDKGameObject<TScript>(string gameobjName, TSDKInfo info) where TScript : UnityEngine.Component
        {
            Debug.Log("On" + info.Name + "ActiveChanged:" + info.IsActive);
            GameObject frameworkObj = GameObject.Find(typeof(TManager).Name);
            GameObject obj = GameObject.Find(gameobjName);
            // Active with no object creates it with the component and keeps it across scene loads.
            // Active with the object present adds the component only if it is missing. Inactive
            // with the object present destroys it. The other two cases change nothing.
            if (info.IsActive && obj == null)
            {
                obj = new GameObject(gameobjName);
                obj.AddComponent<TScript>();
                DontDestroyOnLoad(obj);
            }
            else if (info.IsActive && obj != null)
            {
                TScript script = obj.GetComponent<TScript>();
                if (script == null)
                {
                    obj.AddComponent<TScript>();
                    DontDestroyOnLoad(obj);
                }
            }
            else if (!info.IsActive && obj != null)
            {
                GameObject.DestroyImmediate(obj);
            }
        }

        protected virtual void InitManager()
        {
            PELTAROFramework.InitLoad();
            TextAsset textAsset = Resources.Load<TextAsset>(GetSaveFileName());
            // The asset is loaded only to learn whether a saved config exists; with none, defaults
            // are built and written to ConfigPathFile.
            if (textAsset == null)
            {
                InitConfigData();
                SaveConfigData();
            }
            else
            {
                LoadConfigData();
                Resources.UnloadAsset(textAsset);
            }
            // Runs after the save, so banned SDKs are turned off in memory but not in the written
            // file.
            TryApplyCachedConfigData();
            // Posts the current platform's list under the manager type name. This throws if SDKs
            // has no entry for Platform.
            Messenger.LeaveMessage(GetManagerTypeName(), JsonConvert.SerializeObject(SDKs[Platform]));

            // Set last, so the flag is true only once loading, banning and posting have finished.
            IsInited = true;
        }

        public void EditorInitManager()
        {
            InitManager();
        }

        public void AddMissingSDK()
        {
            int max = Enum.GetNames(typeof(TSDKEnum)).Length;
            if (SDKs[Platform].Count < max)
            {
                // Assumes the saved entries match the first Count enum values in order. With 3
                // saved and 5 enum values, values 3 and 4 are added and the file is resaved.
                for(int i = SDKs[Platform].Count; i < max; ++i)
                {
                    AddConfigData(((TSDKEnum)Enum.ToObject(typeof(TSDKEnum), i)).ToString());
                }
                SaveConfigData();
            }
        }

        public virtual void FinalizeManager()
        {
            IsInited = false;
        }

        public static string GetManagerTypeName()
        {
            return typeof(TManager).Name;
        }

        private static string GetSaveFileName()
        {
            string mgrTypeName = GetManagerTypeName();
            // FooManager gives "FooManagerConfig".
            return mgrTypeName + "Config";
        }

        private TSDKInfo GetSDKByName(string name)
        {
            if (SDKs == null || !SDKs.ContainsKey(Platform))
            {
                return null;
            }
            List<TSDKInfo> data = SDKs[Platform];
            foreach (TSDKInfo info in data)
            {
                if (info.Name == name)
                {
                    return info;
                }
            }
            return null;
        }

        protected void DispatchCall(string prefix, HashSet<TSDKEnum> list, params object[] args)
        {
            Type thisType = this.GetType();
            // A null set means every enum value.
            if (list == null)
            {
                list = new HashSet<TSDKEnum>();
                foreach (TSDKEnum sdk in Enum.GetValues(typeof(TSDKEnum)))
                {
                    list.Add(sdk);
                }
            }

            foreach (TSDKEnum sdk in list)
            {
                string name = sdk.ToString();
                TSDKInfo info = GetSDKByName(name);
                // Before any load, SDKs is null, GetSDKByName returns null, and nothing is
                // invoked; this covers OnEnable firing early.
                if (info == null || !info.IsActive)
                {
                    continue;
                }
                string method = prefix + name;
                // Prefix "Init_" and SDK Foo look up Init_Foo, a non-public instance method on the
                // runtime type. When no method is found the SDK is skipped; when one is found, its
                // parameters must match args or Invoke throws.
                MethodInfo theMethod = thisType.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
                if (theMethod != null)
                {
                    theMethod.Invoke(this, args);
                }
            }
        }

        protected void DispatchCall(string prefix, params object[] args)
        {
            HashSet<TSDKEnum> list = new HashSet<TSDKEnum>();
            foreach (TSDKEnum sdk in Enum.GetValues(typeof(TSDKEnum)))
            {
                list.Add(sdk);
            }
            DispatchCall(prefix, list, args);
        }

        protected void Init(Hashtable args, Action<TSDKInfo, ResultEnum, Hashtable> callback)
        {
            InitManager();
            // A Hashtable is not a HashSet, so this picks the params overload, and every Init_
            // method receives (Hashtable, callback).
            DispatchCall("Init_", args, callback);
        }

        protected void Init(Hashtable args, HashSet<TSDKEnum> list, Action<TSDKInfo, ResultEnum, Hashtable> callback)
        {
            InitManager();
            DispatchCall("Init_", list, args, callback);
        }

        public static List<TSDKInfo> PreFetchSDKInfos(PlatformEnum platform)
        {
            SaveHelper o = _LoadConfigData();
            if (o != null)
            {
                // Reads the saved file without needing an instance. It throws if sdks is null or
                // lacks the platform.
                return o.sdks[platform];
            }
            return null;
        }

        public static string[] GetSDKEnumNames()
        {
            return Enum.GetNames(typeof(TSDKEnum));
        }

        protected override void Awake()
        {
            base.Awake();
        }

        void Start()
        {

        }

        void Update()
        {
            
        }

        void OnApplicationPause(bool isPaused)
        {
            List<object> param = new List<object>();
            param.Add(isPaused);
            // Each OnApplicationPause_ method receives the single bool.
            DispatchCall("OnApplicationPause_", param.ToArray());
        }

        void OnEnable()
        {
            DispatchCall("OnEnable_");
        }

        void OnDisable()
        {
            DispatchCall("OnDisable_");
        }
    }
}
