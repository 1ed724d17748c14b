// Stand-in for UnityEngine's PlayerPrefs: the saved key/value record, persisted as a JSON object in a file
// (path from the environment variable PLAYERPREFS_FILE, else playerprefs.json in the working directory).
// The path is looked up on every call; the file is reloaded when the path changes or the file changed on disk,
// and rewritten on every change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly object s_Lock = new object();
        // Values are int or string, in insertion order.
        private static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
        private static string s_LoadedPath;
        private static DateTime s_LoadedStamp;
        private static long s_LoadedLength = -1;

        public static int GetInt(string key)
        {
            lock (s_Lock)
            {
                Load();
                return s_Values.TryGetValue(key, out object value) && value is int i ? i : 0;
            }
        }

        public static void SetInt(string key, int value)
        {
            lock (s_Lock)
            {
                Load();
                s_Values[key] = value;
                Save();
            }
        }

        public static string GetString(string key)
        {
            lock (s_Lock)
            {
                Load();
                return s_Values.TryGetValue(key, out object value) && value is string s ? s : "";
            }
        }

        public static void SetString(string key, string value)
        {
            lock (s_Lock)
            {
                Load();
                s_Values[key] = value ?? "";
                Save();
            }
        }

        public static bool HasKey(string key)
        {
            lock (s_Lock)
            {
                Load();
                return s_Values.ContainsKey(key);
            }
        }

        public static void DeleteKey(string key)
        {
            lock (s_Lock)
            {
                Load();
                if (s_Values.Remove(key))
                {
                    Save();
                }
            }
        }

        public static void DeleteAll()
        {
            lock (s_Lock)
            {
                Load();
                s_Values.Clear();
                Save();
            }
        }

        private static string CurrentPath()
        {
            string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
            if (string.IsNullOrEmpty(path))
            {
                path = "playerprefs.json";
            }
            return Path.GetFullPath(path);
        }

        private static void Stamp(string path, out DateTime stamp, out long length)
        {
            var info = new FileInfo(path);
            if (info.Exists)
            {
                stamp = info.LastWriteTimeUtc;
                length = info.Length;
            }
            else
            {
                stamp = default;
                length = -1;
            }
        }

        private static void Load()
        {
            string path = CurrentPath();
            Stamp(path, out DateTime stamp, out long length);
            if (path == s_LoadedPath && stamp == s_LoadedStamp && length == s_LoadedLength)
            {
                return;
            }

            s_Values.Clear();
            if (length >= 0)
            {
                string text = File.ReadAllText(path);
                if (!string.IsNullOrWhiteSpace(text))
                {
                    JsonObject obj = JsonNode.Parse(text) as JsonObject;
                    if (obj != null)
                    {
                        foreach (var pair in obj)
                        {
                            if (pair.Value is JsonValue v)
                            {
                                JsonElement e = v.GetValue<JsonElement>();
                                if (e.ValueKind == JsonValueKind.Number)
                                {
                                    s_Values[pair.Key] = e.TryGetInt32(out int i) ? i : (int)e.GetDouble();
                                }
                                else if (e.ValueKind == JsonValueKind.String)
                                {
                                    s_Values[pair.Key] = e.GetString();
                                }
                            }
                        }
                    }
                }
            }
            s_LoadedPath = path;
            s_LoadedStamp = stamp;
            s_LoadedLength = length;
        }

        private static void Save()
        {
            string path = s_LoadedPath ?? CurrentPath();
            var obj = new JsonObject();
            foreach (var pair in s_Values)
            {
                obj[pair.Key] = pair.Value is int i ? JsonValue.Create(i) : JsonValue.Create((string)pair.Value);
            }
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            string tmp = path + ".tmp";
            File.WriteAllText(tmp, obj.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
            File.Move(tmp, path, true);
            s_LoadedPath = path;
            Stamp(path, out s_LoadedStamp, out s_LoadedLength);
        }
    }
}
