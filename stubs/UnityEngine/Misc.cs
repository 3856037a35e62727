// Stand-in of the Unity engine (UnityEngine): only what SteamDWDLL calls, enough for its code to run.
// Debug, Time, Application, Screen, Input, SystemInfo, PlayerPrefs, JsonUtility, Resources, Ping,
// attributes and small enums.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    // Writes to standard output.
    public static class Debug
    {
        static readonly object sync = new object();
        static void Write(string kind, object message)
        {
            lock (sync) Console.WriteLine(kind + (message == null ? "Null" : message.ToString()));
        }
        public static void Log(object message) { Write("", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
    }

    // Advanced by EngineLoop.RunFrame.
    public static class Time
    {
        public static float time { get; private set; }
        internal static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            frameCount++;
            time += dt;
        }
        internal static void Reset() { time = 0f; frameCount = 0; }
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        // The folders are set by the host program or a test (stand-in setters; read-only in Unity).
        public static string streamingAssetsPath { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string persistentDataPath { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "SteamDWDLL-persistent");
        // Stand-in setter so that a test can take the network away; reachable by default.
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        // No browser here: the address is logged.
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
        public static int sleepTimeout { get; set; } = -2;
    }

    public enum KeyCode { Escape = 27 }

    // No keyboard here: no key is ever pressed.
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return false; }
    }

    public static class SystemInfo
    {
        static string id;
        // A stable id for this machine (hash of machine and user name).
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (id == null)
                {
                    byte[] h = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                    id = Convert.ToHexString(h).ToLowerInvariant();
                }
                return id;
            }
        }
    }

    // Kept in memory; cleared by EngineLoop.Reset.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { lock (prefs) return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { lock (prefs) prefs[key] = value; }
        public static float GetFloat(string key) { lock (prefs) return prefs.TryGetValue(key, out object v) && v is float f ? f : 0f; }
        public static void SetFloat(string key, float value) { lock (prefs) prefs[key] = value; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { lock (prefs) return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { lock (prefs) prefs[key] = value ?? ""; }
        public static bool HasKey(string key) { lock (prefs) return prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (prefs) prefs.Remove(key); }
        public static void DeleteAll() { lock (prefs) prefs.Clear(); }
        public static void Save() { }
    }

    // Over System.Text.Json: public fields, no properties, as Unity does; missing fields keep the
    // values the parameterless constructor gave them (a type without one is made uninitialised).
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = MakeOptions();

        static JsonSerializerOptions MakeOptions()
        {
            DefaultJsonTypeInfoResolver resolver = new DefaultJsonTypeInfoResolver();
            resolver.Modifiers.Add(UnityFieldsOnly);
            return new JsonSerializerOptions
            {
                IncludeFields = true,
                TypeInfoResolver = resolver,
                NumberHandling = JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.AllowNamedFloatingPointLiterals,
                AllowTrailingCommas = true,
                ReadCommentHandling = JsonCommentHandling.Skip,
                Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            };
        }

        static void UnityFieldsOnly(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            if (!info.Type.IsValueType && !info.Type.IsAbstract)
            {
                Type type = info.Type;
                ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (ctor != null) info.CreateObject = () => ctor.Invoke(null);
                else info.CreateObject = () => System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            }
            for (int i = info.Properties.Count - 1; i >= 0; i--)
            {
                JsonPropertyInfo p = info.Properties[i];
                if (p.AttributeProvider is PropertyInfo) info.Properties.RemoveAt(i);
                else if (p.AttributeProvider is FieldInfo f && (f.IsStatic || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly)) info.Properties.RemoveAt(i);
            }
        }

        public static string ToJson(object obj)
        {
            if (obj == null) return "";
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }
        public static T FromJson<T>(string json)
        {
            if (string.IsNullOrEmpty(json)) return default(T);
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    // No scene resources here: Load finds nothing.
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance) { return null; }
    }

    // A ping to a loopback address is done at once with time 0; no other host is reachable here.
    public sealed class Ping
    {
        public Ping(string address)
        {
            if (address == "localhost" || (System.Net.IPAddress.TryParse(address, out System.Net.IPAddress a) && System.Net.IPAddress.IsLoopback(a)))
            { isDone = true; time = 0; }
        }
        public bool isDone { get; }
        public int time { get; } = -1;
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public enum TextAnchor { MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5 }
}
