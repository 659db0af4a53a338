// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUISkin, GUIStyle, GUITexture,
// GUIText, Rect, Color). Nothing is rendered: each call of the frame is recorded in GUI.drawn
// for the host to print. The frame's click presses the first button that holds it, which uses
// the click up, as the engine's event is used. Outside OnGUI, as in the engine, a GUI call throws.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public record Drawing(string kind, string name, Rect rect);

    public static class GUI
    {
        public static GUISkin skin;
        public static Color contentColor;
        public static readonly List<Drawing> drawn = new List<Drawing>();
        internal static bool clickUsed, inOnGUI;

        public static bool Button(Rect position, string text, GUIStyle style) => Press(position, text.Length > 0 ? text : style.name);
        public static bool Button(Rect position, Texture image, GUIStyle style) => Press(position, image ? image.name : style.name);
        public static bool Button(Rect position, Texture image) => Press(position, image.name);

        public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", text, position);
        public static void Box(Rect position, string text) => Draw("Box", text, position);
        public static void Box(Rect position, Texture image) => Draw("Box", image.name, position);
        public static void DrawTexture(Rect position, Texture image) => Draw("Texture", image.name, position);

        static void Draw(string kind, string name, Rect position)
        {
            if (!inOnGUI)
                throw new ArgumentException("You can only call GUI functions from inside OnGUI.");
            drawn.Add(new Drawing(kind, name, position));
        }

        static bool Press(Rect position, string name)
        {
            Draw("Button", name, position);
            if (clickUsed || !(Input.click is Vector2 click) || !position.Contains(click))
                return false;
            clickUsed = true;
            return true;
        }
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles;
    }

    public class GUIStyle
    {
        public string name;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        /// <summary>A screen position in pixels from the bottom left.</summary>
        public bool HitTest(Vector2 screenPosition) => pixelInset.Contains(screenPosition);
    }

    public class GUIText : Behaviour
    {
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0, 1);
    }
}
