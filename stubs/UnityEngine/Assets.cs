// Stand-in for Unity's assets (Sprite, Texture (pixels decoded by StbImageSharp), the camera, AudioClip, Material, Font, TextAsset, GUISkin, RuntimeAnimatorController) and Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using StbImageSharp;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; } = 1;
        public virtual int height { get; set; } = 1;
    }

    public class Texture2D : Texture
    {
        private static Texture2D white;
        private Color32[] pixels;
        internal Texture2D() { }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// GetPixels32 gives all-clear pixels here; Unity's white texture is opaque white.
        /// </summary>
        public static Texture2D whiteTexture => white ?? (white = new Texture2D(4, 4) { name = "UnityWhite" });

        // Row by row from the bottom-left, as Unity gives them; clear until an image is loaded.
        public Color32[] GetPixels32() => pixels ?? (pixels = new Color32[width * height]);

        internal void SetPixels32(int width, int height, Color32[] pixels)
        {
            this.width = width;
            this.height = height;
            this.pixels = pixels;
        }
    }

    public static class ImageConversion
    {
        // Decodes PNG or JPEG data (StbImageSharp) into the texture; other data is refused, as Unity refuses what it cannot decode.
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            bool png = data != null && data.Length >= 8 && data[0] == 0x89 && data[1] == 0x50 && data[2] == 0x4E && data[3] == 0x47;
            bool jpeg = data != null && data.Length >= 3 && data[0] == 0xFF && data[1] == 0xD8 && data[2] == 0xFF;
            // Refused or undecodable data leaves the texture as it was; Unity replaces it with a
            // small question-mark image.
            if (!png && !jpeg)
            {
                return false;
            }
            ImageResult image;
            try
            {
                image = ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha);
            }
            catch (Exception)
            {
                return false;
            }
            var pixels = new Color32[image.Width * image.Height];
            for (int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    int i = ((image.Height - 1 - y) * image.Width + x) * 4;
                    pixels[y * image.Width + x] = new Color32(image.Data[i], image.Data[i + 1], image.Data[i + 2], image.Data[i + 3]);
                }
            }
            tex.SetPixels32(image.Width, image.Height, pixels);
            return true;
        }
    }

    public class RenderTexture : Texture
    {
    }

    // The device's camera: its frames are the image file named by OPUS_CAMERA_IMAGE, or blank when none is set.
    public class WebCamTexture : Texture
    {
        private readonly Texture2D frame;

        /// <summary>
        /// Width and height are the requested size at once; Unity's camera texture reports 16 by 16
        /// until its first frame.
        /// </summary>
        public WebCamTexture(int requestedWidth, int requestedHeight)
        {
            frame = new Texture2D(requestedWidth, requestedHeight);
            width = requestedWidth;
            height = requestedHeight;
        }

        public int videoRotationAngle { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            string file = Environment.GetEnvironmentVariable("OPUS_CAMERA_IMAGE");
            if (!string.IsNullOrEmpty(file) && frame.LoadImage(File.ReadAllBytes(file)))
            {
                width = frame.width;
                height = frame.height;
            }
            isPlaying = true;
        }

        public void Stop() => isPlaying = false;

        public Color32[] GetPixels32() => frame.GetPixels32();
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        /// <summary>
        /// Kept as passed to Create; Unity's Sprite.pivot is in pixels, not normalised.
        /// </summary>
        public Vector2 pivot { get; private set; }
        /// <summary>
        /// Centred on the origin whatever the pivot, at 100 pixels per unit; Unity offsets the
        /// bounds by the pivot.
        /// </summary>
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0f));

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture != null ? texture.name : "" };
        }
    }

    public class AudioClip : Object
    {
        public float length { get; set; } = 1f;
    }

    // An animator controller asset, reduced to its trigger transitions: the state each trigger leads to.
    public class RuntimeAnimatorController : Object
    {
        public Dictionary<string, string> triggerStates = new Dictionary<string, string>();
    }

    public class Material : Object
    {
        internal Material() { }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
    }

    public class Font : Object
    {
    }

    public class TextAsset : Object
    {
        private readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) => data = Encoding.UTF8.GetBytes(text ?? "");
        internal TextAsset(byte[] bytes) => data = bytes;

        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }

        public byte[] bytes => data;
        public override string ToString() => text;
    }

    public class GUISkin : ScriptableObject
    {
    }

    // Loads from <AppContext.BaseDirectory>/Resources: text files for TextAsset and ScriptableObject (JSON),
    // blank prefab templates for GameObject, blank instances for other assets.
    public static class Resources
    {
        private static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();
        internal static void Clear() => loaded.Clear();

        private static string FindFile(string path)
        {
            string basePath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (string ext in new[] { ".json", ".txt", ".bytes" })
            {
                if (File.Exists(basePath + ext))
                {
                    return basePath + ext;
                }
            }
            return null;
        }

        /// <summary>
        /// An untyped load finds only text files; Unity's untyped load returns an asset of any
        /// type.
        /// </summary>
        public static Object Load(string path) => Load(path, typeof(TextAsset));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null)
            {
                return null;
            }
            var key = (path, systemTypeInstance);
            if (loaded.TryGetValue(key, out Object cached) && Object.IsAlive(cached))
            {
                return cached;
            }
            Object asset = Create(path, systemTypeInstance);
            if (asset != null)
            {
                loaded[key] = asset;
            }
            return asset;
        }

        private static Object Create(string path, Type type)
        {
            string assetName = Path.GetFileName(path);
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                string file = FindFile(path);
                return file == null ? null : new TextAsset(File.ReadAllBytes(file)) { name = assetName };
            }
            if (type == typeof(GameObject))
            {
                // No file is checked here or for the blank assets below, so a wrong path can still
                // yield an object; Unity returns null.
                return GameObject.CreateBlankTemplate(assetName);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type) && type != typeof(GUISkin))
            {
                string file = FindFile(path);
                if (file == null)
                {
                    return null;
                }
                var so = (ScriptableObject)Activator.CreateInstance(type, true);
                JsonConvert.PopulateObject(File.ReadAllText(file), so, new JsonSerializerSettings { ContractResolver = new UnityFieldsResolver() });
                so.name = assetName;
                return so;
            }
            Object blank = Placeholders.BlankAsset(type);
            if (blank != null)
            {
                blank.name = assetName;
            }
            return blank;
        }

        // Json.NET sees the fields Unity serializes ([SerializeField] private ones too), besides public members.
        private sealed class UnityFieldsResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                List<MemberInfo> members = base.GetSerializableMembers(objectType);
                foreach (FieldInfo f in Placeholders.SerializedFields(objectType))
                {
                    if (!members.Contains(f))
                    {
                        members.Add(f);
                    }
                }
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                if (member is FieldInfo)
                {
                    p.Readable = p.Writable = true;
                }
                return p;
            }
        }

        /// <summary>
        /// Always empty; Unity returns each asset of type T in that folder.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object => new T[0];

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (var kv in new List<KeyValuePair<(string, Type), Object>>(loaded))
            {
                if (ReferenceEquals(kv.Value, assetToUnload))
                {
                    loaded.Remove(kv.Key);
                }
            }
        }

        /// <summary>
        /// Frees nothing and keeps the cache; Unity unloads unreferenced assets.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }
}
