// Stand-in for the Unity engine (UnityEngine.dll): immediate-mode GUI, screen, input and
// textures. Nothing is rendered: each GUI call is recorded in Host.gui, and a button answers true
// when this frame's tap falls in its rect. Textures load from Resources/<name>.png next to the
// program, with the size read from the PNG header.
using System;
using System.IO;

namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin = new GUISkin();

        public static bool Button(Rect position, string text) { return Button(position, null, text, null); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, null, text, style); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image, null, style); }

        static bool Button(Rect position, Texture image, string text, GUIStyle style)
        {
            Record("button " + (style?.name ?? "button") + (image ? " " + image.name : ""), position, text);
            if (Host.tap is Vector2 tap && position.Contains(tap))
            {
                Host.tap = null;
                return true;
            }
            return false;
        }

        public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
            if (!image)
                Debug.LogWarning("GUI.DrawTexture: texture is null");
            else
                Record("texture " + image.name, position, null);
        }

        public static void Label(Rect position, string text, GUIStyle style) { Record("label " + style?.name, position, text); }

        static void Record(string what, Rect position, string text)
        {
            Host.gui.Add(what + " " + position + (string.IsNullOrEmpty(text) ? "" : " \"" + text + "\""));
        }
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
        public GUIStyle window = new GUIStyle();
        public GUIStyle horizontalSlider = new GUIStyle();
        public GUIStyle horizontalSliderThumb = new GUIStyle();
        public GUIStyle horizontalScrollbar = new GUIStyle();
        public GUIStyle horizontalScrollbarThumb = new GUIStyle();
        public GUIStyle verticalScrollbar = new GUIStyle();
        public GUIStyle verticalScrollbarThumb = new GUIStyle();
    }

    public class GUIStyle
    {
        public string name = "";
        public int fontSize;
        public float fixedWidth;
        public float fixedHeight;
        public RectOffset padding = new RectOffset();
        public RectOffset border = new RectOffset();
    }

    public class RectOffset
    {
        public int bottom;
    }

    public enum ScaleMode { StretchToFill, ScaleToFit }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// The type argument is ignored in this stub, and any file found comes back as a Texture2D.
        /// Unity instead loads an asset of the requested type.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(file))
                return null;
            var png = File.ReadAllBytes(file);
            return new Texture2D(BigEndian(png, 16), BigEndian(png, 20)) { name = path };
        }

        static int BigEndian(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed and writable in this stub. In Unity, Screen.width and Screen.height are read-only
        /// and report the actual screen size.
        /// </summary>
        public static int width = 1280;
        public static int height = 800;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key); }
        public static bool anyKeyDown { get { return Host.keys.Count > 0 || Host.tapped; } }
        public static int touchCount { get { return Host.touches.Count; } }
        public static Touch GetTouch(int index) { return new Touch { position = Host.touches[index] }; }
    }

    public struct Touch
    {
        /// <summary>Pixels from the bottom-left of the screen.</summary>
        public Vector2 position;
    }

    public enum KeyCode { Escape = 27, Space = 32 }
}
