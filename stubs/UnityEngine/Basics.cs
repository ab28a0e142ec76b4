// Stand-in for Unity's value types and static services (math, time, input, logging, prefs,
// resources, application info), with only the members the game's scripts and the host use.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 one => new Vector2(1, 1);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2;
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDelta)
        {
            var d = target - current; var m = d.magnitude;
            return m <= maxDelta || m == 0 ? target : current + d / m * maxDelta;
        }
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
        static Quaternion Axis(float deg, float ax, float ay, float az)
        {
            double h = deg * Math.PI / 360; float s = (float)Math.Sin(h);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
        }
        // Unity applies Z, then X, then Y.
        public static Quaternion Euler(float x, float y, float z) => Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
        public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
        public Vector3 eulerAngles
        {
            get
            {
                double sx = 2 * (w * x - y * z);
                double ex = Math.Abs(sx) >= 1 ? Math.PI / 2 * Math.Sign(sx) : Math.Asin(sx);
                double ey = Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
                double ez = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
                float D(double r) { var d = (float)(r * 180 / Math.PI) % 360; return d < 0 ? d + 360 : d; }
                return new Vector3(D(ex), D(ey), D(ez));
            }
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black => new Color(0, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color clear => new Color(0, 0, 0, 0);
        public static implicit operator Color32(Color c) => new Color32(B(c.r), B(c.g), B(c.b), B(c.a));
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        static byte B(float f) => (byte)Math.Round(Mathf.Clamp01(f) * 255);
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static int Abs(int f) => Math.Abs(f);
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
        public static float Clamp01(float v) => Clamp(v, 0, 1);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        /// <summary>Seeds the generator (host and tests), like UnityEngine.Random.InitState.</summary>
        public static void InitState(int seed) => rng = new System.Random(seed);
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        /// <summary>
        /// The result is never max, because NextDouble stays below 1, whereas Unity's float Range
        /// can return max. For example, Range(0f, 1f) gives a value from 0 up to, but not
        /// including, 1.
        /// </summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = 0.02f;
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        /// <summary>Where log lines go; the host may replace it.</summary>
        public static Action<string> Sink = s => Console.Error.WriteLine(s);
        public static bool Quiet;
        public static void Log(object message) { if (!Quiet) Sink(message?.ToString() ?? "Null"); }
        public static void LogError(object message) => Sink("ERROR " + message);
        public static void LogException(Exception e) => Sink("EXCEPTION " + e);
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch { }

    public static class Input
    {
        static bool down, up, held;
        public static Vector3 mousePosition { get; set; }
        public static int touchCount => held || down ? 1 : 0;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        // No key is ever pressed: the host has no keyboard or back button.
        public static bool GetKeyDown(KeyCode key) => false;
        /// <summary>Host: the pointer goes down at a screen point this frame.</summary>
        public static void Press(Vector3 screen) { mousePosition = screen; down = held = true; }
        /// <summary>Host: the pointer is released this frame.</summary>
        public static void Release() { up = true; held = false; }
        internal static void EndFrame() { down = up = false; }
        internal static void Clear() { down = up = held = false; mousePosition = Vector3.zero; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

    public static class Application
    {
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// The platform is always Android in this stub, whereas Unity reports the platform the game
        /// is actually running on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string version { get; set; } = "1.0.0";
        public static string dataPath => Path.Combine(Directory.GetCurrentDirectory(), "Assets");
        public static string persistentDataPath { get; set; } =
            Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "persistent");
        /// <summary>
        /// Quit only writes a log line and the program keeps running, whereas Unity closes the
        /// application.
        /// </summary>
        public static void Quit() => Debug.Log("Application.Quit");
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 2280;
        public static int sleepTimeout { get; set; }
    }
    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.GetEnvironmentVariable("DEVICE_ID") ?? "device-" + Environment.MachineName;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;
        static string file;
        static string File => Path.Combine(Application.persistentDataPath, "playerprefs.json");
        static Dictionary<string, object> Data
        {
            get
            {
                if (data != null && file == File) return data;
                file = File;
                data = System.IO.File.Exists(file)
                    ? JsonConvert.DeserializeObject<Dictionary<string, object>>(System.IO.File.ReadAllText(file)) : new Dictionary<string, object>();
                return data;
            }
        }
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out var v) && (v is long || v is int) ? Convert.ToInt32(v) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        /// <summary>
        /// Each SetInt, SetString and DeleteAll writes the whole dictionary to playerprefs.json at
        /// once, whereas Unity keeps changes in memory until Save is called or the application
        /// quits.
        /// </summary>
        public static void SetInt(string key, int value) { Data[key] = value; Save(); }
        public static void SetString(string key, string value) { Data[key] = value; Save(); }
        public static void DeleteAll() { Data.Clear(); Save(); }
        public static IReadOnlyDictionary<string, object> All => Data;
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(File));
            System.IO.File.WriteAllText(File, JsonConvert.SerializeObject(Data, Formatting.Indented));
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        /// <summary>Folder that holds the Resources files (src/Resources copied beside the game).</summary>
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
        /// <summary>
        /// Only a file named path plus ".txt" under Root is found, and it is always returned as a
        /// TextAsset, whereas Unity's Resources.Load loads assets of any type. Any other path gives
        /// null.
        /// </summary>
        public static Object Load(string path)
        {
            var f = Path.Combine(Root, path + ".txt");
            return System.IO.File.Exists(f) ? new TextAsset(System.IO.File.ReadAllText(f)) { name = Path.GetFileName(path) } : null;
        }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds; internal float until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction { public abstract bool keepWaiting { get; } }
    public class WaitUntil : CustomYieldInstruction
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }
    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; internal set; }
        public virtual float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}
