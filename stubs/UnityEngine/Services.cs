// Stand-in for Unity's engine services: Debug prints to the console, Input reads what the host sets,
// PlayerPrefs keeps its strings in one JSON file (PLAYERPREFS_PATH, else playerprefs.json in the
// working folder), JsonUtility hands the JSON work to Newtonsoft.Json, Resources reads JSON files
// from the Resources folder beside the build, Social only logs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Input
    {
        internal static bool mouseButton;

        /// <summary>
        /// Only button 0 can be down in this stub; Unity also tracks the other mouse buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseButton;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class PlayerPrefs
    {
        private static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.json";

        private static Dictionary<string, string> Read() => File.Exists(FilePath)
            ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
            : new Dictionary<string, string>();

        private static void Change(Action<Dictionary<string, string>> change)
        {
            var prefs = Read();
            change(prefs);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(prefs));
        }

        public static string GetString(string key, string defaultValue = "") => Read().TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetString(string key, string value) => Change(prefs => prefs[key] = value);
        /// <summary>
        /// A number saved with SetString reads back through GetInt in this stub; Unity stores each
        /// type separately and returns the default here.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => int.TryParse(GetString(key), out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static bool HasKey(string key) => Read().ContainsKey(key);
        public static void DeleteKey(string key) => Change(prefs => prefs.Remove(key));
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new SerializedFieldResolver() };

        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj, settings);
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);
        public static void FromJsonOverwrite(string json, object objectToOverwrite) => JsonConvert.PopulateObject(json, objectToOverwrite, settings);

        private class SerializedFieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType) => Object.SerializedFields(objectType).Cast<MemberInfo>().ToList();

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Readable = property.Writable = true;
                return property;
            }
        }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file)) return null;
            // Every asset is built as a ScriptableObject filled from JSON; Unity loads assets of
            // any kind.
            var asset = ScriptableObject.CreateInstance(typeof(T));
            JsonUtility.FromJsonOverwrite(File.ReadAllText(file), asset);
            return (T)(Object)asset;
        }
    }

    public static class Social
    {
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log($"Social: {achievementID} at {progress}%");
            callback?.Invoke(true);
        }
    }
}
