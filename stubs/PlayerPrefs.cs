// Stand-in for Unity's PlayerPrefs: keys kept in a text file, read at first use and written by Save.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>The file's path: the environment variable PLAYERPREFS_PATH, else playerprefs.txt in the working folder.</summary>
        public static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt";

        static Dictionary<string, object> keys;

        static Dictionary<string, object> Keys
        {
            get
            {
                if (keys != null) return keys;
                keys = new Dictionary<string, object>();
                if (File.Exists(Path))
                    foreach (var parts in File.ReadAllLines(Path).Select(l => l.Split(new[] { '\t' }, 3)).Where(p => p.Length == 3))
                        keys[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2]) : parts[2];
                return keys;
            }
        }

        public static int GetInt(string key, int defaultValue) => Keys.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue) => Keys.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Keys[key] = value;
        public static void SetString(string key, string value) => Keys[key] = value;
        public static void DeleteAll() => Keys.Clear();

        /// <summary>
        /// Unlike Unity, which also writes the prefs to disk when the application quits, this stub
        /// writes its file only when Save is called.
        /// </summary>
        public static void Save() =>
            File.WriteAllLines(Path, Keys.Select(k => k.Key + "\t" + (k.Value is int ? "int" : "string") + "\t" + k.Value));
    }
}
