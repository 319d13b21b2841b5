// Stand-in for the Unity engine (UnityEngine.dll): the runtime services the game scripts call —
// Debug (lines on standard output), Time, Input (fed by the console), Screen (fixed 960x640),
// Application (LoadLevel runs the registered scene builders, ExternalEval/OpenURL are logged,
// Quit ends the loop), SystemInfo, QualitySettings, Shader, RenderSettings, PlayerPrefs (kept in
// one file in the working folder), Resources (registered assets), WWW/AssetBundle, Physics (finds
// nothing), Gizmos and StaticBatchingUtility (logs what it is given). Values set are kept and read
// back; a change of an engine setting (quality, shader LOD, frame rate, fixed step, fog, ambient
// light) is logged.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Engine.Write(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Engine.Write("Error: " + (message == null ? "Null" : message.ToString())); }
        public static void LogException(Exception exception) { Engine.Write("Exception: " + exception); }
    }

    public static class Time
    {
        public static float time { get { return (float)(Engine.inFixed ? Engine.fixedTime : Engine.time); } }
        public static float deltaTime { get { return Engine.inFixed ? fixedDeltaTime : Engine.deltaTime; } }
        internal static float fixedStep = 0.02f;
        public static float fixedDeltaTime { get { return fixedStep; } set { Engine.Setting("Time.fixedDeltaTime", fixedStep, value); fixedStep = value; } }
        public static int frameCount { get { return Engine.frameCount; } }
    }

    public enum KeyCode { None = 0, Tab = 9, Return = 13, Escape = 27 }

    public static class Input
    {
        static readonly HashSet<KeyCode> queuedKeys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<string> buttons = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition = Vector3.zero;
        public static int touchCount { get { return 0; } }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        internal static void Reset()
        {
            queuedKeys.Clear();
            keysDown.Clear();
            buttons.Clear();
            axes.Clear();
        }

        internal static void BeginFrame()
        {
            keysDown.Clear();
            keysDown.UnionWith(queuedKeys);
            queuedKeys.Clear();
        }

        // `key NAME`: GetKeyDown is true during the next frame, whose OnGUI gets a KeyDown pass.
        internal static string Key(string name)
        {
            KeyCode key;
            if (!Enum.TryParse(name, true, out key) || key == KeyCode.None) return "unknown key " + name + " (" + string.Join(", ", Enum.GetNames(typeof(KeyCode))) + ")\n";
            queuedKeys.Add(key);
            GUI.QueueKey(key);
            return "";
        }

        internal static void Hold(string button, bool down)
        {
            if (down) buttons.Add(button);
            else buttons.Remove(button);
        }

        // `axis NAME VALUE`, the name may hold spaces ("Mouse Y"); kept until set again.
        internal static string SetAxis(string nameAndValue)
        {
            int space = nameAndValue.LastIndexOf(' ');
            float v;
            if (space < 0 || !float.TryParse(nameAndValue.Substring(space + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out v)) return "axis NAME VALUE\n";
            axes[nameAndValue.Substring(0, space).Trim()] = v;
            return "";
        }
    }

    public enum SleepTimeout { NeverSleep = -1 }

    public static class Screen
    {
        // A fixed 960x640 screen; a test may set another size (Engine.Reset restores it).
        public static int width { get; set; } = 960;
        public static int height { get; set; } = 640;
        public static float dpi { get { return 96; } }
        public static bool lockCursor;
        public static bool fullScreen;
        public static SleepTimeout sleepTimeout;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Debug.Log("Screen.SetResolution " + width + "x" + height + (fullscreen ? " full screen" : "") + " (the screen stays " + Screen.width + "x" + Screen.height + ")");
            fullScreen = fullscreen;
        }
    }

    public enum RuntimePlatform { OSXEditor = 0, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7, Android = 11 }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
        internal static int frameRate = -1;
        public static int targetFrameRate { get { return frameRate; } set { Engine.Setting("Application.targetFrameRate", frameRate, value); frameRate = value; } }
        public static string loadedLevelName = "";

        public static void LoadLevel(string name) { Engine.LoadLevel(name, false); }
        public static void LoadLevelAdditive(string name) { Engine.LoadLevel(name, true); }
        public static void ExternalEval(string script) { Debug.Log("Application.ExternalEval: " + script); }
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.quit = true;
        }
    }

    public static class SystemInfo
    {
        // The machine's count (DOTNET_PROCESSOR_COUNT sets it for a run); a test may set another
        // (Engine.Reset restores it).
        public static int processorCount { get; set; } = Environment.ProcessorCount;
        public static string graphicsDeviceVendor { get { return "none"; } }
        public static string deviceModel { get { return Environment.MachineName; } }
    }

    public static class QualitySettings
    {
        internal static int level = 3, msaa, textureLimit;
        public static int antiAliasing { get { return msaa; } set { Engine.Setting("QualitySettings.antiAliasing", msaa, value); msaa = value; } }
        public static int masterTextureLimit { get { return textureLimit; } set { Engine.Setting("QualitySettings.masterTextureLimit", textureLimit, value); textureLimit = value; } }

        public static int GetQualityLevel() { return level; }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            Engine.Setting("QualitySettings quality level", level, index);
            level = index;
        }
    }

    public static class Shader
    {
        internal static int maximumLOD = int.MaxValue;
        public static int globalMaximumLOD { get { return maximumLOD; } set { Engine.Setting("Shader.globalMaximumLOD", maximumLOD, value); maximumLOD = value; } }
    }

    public static class RenderSettings
    {
        internal static Color ambient, fogTint;
        internal static bool fogOn;
        public static Color ambientLight { get { return ambient; } set { Engine.Setting("RenderSettings.ambientLight", ambient, value); ambient = value; } }
        public static bool fog { get { return fogOn; } set { Engine.Setting("RenderSettings.fog", fogOn, value); fogOn = value; } }
        public static Color fogColor { get { return fogTint; } set { Engine.Setting("RenderSettings.fogColor", fogTint, value); fogTint = value; } }
    }

    public static class PlayerPrefs
    {
        // The file the preferences persist to, one "key<TAB>type<TAB>value" a line.
        public static string path = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        internal static void Reload() { values = null; }

        static Dictionary<string, object> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, object>();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length != 3) continue;
                    if (parts[1] == "int") values[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                    else values[parts[0]] = Uri.UnescapeDataString(parts[2]);
                }
            return values;
        }

        static void Set(string key, object value)
        {
            Values()[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in values)
                lines.Add(pair.Key + "\t" + (pair.Value is int ? "int\t" + pair.Value : "string\t" + Uri.EscapeDataString((string)pair.Value)));
            File.WriteAllLines(path, lines);
        }

        public static bool HasKey(string key) { return Values().ContainsKey(key); }

        public static string GetString(string key)
        {
            object value;
            return Values().TryGetValue(key, out value) && value is string ? (string)value : "";
        }

        public static int GetInt(string key)
        {
            object value;
            return Values().TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static void SetInt(string key, int value) { Set(key, value); }
    }

    public static class Resources
    {
        // What the start registered under the path (Engine.RegisterResource); a missing sound is a
        // blank clip, anything else missing is null, as Unity returns for a path not in Resources.
        public static Object Load(string path)
        {
            Object asset;
            if (Engine.resources.TryGetValue(path, out asset)) return asset;
            if (path.StartsWith("Sounds/")) return new AudioClip(path.Substring("Sounds/".Length), 0f);
            return null;
        }

        public static void UnloadAsset(Object assetToUnload) { }
        public static void UnloadUnusedAssets() { }
    }

    public sealed class AssetBundle : Object
    {
        public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
    }

    // A download: file:// URLs are read from disk; other URLs are fetched with HttpClient. No asset
    // bundle format is known here, so a finished download yields an empty bundle.
    public sealed class WWW : IDisposable
    {
        readonly System.Threading.Tasks.Task<byte[]> task;
        static readonly System.Net.Http.HttpClient http = new System.Net.Http.HttpClient();

        public WWW(string url)
        {
            this.url = url;
            task = url.StartsWith("file://")
                ? System.Threading.Tasks.Task.Run(() => File.ReadAllBytes(url.Substring("file://".Length)))
                : http.GetByteArrayAsync(url);
        }

        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        public string url { get; private set; }
        public bool isDone { get { return task.IsCompleted; } }
        public float progress { get { return isDone ? 1f : 0f; } }
        public string error { get { return task.IsFaulted ? task.Exception.GetBaseException().Message : null; } }
        public byte[] bytes { get { return isDone && !task.IsFaulted ? task.Result : new byte[0]; } }
        public AssetBundle assetBundle { get { return isDone && !task.IsFaulted ? new AssetBundle() : null; } }

        public void Dispose() { }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { LayerMask m; m.value = value; return m; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    // No level geometry stands in, so a ray hits nothing.
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }

    public static class StaticBatchingUtility
    {
        // Nothing is drawn, so nothing is combined: the call is logged.
        public static void Combine(GameObject[] gos, GameObject staticBatchRoot)
        {
            Debug.Log("StaticBatchingUtility.Combine: " + string.Join(", ", Array.ConvertAll(gos, go => go.name)) + " under " + staticBatchRoot.name);
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
