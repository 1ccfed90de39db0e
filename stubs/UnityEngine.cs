// Plain stand-in for the Unity engine, which is not here and is not rebuilt: only the members that
// the game's scripts, the other stubs, the example and the tests call. GUI and GUILayout draw text to
// standard output, so a person can read what OnGUI drew; the example (example/Program.cs) plays the
// engine's part: it presses keys, clicks captions, moves time on, loads levels and sends messages.
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public enum KeyCode { None, BackQuote }
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public struct Vector2 { public static Vector2 zero; }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    /// <summary>Only the colours the scripts name.</summary>
    public record struct Color(string name)
    {
        public static readonly Color red = new("red"), yellow = new("yellow"), white = new("white");
        public override string ToString() => name;
    }

    public class Object
    {
        public string name;
        /// <summary>
        /// Unity's bool conversion is also false for a destroyed object; this stub only checks for
        /// null.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null;
        /// <summary>
        /// Unity delays destruction until after the current Update loop and also destroys
        /// components; this stub drops a GameObject from the scene list at once and ignores
        /// anything else.
        /// </summary>
        public static void Destroy(Object o) { if (o is GameObject g) GameObject.all.Remove(g); }
    }

    public class Texture : Object { }
    public class GUISkin : Object { }

    public class GameObject : Object
    {
        /// <summary>Every object of the scene, in the order made.</summary>
        public static readonly List<GameObject> all = new();
        readonly List<MonoBehaviour> components = new();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) { this.name = name; all.Add(this); }

        /// <summary>
        /// Unity calls Awake and OnEnable as soon as a component is added to an active object; this
        /// stub calls neither, so callers send them.
        /// </summary>
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Unity sends OnEnable and OnDisable on this change; this stub sends neither and prints
        /// the new state instead.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            System.Console.WriteLine(name + (value ? " active" : " inactive"));
        }

        public static GameObject Find(string name) => all.Find(g => g.activeSelf && g.name == name);

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var component in components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null) continue;
                received = true;
                try { method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value }); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject;
        public static void print(object message) => Debug.Log(message);
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message + "", "", LogType.Log);
        public static void LogError(object message) => Write(message + "", "", LogType.Error);
        public static void LogException(Exception e) => Write(e.GetType().Name + ": " + e.Message, e.StackTrace ?? "", LogType.Exception);

        static void Write(string message, string stackTrace, LogType type)
        {
            System.Console.WriteLine(message);
            Application.logCallback?.Invoke(message, stackTrace, type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        internal static LogCallback logCallback;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int loadedLevel;
        public static bool isLoadingLevel;

        public static void RegisterLogCallback(LogCallback handler) => logCallback = handler;

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            isLoadingLevel = true;
        }
    }

    /// <summary>
    /// A plain field here, moved on by the caller; Unity's Time.time is read-only.
    /// </summary>
    public static class Time { public static float time; }
    /// <summary>
    /// Fixed values; Unity reports the real screen size.
    /// </summary>
    public static class Screen { public static int width = 1020, height = 600; }

    /// <summary>
    /// Kept in memory only, so values are gone when the run ends; Unity stores them on disk.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Input
    {
        /// <summary>The key pressed in this frame.</summary>
        public static KeyCode pressed;
        public static bool GetKeyDown(KeyCode key) => key == pressed;
    }

    public static class Resources
    {
        public static Object Load(string path) =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture { name = path } : null;
    }

    public class GUIContent
    {
        public string text, tooltip;
        public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
    }

    public class GUILayoutOption { }

    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static GUISkin skin;
        public static Color contentColor = Color.white;
        /// <summary>The caption clicked in this frame; the first Button or Toggle drawn with it takes the click.</summary>
        public static string clicked;
        static readonly StringBuilder line = new();
        static int horizontal;

        public static void DragWindow(Rect position) { }

        internal static void Draw(string text)
        {
            line.Append(line.Length > 0 ? " " : "").Append(text);
            if (horizontal == 0) Flush();
        }

        internal static void Horizontal(int step)
        {
            Flush();
            horizontal += step;
        }

        static void Flush()
        {
            if (line.Length > 0) System.Console.WriteLine(line);
            line.Clear();
        }

        /// <summary>A caption is the text of a string or GUIContent, or a Texture's name.</summary>
        internal static string Caption(object content) => content is GUIContent c ? c.text : (content as Object)?.name ?? content + "";

        internal static bool Click(object content, string look)
        {
            var caption = Caption(content);
            Draw(string.Format(look, caption));
            if (caption != clicked) return false;
            clicked = null;
            return true;
        }
    }

    /// <summary>Layout calls and options do no layout.</summary>
    public static class GUILayout
    {
        public static void BeginArea(Rect area) { }
        public static void EndArea() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) => GUI.Horizontal(1);
        public static void EndHorizontal() => GUI.Horizontal(-1);
        public static Vector2 BeginScrollView(Vector2 position, params GUILayoutOption[] options) => position;
        public static void EndScrollView() { }
        public static void FlexibleSpace() { }
        public static void Space(float pixels) { }
        /// <summary>
        /// These give null where Unity returns an option object.
        /// </summary>
        public static GUILayoutOption Width(float width) => null;
        public static GUILayoutOption Height(float height) => null;
        public static GUILayoutOption MinWidth(float width) => null;
        public static GUILayoutOption MaxWidth(float width) => null;
        public static GUILayoutOption ExpandWidth(bool expand) => null;

        public static void Box(object content, params GUILayoutOption[] options) => GUI.Draw(GUI.Caption(content));
        public static void Label(string text, params GUILayoutOption[] options) =>
            GUI.Draw((GUI.contentColor == Color.white ? "" : "(" + GUI.contentColor + ") ") + text.Trim());
        public static bool Button(object content, params GUILayoutOption[] options) => GUI.Click(content, "[{0}]");
        public static bool Toggle(bool value, object content, params GUILayoutOption[] options) =>
            GUI.Click(content, value ? "[x] {0}" : "[ ] {0}") ? !value : value;

        public static Rect Window(int id, Rect position, GUI.WindowFunction function, string title, params GUILayoutOption[] options)
        {
            GUI.Draw(title);
            function(id);
            return position;
        }
    }
}
