// Stand-in for Mono.Android's Android.Graphics and Android.Graphics.Drawables: colours are values, the drawing
// types draw nothing, for there is no screen.
using System;
using System.Globalization;

namespace Android.Graphics
{
    /// <summary>An ARGB colour.</summary>
    public struct Color
    {
        readonly int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public static Color Transparent
        {
            get { return new Color(0); }
        }

        /// <summary>Parses #RRGGBB or #AARRGGBB.</summary>
        public static Color ParseColor(string colorString)
        {
            int argb = int.Parse(colorString.Substring(1), NumberStyles.HexNumber);
            return new Color(colorString.Length == 7 ? unchecked((int)0xFF000000) | argb : argb);
        }

        public int ToArgb()
        {
            return _argb;
        }
    }

    /// <summary>An integer rectangle.</summary>
    public class Rect : Java.Lang.Object
    {
        public int Width()
        {
            return 0;
        }
    }

    /// <summary>A float rectangle.</summary>
    public class RectF : Java.Lang.Object
    {
        public RectF(float left, float top, float right, float bottom)
        {
        }

        public RectF(Rect r)
        {
        }
    }

    /// <summary>A drawing surface; draws nothing.</summary>
    public class Canvas : Java.Lang.Object
    {
        public void DrawPaint(Paint paint)
        {
        }

        public void DrawPath(Path path, Paint paint)
        {
        }

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint)
        {
        }
    }

    /// <summary>How to draw.</summary>
    public class Paint : Java.Lang.Object
    {
        public Color Color { get; set; }

        public bool AntiAlias { get; set; }

        public bool Dither { get; set; }

        public void SetShader(Shader shader)
        {
        }

        public void SetStyle(Style style)
        {
        }

        /// <summary>Fill or stroke.</summary>
        public sealed class Style : Java.Lang.Object
        {
            public static Style Stroke { get; } = new Style();
        }
    }

    /// <summary>A geometric path.</summary>
    public class Path : Java.Lang.Object
    {
        public void AddRoundRect(RectF rect, float rx, float ry, Direction dir)
        {
        }

        /// <summary>Winding direction.</summary>
        public sealed class Direction : Java.Lang.Object
        {
            public static Direction Cw { get; } = new Direction();
        }
    }

    /// <summary>A paint source.</summary>
    public class Shader : Java.Lang.Object
    {
        /// <summary>How a shader repeats.</summary>
        public sealed class TileMode : Java.Lang.Object
        {
            public static TileMode Mirror { get; } = new TileMode();
        }
    }

    /// <summary>A linear gradient.</summary>
    public class LinearGradient : Shader
    {
        public LinearGradient(float x0, float y0, float x1, float y1, Color color0, Color color1, Shader.TileMode tile)
        {
        }
    }

    /// <summary>An image in memory.</summary>
    public class Bitmap : Java.Lang.Object
    {
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            return new Bitmap();
        }
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>Something that can be drawn.</summary>
    public class Drawable : Java.Lang.Object
    {
        public Rect Bounds { get; } = new Rect();
    }

    /// <summary>A shape with a fill and a stroke.</summary>
    public class GradientDrawable : Drawable
    {
        public void SetCornerRadius(float radius)
        {
        }

        public void SetStroke(int width, Color color)
        {
        }
    }

    /// <summary>A drawable bitmap.</summary>
    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }
    }
}
