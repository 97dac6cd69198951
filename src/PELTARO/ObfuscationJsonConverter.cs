using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PELTARO.Obfuscation;

namespace PELTARO
{
    /// <summary>
    /// Reads JSON written with the original member names into a T whose members the obfuscator renamed:
    /// a name T lacks is looked up as its obfuscated hash (ObfuscationHashGen).
    /// </summary>
    public class ObfuscationJsonConverter<T> : JsonConverter
    {
        /// <summary>
        /// One shared instance is enough because the converter keeps no per-call state.
        /// </summary>
        public static readonly ObfuscationJsonConverter<T> Converter = new ObfuscationJsonConverter<T>();

        public override bool CanWrite
        {
            get { return false; }
        }

        /// <summary>
        /// Matches T exactly, so subclasses and other types are left to other converters.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(T);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null yields null without creating an instance.
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            JObject source = JObject.Load(reader);
            JObject mapped = new JObject();
            foreach (JProperty property in source.Properties())
            {
                // If two source names map to the same member name, the later property overwrites
                // the earlier one in the mapped object.
                mapped[MemberName(objectType, property.Name)] = property.Value;
            }
            // Passing true lets Activator use a non-public parameterless constructor.
            object result = existingValue ?? Activator.CreateInstance(objectType, true);
            using (JsonReader mappedReader = mapped.CreateReader())
            {
                serializer.Populate(mappedReader, result);
            }
            return result;
        }

        /// <summary>
        /// Json.NET does not call this while CanWrite is false.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        private static string MemberName(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            if (type.GetField(name, flags) != null || type.GetProperty(name, flags) != null || ObfuscationHashGen.Instance == null)
            {
                return name;
            }
            return ObfuscationHashGen.Translate(name);
        }
    }
}
