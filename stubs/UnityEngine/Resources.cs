// Stand-in for the Unity engine (UnityEngine): Resources (registered prefabs, text files, blank art), assets, WWW and AssetBundle.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly string[] textExtensions = { ".txt", ".json", ".bytes", ".xml", ".csv" };

        public static void RegisterPrefab(string path, GameObject prefab)
        {
            prefab.transform.SetParentRaw(null);
            prefab.inScene = false;
            prefabs[path] = prefab;
        }

        /// <summary>
        /// Unlike Unity, which returns null for a path with no asset, this never returns null: it
        /// tries registered prefabs first, then a text file under Resources, then falls back to a
        /// blank texture.
        /// </summary>
        public static Object Load(string path)
        {
            GameObject prefab;
            if (prefabs.TryGetValue(path, out prefab)) return prefab;
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
            foreach (string ext in textExtensions)
                if (File.Exists(file + ext)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ext) };
            return new Texture2D(0, 0) { name = path };// no art ships: a blank placeholder named by its path
        }
        public static Object Load(string path, System.Type type)
        {
            Object o = Load(path);
            return o != null && type.IsInstanceOfType(o) ? o : null;
        }
        public static void UnloadAsset(Object asset) { }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    public class TextAsset : Object { public string text { get; internal set; } = ""; }
    public class Texture : Object { public int width { get; protected set; } public int height { get; protected set; } }
    public class Texture2D : Texture { public Texture2D(int width, int height) { this.width = width; this.height = height; } }
    public class AudioClip : Object { }

    /// <summary>
    /// Every request here is done at once, with an error and a null assetBundle; nothing is
    /// fetched.
    /// </summary>
    public class WWW : System.IDisposable
    {
        public WWW(string url) { this.url = url; }
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
        public string url { get; private set; }
        public bool isDone { get { return true; } }
        public string error { get { return "Cannot load an asset bundle here: " + url; } }
        public AssetBundle assetBundle { get { return null; } }
        public void Dispose() { }
    }

    public class AssetBundle : Object
    {
        public Object mainAsset { get { return null; } }
        public Object Load(string name) { return null; }
        public void Unload(bool unloadAllLoadedObjects) { }
    }
}
