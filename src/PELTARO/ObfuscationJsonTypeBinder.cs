/*
 * Holds a SerializationBinder whose BindToType only logs the assembly and type names and returns
 * null. It also holds a static PELTAROJsonConvert wrapper that deserializes with a per-type
 * converter and serializes with Json.NET's default settings.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine;
using PELTARO.Obfuscation;
using Beebyte.Obfuscator;

namespace PELTARO
{
    class ObfuscationJsonTypeBinder : System.Runtime.Serialization.SerializationBinder
    {
        public override Type BindToType(String assemblyName, String typeName)
        {
            Debug.Log(assemblyName + " " + typeName);
            return null ;
        }
    }


    public static class PELTAROJsonConvert
    {
        public static T DeserializeObject<T>(string jstr)
        {
            return JsonConvert.DeserializeObject<T>(jstr, ObfuscationJsonConverter<T>.Converter);
        }

        public static string SerializeObject(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
