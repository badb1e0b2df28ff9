// Stand-in for the Android platform: Android.Graphics (a Canvas that records the text drawn on it) and Android.Graphics.Drawables.
using System.Collections.Generic;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;
        public Color(int argb) { this.argb = argb; }
        public static Color Argb(int alpha, int red, int green, int blue) => new Color(alpha << 24 | red << 16 | green << 8 | blue);
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color Blue => new Color(unchecked((int)0xFF0000FF));
        public static Color DarkGreen => new Color(unchecked((int)0xFF006400));
        public static Color Gray => new Color(unchecked((int)0xFF808080));
        public static Color LightGray => new Color(unchecked((int)0xFFD3D3D3));
        public static Color Purple => new Color(unchecked((int)0xFF800080));
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
    }

    public class Canvas : Java.Lang.Object
    {
        internal readonly List<string> Texts = new();
        public Canvas() { }
        public virtual void DrawCircle(float cx, float cy, float radius, Paint paint) { }
        public virtual void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint) { }
        public virtual void DrawPath(Path path, Paint paint) { }
        public virtual void DrawRect(float left, float top, float right, float bottom, Paint paint) { }
        /// <summary>
        /// Only DrawText does anything here: it records the text in Texts and draws nothing, and
        /// the other draw calls are empty.
        /// </summary>
        public virtual void DrawText(string text, float x, float y, Paint paint) => Texts.Add(text);
    }

    public class Paint : Java.Lang.Object
    {
        public Paint() { }
        public sealed class Align : Java.Lang.Object
        {
            public static Align Center { get; } = new(); public static Align Left { get; } = new(); public static Align Right { get; } = new();
        }
        public sealed class Style : Java.Lang.Object
        {
            public static Style Fill { get; } = new(); public static Style Stroke { get; } = new();
        }
        public bool AntiAlias { get; set; }
        public Color Color { get; set; } = Color.Black;
        public float StrokeWidth { get; set; }
        public Align TextAlign { get; set; } = Align.Left;
        public float TextSize { get; set; } = 12;
        /// <summary>
        /// Width is estimated as text length times TextSize times 0.55 rather than measured from
        /// the font's glyphs as on Android; for example, five characters at size 12 give 33.
        /// </summary>
        public float MeasureText(string text) => text.Length * TextSize * 0.55f;
        public PathEffect SetPathEffect(PathEffect effect) => effect;
        public void SetStyle(Style style) { }
    }

    public class PathEffect : Java.Lang.Object { }
    public class DashPathEffect : PathEffect { public DashPathEffect(float[] intervals, float phase) { } }
    public class Path : Java.Lang.Object
    {
        public Path() { }
        public virtual void LineTo(float x, float y) { }
        public virtual void MoveTo(float x, float y) { }
    }
    public class PointF : Java.Lang.Object
    {
        public PointF() { }
        public PointF(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object { public virtual int Alpha { get; set; } = 255; }
    public class ColorDrawable : Drawable { public ColorDrawable(Color color) { } }
}
