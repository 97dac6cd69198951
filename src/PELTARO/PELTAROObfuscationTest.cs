/*
 * Test component that compares two deserializers. Start reads a JSON file and deserializes it into
 * CofigObj twice, once with plain Json.NET and once with PELTAROJsonConvert. It reserializes both
 * results, and OnGUI shows the two strings side by side.
 */
using Beebyte.Obfuscator;
using Newtonsoft.Json;
using UnityEngine;

using System.IO;
using System.Reflection;


namespace PELTARO
{
    internal class PELTAROObfuscationTest : MonoBehaviour
    {
        public void Awake()
        {
            // Unity runs Awake before Start, so this call completes before either deserialization
            // below.
            PELTARO.Obfuscation.ObfuscationHashGen.InitWithConfig();
        }

        private class ClassC
        {
            public string CofigObj = string.Empty;
        }
        private class CofigObj
        {
            public string member = string.Empty;
        }


        string info_jsonnet;
        string info_cisjson;

        // Use this for initialization
        void Start()
        {
            CofigObj obj = new CofigObj();

            // The path is absolute and fixed. ReadAllText throws if the file is missing, which
            // ends Start early and leaves both labels showing no value.
            string jstr = File.ReadAllText("D:/jstr.json");
            Debug.Log("jstr:" + jstr);

            CofigObj befjson = JsonConvert.DeserializeObject<CofigObj>(jstr);
            info_jsonnet = JsonConvert.SerializeObject(befjson);

            CofigObj aftjson = PELTAROJsonConvert.DeserializeObject<CofigObj>(jstr);
            info_cisjson = JsonConvert.SerializeObject(aftjson);
        }

        private void OnGUI()
        {
            GUILayout.Label("JSONNET:" + info_jsonnet);
            GUILayout.Label("CISJSON:" + info_cisjson);
        }
    }
}
