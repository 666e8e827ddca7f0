// Stand-in for Unity's immediate-mode GUI: records each element that a frame draws, for the host
// to show, and plays the host's click on a label.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor
    {
        MiddleCenter
    }

    public class GUIStyle
    {
        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            fontSize = other.fontSize;
            alignment = other.alignment;
        }

        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
    }

    public class GUISkin
    {
        private readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

        public GUIStyle button { get; } = new GUIStyle();

        public GUIStyle GetStyle(string styleName)
        {
            if (!styles.ContainsKey(styleName))
            {
                styles[styleName] = new GUIStyle();
            }
            return styles[styleName];
        }
    }

    public class GUI
    {
        /// <summary>An element drawn: its kind, its text or texture name, its rect on the screen.</summary>
        public struct Element
        {
            public string kind;
            public string label;
            public Rect rect;
            public bool enabled;
        }

        /// <summary>What this frame drew, in order.</summary>
        public static readonly List<Element> drawn = new List<Element>();

        /// <summary>Set by the host: the first enabled Button drawn with this label returns true, once.</summary>
        public static string click;

        private static readonly Stack<Rect> groups = new Stack<Rect>();

        public static bool enabled { get; set; } = true;
        public static GUISkin skin { get; } = new GUISkin();

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Draw("Button", text, position);
        }

        public static bool Button(Rect position, Texture image)
        {
            return Draw("Button", image ? image.name : "", position);
        }

        public static void Box(Rect position, Texture image)
        {
            Draw("Box", image ? image.name : "", position);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("Label", text, position);
        }

        public static void BeginGroup(Rect position)
        {
            groups.Push(OnScreen(position));
        }

        public static void EndGroup()
        {
            groups.Pop();
        }

        internal static void Reset()
        {
            enabled = true;
            groups.Clear();
        }

        private static bool Draw(string kind, string label, Rect position)
        {
            drawn.Add(new Element { kind = kind, label = label, rect = OnScreen(position), enabled = enabled });
            if (kind != "Button" || !enabled || label != click)
            {
                return false;
            }
            click = null;
            return true;
        }

        // A rect within the current group, placed on the screen and clipped by the group.
        private static Rect OnScreen(Rect r)
        {
            if (groups.Count == 0)
            {
                return r;
            }
            Rect g = groups.Peek();
            float left = Math.Max(g.x + r.x, g.x), top = Math.Max(g.y + r.y, g.y);
            float right = Math.Min(g.x + r.x + r.width, g.x + g.width), bottom = Math.Min(g.y + r.y + r.height, g.y + g.height);
            return new Rect(left, top, Math.Max(0, right - left), Math.Max(0, bottom - top));
        }
    }
}
