// Stand-in for the Unity engine (UnityEngine): PlayerPrefs kept in a text file (env PLAYERPREFS, default playerprefs.txt).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;

        static string FilePath
        {
            get { string p = System.Environment.GetEnvironmentVariable("PLAYERPREFS"); return string.IsNullOrEmpty(p) ? "playerprefs.txt" : p; }
        }
        static Dictionary<string, object> Data { get { if (data == null) Load(); return data; } }

        /// <summary>
        /// Reload is not part of Unity's PlayerPrefs; it drops the in-memory table so that the next
        /// access reads the file again.
        /// </summary>
        public static void Reload() { data = null; }

        static void Load()
        {
            data = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] f = line.Split('\t');
                if (f.Length != 3) continue;
                string key = Unescape(f[1]), v = Unescape(f[2]);
                if (f[0] == "i") data[key] = int.Parse(v, CultureInfo.InvariantCulture);
                else if (f[0] == "f") data[key] = float.Parse(v, CultureInfo.InvariantCulture);
                else data[key] = v;
            }
        }

        public static void Save()
        {
            // If no key was read or set since the last Reload, Save writes nothing and the file
            // keeps its old contents.
            if (data == null) return;
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in data)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is float fl ? fl.ToString("R", CultureInfo.InvariantCulture) : System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(FilePath, sb.ToString());
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        public static int GetInt(string key, int defaultValue = 0) { object o; return Data.TryGetValue(key, out o) && o is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { object o; return Data.TryGetValue(key, out o) && o is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { object o; return Data.TryGetValue(key, out o) && o is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Data[key] = value; }
        public static void SetFloat(string key, float value) { Data[key] = value; }
        public static void SetString(string key, string value) { Data[key] = value ?? ""; }
        public static bool HasKey(string key) { return Data.ContainsKey(key); }
        public static void DeleteKey(string key) { Data.Remove(key); }
        public static void DeleteAll() { data = new Dictionary<string, object>(); }
    }
}
