// Stand-in for UnityEngine's PlayerPrefs: the saved key/value record, persisted as a JSON object in a file
// (path from the environment variable PLAYERPREFS_FILE, else playerprefs.json in the working directory).
// The path is looked up on every call, the file read when the path changes, and rewritten on every change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // Values are int or string.
        private static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
        private static string s_LoadedPath;

        public static int GetInt(string key)
        {
            return Load().TryGetValue(key, out object value) && value is int i ? i : 0;
        }

        public static void SetInt(string key, int value)
        {
            Load()[key] = value;
            Save();
        }

        public static string GetString(string key)
        {
            return Load().TryGetValue(key, out object value) && value is string s ? s : "";
        }

        public static void SetString(string key, string value)
        {
            Load()[key] = value;
            Save();
        }

        public static bool HasKey(string key)
        {
            return Load().ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            if (Load().Remove(key))
            {
                Save();
            }
        }

        public static void DeleteAll()
        {
            Load().Clear();
            Save();
        }

        private static Dictionary<string, object> Load()
        {
            string path = Path.GetFullPath(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json");
            if (path == s_LoadedPath)
            {
                return s_Values;
            }

            s_LoadedPath = path;
            s_Values.Clear();
            if (File.Exists(path))
            {
                foreach (var pair in JsonNode.Parse(File.ReadAllText(path)).AsObject())
                {
                    JsonElement e = pair.Value.GetValue<JsonElement>();
                    s_Values[pair.Key] = e.ValueKind == JsonValueKind.Number ? e.GetInt32() : e.GetString();
                }
            }
            return s_Values;
        }

        private static void Save()
        {
            var obj = new JsonObject();
            foreach (var pair in s_Values)
            {
                obj[pair.Key] = pair.Value is int i ? JsonValue.Create(i) : JsonValue.Create((string)pair.Value);
            }
            File.WriteAllText(s_LoadedPath, obj.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
