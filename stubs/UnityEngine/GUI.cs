// Stand-in for the Unity engine (UnityEngine.dll): immediate-mode GUI (GUI, GUILayout, GUISkin,
// GUIStyle, GUIContent, Event). Nothing is drawn: each control OnGUI draws is recorded (kind, text
// or value, window), numbered in drawing order. Each frame OnGUI runs a Layout pass, then one input
// pass when the console queued an input (a click: MouseUp; a key or typed text: KeyDown; a slide:
// MouseDrag), then a Repaint pass, whose record is what the console's `screen` prints (with the
// GUI.matrix scale when it is not 1). A Button or Toggle answers the click only in the input pass;
// a RepeatButton held by a click answers in every pass of that frame; TextField/PasswordField
// return the typed text and HorizontalSlider the value slid, once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine
{
    public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, KeyDown = 4, keyDown = 4, Repaint = 7, Layout = 8 }

    public class Event
    {
        public EventType type;
        public KeyCode keyCode;

        public static Event current { get; internal set; }
    }

    public enum TextAnchor { UpperLeft = 0, MiddleCenter = 4 }

    public class GUIContent
    {
        public string text;

        public GUIContent(string text) { this.text = text; }
    }

    public class GUIStyle
    {
        public string name = "";
        public TextAnchor alignment;

        /// <summary>
        /// The size is fixed rather than measured: 7 pixels per character by 20 high, whatever the
        /// font or style. Unity measures the text with the style's font, padding and border. For
        /// example, "Start" gives (35, 20) here.
        /// </summary>
        public Vector2 CalcSize(GUIContent content) { return new Vector2((content.text ?? "").Length * 7f, 20f); }

        public static implicit operator GUIStyle(string styleName) { return GUI.skin.GetStyle(styleName); }
    }

    public class GUISkin : Object
    {
        readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

        public GUIStyle GetStyle(string styleName)
        {
            GUIStyle s;
            // A name not in the skin creates an empty style under that name, caches it and returns
            // it, so every name resolves. Unity instead logs a warning that the style cannot be
            // found and returns the skin's error style.
            if (!styles.TryGetValue(styleName.ToLowerInvariant(), out s)) styles[styleName.ToLowerInvariant()] = s = new GUIStyle { name = styleName };
            return s;
        }

        public GUIStyle label { get { return GetStyle("label"); } }
    }

    public sealed class GUILayoutOption
    {
        internal readonly string kind;
        internal readonly float value;

        internal GUILayoutOption(string kind, float value) { this.kind = kind; this.value = value; }
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        sealed class Control
        {
            public int number;
            public string kind, text;
            public int window = -1;
            public string windowTitle;
        }

        sealed class Queued
        {
            public int number;
            public string kind, value;
            public KeyCode key;
        }

        static readonly GUISkin defaultSkin = new GUISkin();
        static GUISkin currentSkin = defaultSkin;
        static List<Control> drawn = new List<Control>();
        static List<Control> screen = new List<Control>();
        static readonly Queue<Queued> queued = new Queue<Queued>();
        static Queued input;
        static int window = -1;
        static string windowTitle;

        public static Color color = Color.white;
        public static Color contentColor = Color.white;
        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static GUISkin skin { get { return currentSkin; } set { currentSkin = value ?? defaultSkin; } }

        internal static bool Pending { get { return queued.Count > 0; } }

        internal static void Reset()
        {
            drawn = new List<Control>();
            screen = new List<Control>();
            queued.Clear();
            input = null;
            currentSkin = defaultSkin;
            Event.current = null;
        }

        // One frame of OnGUI: Layout, the queued input if any, Repaint.
        internal static void Passes(Action onGUI)
        {
            input = queued.Count > 0 ? queued.Dequeue() : null;
            try
            {
                Pass(EventType.Layout, onGUI);
                if (input != null)
                    Pass(input.kind == "click" ? EventType.MouseUp : input.kind == "slide" ? EventType.MouseDrag : EventType.KeyDown, onGUI);
                Pass(EventType.Repaint, onGUI);
                screen = drawn;
            }
            finally
            {
                input = null;
            }
        }

        static void Pass(EventType type, Action onGUI)
        {
            Event.current = new Event { type = type, keyCode = input != null && type == EventType.KeyDown ? input.key : KeyCode.None };
            drawn = new List<Control>();
            window = -1;
            onGUI();
        }

        static int Record(string kind, string text)
        {
            Control c = new Control { number = drawn.Count + 1, kind = kind, text = text ?? "", window = window, windowTitle = windowTitle };
            drawn.Add(c);
            return c.number;
        }

        static bool Hit(int number, string kind)
        {
            return input != null && input.number == number && input.kind == kind && Event.current != null && Event.current.type != EventType.Layout && Event.current.type != EventType.Repaint;
        }

        internal static string ScreenText()
        {
            StringBuilder s = new StringBuilder();
            foreach (Control c in screen)
                s.AppendLine(string.Format("{0,4} {1,-14} \"{2}\"{3}", c.number, c.kind, c.text.Replace("\n", "\\n"),
                    c.window < 0 ? "" : "  [window " + c.window + (string.IsNullOrEmpty(c.windowTitle) ? "" : " \"" + c.windowTitle + "\"") + "]"));
            if (screen.Count == 0) s.AppendLine("(nothing drawn)");
            else if (matrix.scale.x != 1) s.AppendLine(string.Format(CultureInfo.InvariantCulture, "(GUI.matrix scale {0:0.###})", matrix.scale.x));
            return s.ToString();
        }

        // `click TEXT`: the first clickable control with that exact text, else one containing it.
        internal static int Find(string text)
        {
            int number;
            if (int.TryParse(text, out number)) return number;
            Control c = screen.Find(x => Clickable(x) && x.text == text) ?? screen.Find(x => Clickable(x) && x.text.Contains(text))
                ?? screen.Find(x => x.text == text) ?? screen.Find(x => x.text.Contains(text));
            return c == null ? 0 : c.number;
        }

        static bool Clickable(Control c) { return c.kind == "Button" || c.kind == "RepeatButton" || c.kind == "Toggle"; }

        internal static int Number(string text)
        {
            int number;
            return int.TryParse(text, out number) ? number : 0;
        }

        internal static string Queue(int number, string kind, string value)
        {
            if (number < 1 || number > screen.Count) return "no control " + (number == 0 ? "like that" : number.ToString()) + " on the screen\n";
            queued.Enqueue(new Queued { number = number, kind = kind, value = value });
            return "";
        }

        internal static void QueueKey(KeyCode key) { queued.Enqueue(new Queued { kind = "key", key = key }); }

        // ---- GUI ----

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            int outerWindow = window;
            string outerTitle = windowTitle;
            window = id;
            windowTitle = text;
            try
            {
                func(id);
            }
            finally
            {
                window = outerWindow;
                windowTitle = outerTitle;
            }
            // The rect comes back exactly as it was passed, so a window never moves. In Unity,
            // GUI.Window returns the window's new position after the user drags it.
            return clientRect;
        }

        /// <summary>
        /// This does nothing, so no window can be dragged. In Unity it lets the user move the
        /// window by dragging inside it.
        /// </summary>
        public static void DragWindow() { }
        /// <summary>
        /// Nothing is drawn and nothing is recorded, so textures never show up in the screen
        /// listing. Unity draws the image into the rect.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) { }
        /// <summary>
        /// The name is ignored. In Unity it names the next control so that focus functions can find
        /// it.
        /// </summary>
        public static void SetNextControlName(string name) { }
        public static void Label(Rect position, string text) { Record("Label", text); }

        // ---- used by GUILayout ----

        internal static bool Button(string kind, string text)
        {
            int n = Record(kind, text);
            if (kind == "RepeatButton") return input != null && input.number == n && input.kind == "click";
            return Hit(n, "click");
        }

        internal static bool Toggle(bool value, string text)
        {
            int n = Record("Toggle", (value ? "[x] " : "[ ] ") + text);
            return Hit(n, "click") ? !value : value;
        }

        internal static string TextField(string kind, string text, string shown, int maxLength)
        {
            int n = Record(kind, shown);
            if (!Hit(n, "type")) return text;
            string typed = input.value ?? "";
            return maxLength > 0 && typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
        }

        internal static float Slider(float value, float left, float right)
        {
            int n = Record("Slider", value.ToString(CultureInfo.InvariantCulture) + " (" + left.ToString(CultureInfo.InvariantCulture) + ".." + right.ToString(CultureInfo.InvariantCulture) + ")");
            float slid;
            if (!Hit(n, "slide") || !float.TryParse(input.value, NumberStyles.Float, CultureInfo.InvariantCulture, out slid)) return value;
            return Mathf.Clamp(slid, Math.Min(left, right), Math.Max(left, right));
        }

        internal static void Text(string kind, string text) { Record(kind, text); }
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) { return new GUILayoutOption("width", width); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption("height", height); }

        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        /// <summary>
        /// Layout groups and layout options have no effect here, and unbalanced Begin/End calls go
        /// unnoticed. Unity arranges controls by these groups and reports an error when they don't
        /// match.
        /// </summary>
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        /// <summary>
        /// The scroll position is returned unchanged, because nothing here ever scrolls. Unity
        /// returns the position the user has scrolled to.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
        public static void Space(float pixels) { }

        public static void Label(string text, params GUILayoutOption[] options) { GUI.Text("Label", text); }
        public static void Box(string text, params GUILayoutOption[] options) { GUI.Text("Box", text); }
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button("Button", text); }
        public static bool RepeatButton(string text, params GUILayoutOption[] options) { return GUI.Button("RepeatButton", text); }
        public static bool Toggle(bool value, Texture image, params GUILayoutOption[] options) { return GUI.Toggle(value, image == null ? "" : image.name); }

        public static string TextField(string text, params GUILayoutOption[] options) { return GUI.TextField("TextField", text, text, -1); }
        public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return GUI.TextField("TextField", text, text, maxLength); }

        public static string PasswordField(string password, char maskChar, int maxLength, params GUILayoutOption[] options)
        {
            return GUI.TextField("PasswordField", password, new string(maskChar, (password ?? "").Length), maxLength);
        }

        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) { return GUI.Slider(value, leftValue, rightValue); }
    }
}
