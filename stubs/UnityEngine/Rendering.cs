// Stand-in for UnityEngine's rendering and immediate-mode GUI (Texture, Material, Font, Sprite, Renderer, GUITexture, GUI, GUIStyle, Graphics): plain, draws nothing.
using System;

namespace UnityEngine
{
    /// <summary>An image asset. A blank placeholder is 8x8 unless its size is set.</summary>
    public class Texture : Object
    {
        int _width = 8, _height = 8;
        public virtual int width { get { return _width; } set { _width = value; } }
        public virtual int height { get { return _height; } set { _height = value; } }
        public Texture() { }
    }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        public Material() { }
    }

    public class Font : Object
    {
        public Font(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite() { }
    }

    /// <summary>A renderer: holds whether it is enabled; draws nothing.</summary>
    public class Renderer : Component
    {
        bool _enabled = true;
        public bool enabled { get { return _enabled; } set { _enabled = value; } }
    }
    public class MeshRenderer : Renderer { }

    /// <summary>The old GUITexture: holds a texture; draws nothing.</summary>
    public class GUITexture : Behaviour
    {
        public Texture texture;
    }

    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, MiddleCenter = 4 }
    public enum ScaleMode { StretchToFill }

    [Serializable]
    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    [Serializable]
    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
        public Font font;
        public TextAnchor alignment;
        public GUIStyle() { }
    }

    /// <summary>Immediate-mode GUI: holds its state (depth, color, matrix); Label and DrawTexture draw nothing.</summary>
    public static class GUI
    {
        public static int depth;
        public static Color color = Color.white;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void DrawTexture(Rect position, Texture image) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { }
    }

    /// <summary>Graphics.DrawTexture with Unity's overloads; draws nothing.</summary>
    public static class Graphics
    {
        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder, Material mat = null, int pass = -1) { }
        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder, Color color, Material mat = null, int pass = -1) { }
    }
}
