// Stand-in for the engine's input and immediate-mode GUI: one GUI pass a frame that takes this frame's click
// and held point and records what each control draws, for the console player to print.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum FontStyle { Normal, Bold }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    /// <summary>Set by the player. Points are in GUI coordinates, y from the top; a click and a key last one frame.</summary>
    public static class Input
    {
        public static bool held;
        public static Vector2 point;
        public static Vector2? click;
        public static KeyCode keyDown;
        public static Touch[] touches = new Touch[0];
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition => new Vector3(point.x, Screen.height - point.y, 0);
        public static bool GetMouseButton(int button) => held;
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;

        internal static void EndFrame()
        {
            click = null;
            keyDown = KeyCode.None;
            touches = new Touch[0];
        }

        internal static void Clear()
        {
            EndFrame();
            held = false;
            axes.Clear();
        }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
        public int fontSize;
        public FontStyle fontStyle;
    }

    public static class GUI
    {
        /// <summary>What a control drew: its kind, its screen rect, its text and its texture's name.</summary>
        public record Drawn(string Kind, Rect Rect, string Text, string Image);

        internal static List<Drawn> drawn = new List<Drawn>();
        static readonly Stack<Vector2> groups = new Stack<Vector2>();
        static Vector2 offset;
        static bool taken;

        internal static void Begin()
        {
            drawn = new List<Drawn>();
            groups.Clear();
            offset = new Vector2(0, 0);
            taken = false;
        }

        static Rect Draw(string kind, Rect r, string text, Texture2D image)
        {
            r = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
            drawn.Add(new Drawn(kind, r, text, image?.name));
            return r;
        }

        public static void Label(Rect position, string text) => Draw("label", position, text, null);
        public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);

        /// <summary>A missing texture draws nothing.</summary>
        public static void DrawTexture(Rect position, Texture2D image)
        {
            if (image != null) Draw("texture", position, null, image);
        }

        public static bool Button(Rect position, string text) => Button(position, text, null);

        /// <summary>True when this frame's click lies in the rect and no earlier control took it.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Rect r = Draw("button", position, text, style?.normal.background);
            if (taken || Input.click == null || !r.Contains(Input.click.Value)) return false;
            return taken = true;
        }

        /// <summary>True while the mouse is held in the rect.</summary>
        public static bool RepeatButton(Rect position, string text, GUIStyle style) =>
            Draw("repeat", position, text, style?.normal.background).Contains(Input.point) && Input.held;

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Rect r = Draw("slider", position, value.ToString("0.##"), null);
            return Input.held && r.Contains(Input.point) ? leftValue + (rightValue - leftValue) * (Input.point.x - r.x) / r.width : value;
        }

        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
        {
            Rect r = Draw("slider", position, value.ToString("0.##"), null);
            return Input.held && r.Contains(Input.point) ? topValue + (bottomValue - topValue) * (Input.point.y - r.y) / r.height : value;
        }

        public static void BeginGroup(Rect position)
        {
            groups.Push(offset);
            offset = new Vector2(offset.x + position.x, offset.y + position.y);
        }

        /// <summary>An EndGroup with no group open logs an error, as the engine does.</summary>
        public static void EndGroup()
        {
            if (groups.Count > 0) offset = groups.Pop();
            else Host.Log("GUI Error: EndGroup with no group open");
        }
    }
}
