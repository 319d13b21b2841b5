// Stand-in for the Unity engine (UnityEngine.dll): the player loop. Not a Unity class; it is what
// the start program and the tests drive in place of the Unity player.
//
//   Engine.Reset()                     fresh state: no objects (OnDisable/OnDestroy run, as at
//                                      quitting), prefabs, resources or scenes, time 0, input and GUI
//                                      records cleared, engine settings at their defaults, 960x640
//                                      screen and the machine's processor count (Screen.width/height,
//                                      SystemInfo.processorCount may be set after it), fast mode.
//   Engine.Prefab(name)                a GameObject outside the scene (no Awake/Start/Update) to add
//                                      components and children to; Object.Instantiate copies it in.
//                                      Engine.Child(parent, name) makes a child under a prefab or object.
//   Engine.RegisterResource(path, o)   what Resources.Load(path) returns.
//   Engine.RegisterScene(name, build)  what Application.LoadLevel(name) builds (after destroying what
//                                      is not DontDestroyOnLoad); LoadLevelAdditive only builds.
//   Engine.Frame()                     one frame: Awake/OnEnable of new objects, Start, FixedUpdate at
//                                      Time.fixedDeltaTime steps, Update, coroutines, Invoke, OnGUI
//                                      (Layout, one input pass if the console queued one, Repaint),
//                                      destroys (OnDisable, OnDestroy), then a pending LoadLevel.
//   Engine.Frames(n), Engine.RunUntil(condition, realSeconds)
//                                      fast mode for tests: each frame advances Time by one fixed step.
//   Engine.Command(line)               one console command (screen, click, type, slide, key, hold,
//                                      release, axis, sendmessage, pause, resume, find, wait, quit);
//                                      returns and prints its output.
//   Engine.Run(console)                real time, about 50 frames a second, console lines read on a
//                                      background thread and run between frames; ends on quit,
//                                      Application.Quit or the end of input.
// Objects created between frames (a scene builder, the start, a test) get Awake at the next frame,
// after all of them exist, as in a scene load; objects created by scripts during a frame get Awake at
// once. An exception thrown by a script's callback is logged and the loop goes on.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<string, MethodInfo> callbacks = new Dictionary<string, MethodInfo>();
        static readonly List<string> log = new List<string>();
        static string pendingLevel;
        static bool pendingAdditive, inFrame, inCommand, loading, realTime;
        static long step;
        static Stopwatch clock = Stopwatch.StartNew();
        internal static double time, fixedTime, realStart;
        internal static float deltaTime;
        internal static bool inFixed, quit;
        internal static int frameCount;

        static bool Deferring { get { return loading || !(inFrame || inCommand); } }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                // As at quitting: OnDisable and OnDestroy, so handlers on static events go.
                foreach (Component c in go.components.ToArray()) Ending(c, go.activeInHierarchy);
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            pendingAwake.Clear();
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            scenes.Clear();
            resources.Clear();
            lock (log) log.Clear();
            pendingLevel = null;
            time = fixedTime = 0;
            deltaTime = 0;
            frameCount = 0;
            step = 0;
            quit = realTime = false;
            Time.fixedStep = 0.02f;
            Screen.width = 960;
            Screen.height = 640;
            SystemInfo.processorCount = Environment.ProcessorCount;
            QualitySettings.level = 3;
            QualitySettings.msaa = QualitySettings.textureLimit = 0;
            Shader.maximumLOD = int.MaxValue;
            Application.frameRate = -1;
            RenderSettings.fogOn = false;
            RenderSettings.ambient = RenderSettings.fogTint = new Color();
            Application.platform = RuntimePlatform.WindowsPlayer;
            Input.Reset();
            GUI.Reset();
            PlayerPrefs.Reload();
        }

        // Everything Debug wrote since Reset, one entry a line.
        public static string[] Log { get { lock (log) return log.ToArray(); } }

        internal static void Write(string line)
        {
            lock (log) log.Add(line);
            Console.Out.WriteLine(line);
        }

        // An engine setting the game changed: one log line, as a user sees it changed.
        internal static void Setting<T>(string name, T was, T value)
        {
            if (!Equals(was, value)) Debug.Log(name + " = " + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", value));
        }

        public static GameObject Prefab(string name) { return new GameObject(name, true); }

        public static GameObject Child(GameObject parent, string name)
        {
            GameObject child = new GameObject(name, parent.isPrefab);
            child.transform.parent = parent.transform;
            return child;
        }

        public static void RegisterResource(string path, Object asset) { resources[path] = asset; }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        // ---- objects and lifecycle ----

        internal static void MakePrefab(GameObject go)
        {
            go.isPrefab = true;
            objects.Remove(go);
            pendingAwake.RemoveAll(mb => mb.gameObject == go);
            foreach (Transform child in go.transform.Children()) MakePrefab(child.gameObject);
        }

        internal static void Added(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !c.gameObject.isPrefab && c.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (Deferring)
            {
                if (!pendingAwake.Contains(mb)) pendingAwake.Add(mb);
                return;
            }
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabledValue && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        static List<MonoBehaviour> Behaviours(GameObject go, bool activeOnly)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            if (activeOnly && !go.activeInHierarchy) return list;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) list.Add((MonoBehaviour)c);
            foreach (Transform child in go.transform.Children())
                if (!activeOnly || child.gameObject.activeSelf) list.AddRange(Behaviours(child.gameObject, activeOnly));
            return list;
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (go.isPrefab) return;
            foreach (MonoBehaviour mb in nowActive ? Behaviours(go, true) : BehavioursUnderInactive(go))
            {
                if (nowActive && !mb.awoken) Wake(mb);
                else if (mb.awoken && mb.enabledValue)
                {
                    Call(mb, nowActive ? "OnEnable" : "OnDisable");
                    if (!nowActive) routines.RemoveAll(r => r.owner == mb);
                }
            }
        }

        // The behaviours that were active until this object turned inactive: those whose own objects
        // are still activeSelf below it.
        static List<MonoBehaviour> BehavioursUnderInactive(GameObject go)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) list.Add((MonoBehaviour)c);
            foreach (Transform child in go.transform.Children())
                if (child.gameObject.activeSelf) list.AddRange(BehavioursUnderInactive(child.gameObject));
            return list;
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, mb.enabledValue ? "OnEnable" : "OnDisable");
        }

        static MethodInfo Callback(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo m;
            if (callbacks.TryGetValue(key, out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            callbacks[key] = m;
            return m;
        }

        static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Callback(mb.GetType(), name);
            if (m == null) return;
            object result = Invoke(m, mb, null);
            if (result is IEnumerator) StartCoroutine(mb, (IEnumerator)result);
        }

        static object Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return null;
        }

        // Runs a callback on every started, enabled behaviour of an active object.
        static void Each(string name)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && mb.started && mb.enabledValue && !mb.destroyed && go.activeInHierarchy) Call(mb, name);
                }
            }
        }

        // SendMessage: calls the method on every script of the object; true when one had it.
        internal static bool Deliver(GameObject go, string methodName, object value)
        {
            if (go.destroyed || !go.activeInHierarchy) return false;
            bool received = false;
            bool wasCommand = inCommand;
            inCommand = true;
            try
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (!(c is MonoBehaviour) || c.destroyed) continue;
                    MethodInfo with = null, without = null;
                    // Static methods receive messages too (GameManager.ApplyDamageToMob, KilledMob).
                    for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                        foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            if (m.Name != methodName) continue;
                            int n = m.GetParameters().Length;
                            if (n == 0 && without == null) without = m;
                            if (n == 1 && with == null) with = m;
                        }
                    MethodInfo chosen = value != null && with != null ? with : without ?? with;
                    if (chosen == null) continue;
                    received = true;
                    object[] args = chosen.GetParameters().Length == 0 ? null : new object[] { value };
                    try
                    {
                        // The value reaches only a parameter of its own type: no conversion, as in Unity.
                        if (value != null && args != null && !chosen.GetParameters()[0].ParameterType.IsInstanceOfType(value)) throw new ArgumentException();
                        object result = chosen.Invoke(c, args);
                        if (result is IEnumerator) StartCoroutine((MonoBehaviour)c, (IEnumerator)result);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogException(e.InnerException);
                    }
                    catch (ArgumentException)
                    {
                        Debug.LogError("Failed to call function " + methodName + " of class " + c.GetType().Name + "\n" +
                            "Calling function " + methodName + " with " + (value == null ? "no parameters" : "parameter type " + value.GetType().Name) +
                            " but the function requires " + chosen.GetParameters()[0].ParameterType.Name + ".");
                    }
                }
            }
            finally
            {
                inCommand = wasCommand;
            }
            return received;
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
            if (source == null) throw new ArgumentException("The Object you want to instantiate is null or not a GameObject.");
            Dictionary<object, object> map = new Dictionary<object, object>();
            List<GameObject> made = new List<GameObject>();
            GameObject copy = CopyHierarchy(source, null, map, made);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            foreach (GameObject go in made) objects.Add(go);
            if (copy.activeInHierarchy)
                foreach (MonoBehaviour mb in Behaviours(copy, true)) Wake(mb);
            return original is Component ? (Object)map[original] : copy;
        }

        static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<object, object> map, List<GameObject> made)
        {
            GameObject go = new GameObject(source.name, true);
            made.Add(go);
            go.isPrefab = false;
            go.tag = source.tag;
            go.activeSelfValue = source.activeSelfValue;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            if (parent != null)
            {
                typeof(Transform).GetField("parentValue", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(go.transform, parent);
                parent.children.Add(go.transform);
            }
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = go;
                go.components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in source.transform.children) CopyHierarchy(child.gameObject, go.transform, map, made);
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false) && f.Name != "awoken" && f.Name != "started") f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            object mapped;
            if (value is Object && map.TryGetValue(value, out mapped)) return mapped;
            Array array = value as Array;
            if (array != null && array.Rank == 1)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value) list.Add(Remap(item, map));
                return list;
            }
            return value;
        }

        // ---- Destroy ----

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            destroys.Add(new KeyValuePair<Object, double>(obj, time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                List<GameObject> all = new List<GameObject>();
                Collect(go, all);
                foreach (GameObject g in all)
                    foreach (Component c in g.components.ToArray()) Ending(c, g.activeInHierarchy);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                foreach (GameObject g in all)
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                    objects.Remove(g);
                    pendingAwake.RemoveAll(mb => mb.gameObject == g);
                }
                return;
            }
            Component comp = obj as Component;
            if (comp != null)
            {
                Ending(comp, comp.gameObject.activeInHierarchy);
                comp.gameObject.components.Remove(comp);
                pendingAwake.Remove(comp as MonoBehaviour);
            }
            obj.destroyed = true;
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, all);
        }

        static void Ending(Component c, bool active)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || c.destroyed) return;
            if (mb.awoken)
            {
                if (mb.enabledValue && active) Call(mb, "OnDisable");
                Call(mb, "OnDestroy");
            }
            routines.RemoveAll(r => r.owner == mb);
            invokes.RemoveAll(i => i.owner == mb);
            mb.destroyed = true;
        }

        // ---- scenes ----

        internal static void LoadLevel(string name, bool additive)
        {
            if (!scenes.ContainsKey(name))
            {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            pendingLevel = name;
            pendingAdditive = additive;
            if (!inFrame) RunPendingLevel();
        }

        static void RunPendingLevel()
        {
            string name = pendingLevel;
            if (name == null) return;
            pendingLevel = null;
            if (!pendingAdditive)
                foreach (GameObject go in objects.ToArray())
                    if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
            loading = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                loading = false;
            }
            Application.loadedLevelName = name;
        }

        // ---- coroutines and Invoke ----

        sealed class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait;
            public double resumeAt;
            public long yieldStep;
            public Coroutine handle = new Coroutine();
        }

        sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double at;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine r = new Routine();
            r.owner = owner;
            r.stack.Push(routine);
            if (Advance(r)) routines.Add(r);
            return r.handle;
        }

        // Runs the routine to its next yield; false when it has ended.
        static bool Advance(Routine r)
        {
            while (true)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                    r.stack.Clear();
                }
                if (!more)
                {
                    if (r.stack.Count > 0) r.stack.Pop();
                    if (r.stack.Count == 0)
                    {
                        r.handle.done = true;
                        return false;
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    r.stack.Push((IEnumerator)current);
                    continue;
                }
                r.wait = current;
                r.yieldStep = step;
                if (current is WaitForSeconds) r.resumeAt = time + ((WaitForSeconds)current).seconds;
                return true;
            }
        }

        static void ResumeRoutines(bool fixedStep)
        {
            step++;
            foreach (Routine r in routines.ToArray())
            {
                if (r.yieldStep >= step || !routines.Contains(r)) continue;
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                    continue;
                }
                bool ready;
                if (r.wait is WaitForFixedUpdate) ready = fixedStep;
                else if (fixedStep) ready = false;
                else if (r.wait is WaitForSeconds) ready = time >= r.resumeAt;
                else if (r.wait is WWW) ready = ((WWW)r.wait).isDone;
                else if (r.wait is Coroutine) ready = ((Coroutine)r.wait).done;
                else ready = true;
                if (ready && !Advance(r)) routines.Remove(r);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float t)
        {
            Invocation i = new Invocation();
            i.owner = owner;
            i.method = method;
            i.at = time + t;
            invokes.Add(i);
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.at > time) continue;
                invokes.Remove(i);
                if (!i.owner.destroyed) Call(i.owner, i.method);
            }
        }

        // ---- the frame ----

        public static void Frame()
        {
            if (inFrame) throw new InvalidOperationException("Engine.Frame called inside a frame");
            inFrame = true;
            try
            {
                if (realTime)
                {
                    double now = clock.Elapsed.TotalSeconds - realStart;
                    deltaTime = (float)Math.Min(now - time, 1.0 / 3);
                }
                else
                {
                    deltaTime = Time.fixedDeltaTime;
                }
                time += deltaTime;
                frameCount++;
                Input.BeginFrame();
                MonoBehaviour[] waking = pendingAwake.ToArray();
                pendingAwake.Clear();
                foreach (MonoBehaviour mb in waking)
                    if (!mb.destroyed && !mb.awoken && mb.gameObject.activeInHierarchy) Wake(mb);
                RunStarts();
                int steps = 0;
                // At most 10 fixed steps a frame. In real time, a capped delta of 1/3 s at a 0.02
                // step needs 16 steps: 10 run, then the next line moves fixedTime up to time and
                // the rest are dropped. Unity runs every step that fits in its capped delta.
                while (fixedTime + Time.fixedDeltaTime <= time + 1e-6 && steps++ < 10)
                {
                    fixedTime += Time.fixedDeltaTime;
                    inFixed = true;
                    try
                    {
                        Each("FixedUpdate");
                        ResumeRoutines(true);
                    }
                    finally
                    {
                        inFixed = false;
                    }
                }
                if (fixedTime + Time.fixedDeltaTime <= time) fixedTime = time;
                RunStarts();
                Each("Update");
                ResumeRoutines(false);
                RunInvokes();
                GUI.Passes(() => Each("OnGUI"));
                // Destroys wait for the end of the frame, after OnGUI, so an object destroyed
                // during Update still gets this frame's OnGUI; Unity destroys it after Update and
                // before rendering, ahead of OnGUI.
                for (int round = 0; round < 10; round++)
                {
                    List<KeyValuePair<Object, double>> due = destroys.FindAll(d => d.Value <= time);
                    if (due.Count == 0) break;
                    destroys.RemoveAll(d => d.Value <= time);
                    foreach (KeyValuePair<Object, double> d in due) DestroyNow(d.Key);
                }
                RunPendingLevel();
            }
            finally
            {
                inFrame = false;
            }
        }

        // Start, before the first FixedUpdate or Update of each behaviour that is awake and enabled.
        static void RunStarts()
        {
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || mb.started || !mb.awoken || !mb.enabledValue || mb.destroyed || !go.activeInHierarchy) continue;
                    mb.started = true;
                    Call(mb, "Start");
                }
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        // Runs frames until the condition holds (true) or the real-time budget is spent (false).
        public static bool RunUntil(Func<bool> condition, double realSeconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > realSeconds) return false;
                Frame();
                Thread.Sleep(1);
            }
            return true;
        }

        // ---- the console ----

        public static string Command(string line)
        {
            StringBuilder output = new StringBuilder();
            string[] words = (line ?? "").Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string verb = words.Length > 0 ? words[0].ToLowerInvariant() : "";
            string rest = words.Length > 1 ? words[1].Trim() : "";
            inCommand = true;
            try
            {
                switch (verb)
                {
                    case "": break;
                    case "screen": output.Append(GUI.ScreenText()); break;
                    case "click": output.Append(GUI.Queue(GUI.Find(rest), "click", null)); break;
                    case "type": output.Append(GUI.Queue(GUI.Number(First(rest)), "type", Second(rest))); break;
                    case "slide": output.Append(GUI.Queue(GUI.Number(First(rest)), "slide", Second(rest))); break;
                    case "key": output.Append(Input.Key(rest)); break;
                    case "hold": Input.Hold(rest, true); break;
                    case "release": Input.Hold(rest, false); break;
                    case "axis": output.Append(Input.SetAxis(rest)); break;
                    case "sendmessage": output.Append(SendMessageCommand(rest)); break;
                    case "pause":
                    case "resume": Pause(verb == "pause"); break;
                    case "find": output.Append(FindCommand(rest)); break;
                    case "wait":
                        double seconds;
                        if (!double.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) output.AppendLine("wait: SECONDS expected");
                        else if (!realTime)
                        {
                            inCommand = false;
                            double until = time + seconds;
                            while (time < until - 1e-9 && !quit) Frame();
                        }
                        break;
                    case "quit": Application.Quit(); break;
                    default: output.AppendLine("unknown command: " + verb + " (screen, click, type, slide, key, hold, release, axis, sendmessage, pause, resume, find, wait, quit)"); break;
                }
            }
            finally
            {
                inCommand = false;
            }
            string text = output.ToString();
            Console.Out.Write(text);
            return text;
        }

        static string First(string rest)
        {
            int space = rest.IndexOf(' ');
            return space < 0 ? rest : rest.Substring(0, space);
        }

        static string Second(string rest)
        {
            int space = rest.IndexOf(' ');
            return space < 0 ? "" : rest.Substring(space + 1);
        }

        static string SendMessageCommand(string rest)
        {
            string[] parts = rest.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 2) return "sendmessage OBJECT METHOD [ARG]\n";
            GameObject go = GameObject.Find(parts[0]);
            if (go == null) return "no active object named " + parts[0] + "\n";
            if (parts.Length > 2) go.SendMessage(parts[1], WebArgument(go, parts[1], parts[2]));
            else go.SendMessage(parts[1]);
            return "";
        }

        // A web page passes a number as a number: to a receiver that takes an int or a float.
        static object WebArgument(GameObject go, string methodName, string text)
        {
            float number;
            if (!float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number)) return text;
            foreach (Component c in go.components)
                foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (m.Name == methodName && m.GetParameters().Length == 1)
                    {
                        Type p = m.GetParameters()[0].ParameterType;
                        if (p == typeof(float)) return number;
                        if (p == typeof(int)) return (int)number;
                    }
            return text;
        }

        // What the player does when the application goes to the background and comes back:
        // OnApplicationPause(true / false) on the scripts of every active object.
        static void Pause(bool paused)
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy) Deliver(go, "OnApplicationPause", paused);
        }

        static string FindCommand(string name)
        {
            GameObject go = GameObject.Find(name) ?? objects.Find(o => !o.destroyed && o.name == name);
            if (go == null) return "no object named " + name + "\n";
            StringBuilder s = new StringBuilder();
            s.AppendLine(go.name + ": active " + go.activeSelf + " (in hierarchy " + go.activeInHierarchy + "), tag " + go.tag +
                ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles +
                (go.transform.parent != null ? ", parent " + go.transform.parent.name : "") + ", children " + go.transform.childCount);
            foreach (Component c in go.components)
            {
                if (c is Transform) continue;
                s.Append("  " + c.GetType().Name);
                if (c is Behaviour && !((Behaviour)c).enabled) s.Append(" (disabled)");
                if (c.GetType().Namespace == "UnityEngine")
                    foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                        s.Append(" " + f.Name + "=" + f.GetValue(c));
                s.AppendLine();
            }
            return s.ToString();
        }

        public static void Run(TextReader console)
        {
            realTime = true;
            realStart = clock.Elapsed.TotalSeconds - time;
            ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
            bool ended = false;
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = console.ReadLine()) != null) lines.Enqueue(line);
                ended = true;
            });
            reader.IsBackground = true;
            reader.Start();
            double waitUntil = 0;
            int frameOfInput = 1;
            while (!quit)
            {
                double frameStart = clock.Elapsed.TotalSeconds;
                string line;
                while (!quit && time >= waitUntil && frameCount > frameOfInput && lines.TryDequeue(out line))
                {
                    string verb = First(line.Trim()).ToLowerInvariant();
                    if (verb == "wait")
                    {
                        double seconds;
                        if (double.TryParse(Second(line.Trim()), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) waitUntil = time + seconds;
                        else Command(line);
                        continue;
                    }
                    Command(line);
                    if (verb == "click" || verb == "type" || verb == "slide" || verb == "key" || verb == "sendmessage") frameOfInput = frameCount + 1;
                }
                if (ended && lines.IsEmpty && time >= waitUntil && frameCount > frameOfInput && !GUI.Pending) break;
                if (quit) break;
                Frame();
                double rest = 1.0 / 50 - (clock.Elapsed.TotalSeconds - frameStart);
                if (rest > 0) Thread.Sleep(TimeSpan.FromSeconds(rest));
            }
            realTime = false;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }
}
