// A plain stand-in for Unity's engine, written from what src/Program.cs calls; it does not rebuild Unity.
// Input, time, the screen, the application, and the frame loop that Unity runs: the host sets the input and calls Player.Frame().
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended
    }
    public enum KeyCode
    {
        Escape = 27
    }
    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }
    // Screen pixels, origin bottom left; set by the host before each frame.
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static bool mouseHeld;
        public static Vector3 mousePosition;
        public static readonly List<KeyCode> keysDown = new List<KeyCode>();
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }
    public static class Time
    {
        /// <summary>
        /// A fixed 1/30 s, unlike Unity, which measures each frame.
        /// </summary>
        public static float deltaTime => 1f / 30;
        public static float time => Player.frameCount * deltaTime;
    }
    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
    }
    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
    // The screen's stand-in: what a frame draws is kept as text. Rects count from the top left, inside a window from its corner.
    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static GUISkin skin;
        internal static readonly List<string> drawn = new List<string>();
        static Vector2 corner;
        public static void Label(Rect position, string text)
        {
            drawn.Add(text);
        }
        public static bool Button(Rect position, string text) => Button(position, text, null);
        public static bool Button(Rect position, Texture image, GUIStyle style) => Button(position, image.name, style);
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawn.Add("[" + text + "]");
            // This is true on every frame the mouse is held over the button, unlike Unity, which
            // reports a click once.
            return Input.GetMouseButton(0) && position.Contains(Input.mousePosition.x - corner.x, Screen.height - Input.mousePosition.y - corner.y);
        }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            drawn.Add("<" + text + ">");
            corner = new Vector2(clientRect.x, clientRect.y);
            func(id);
            corner = new Vector2(0, 0);
            return clientRect;
        }
    }
    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Player.pending = name;
        }
        // The browser's stand-in writes the URL.
        public static void OpenURL(string url)
        {
            System.Console.WriteLine("open " + url);
        }
        public static void Quit()
        {
            Player.quit = true;
        }
    }
    public static class WWW
    {
        public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
    }
    // Unity's own part: the levels that the host registers by name, the scene, and one frame a call.
    public static class Player
    {
        public static readonly Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();
        public static readonly List<GameObject> scene = new List<GameObject>();
        public static string level;
        public static string screen = "";
        public static bool quit;
        internal static string pending;
        internal static int frameCount;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float wake, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
        public static void Load(string name)
        {
            scene.Clear();
            routines.Clear();
            pending = null;
            level = name;
            System.Console.WriteLine("level " + name);
            levels[name]();
        }
        // Runs the coroutine to its next yield: after a WaitForSeconds it goes on once the time is up, otherwise the next frame.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0, frameCount));
        }
        public static void Frame()
        {
            frameCount++;
            foreach (var behaviour in Behaviours())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                Call(behaviour, "Update");
            }
            foreach (var entry in routines.ToArray())
            {
                if (!entry.owner.gameObject.live)
                    routines.Remove(entry);
                else if (entry.frame < frameCount && Time.time >= entry.wake)
                {
                    routines.Remove(entry);
                    Run(() => Resume(entry.owner, entry.routine));
                }
            }
            GUI.drawn.Clear();
            foreach (var behaviour in Behaviours())
                Call(behaviour, "OnGUI");
            screen = string.Join(" | ", GUI.drawn);
            scene.RemoveAll(o => o.destroyed);
            if (pending != null)
                Load(pending);
        }
        static List<MonoBehaviour> Behaviours() => scene.Where(o => o.live).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        // Start, Update and OnGUI are found by name, as Unity does.
        static void Call(MonoBehaviour behaviour, string name)
        {
            // GetMethod finds public methods only, unlike Unity, which also calls private Start,
            // Update and OnGUI.
            var method = behaviour.GetType().GetMethod(name);
            if (method != null && behaviour.gameObject.live)
                Run(() => method.Invoke(behaviour, null));
        }
        // An exception from a script is written out and the frame goes on.
        static void Run(System.Action action)
        {
            try
            {
                action();
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.GetBaseException().GetType().Name + ": " + e.GetBaseException().Message);
            }
        }
    }
}
