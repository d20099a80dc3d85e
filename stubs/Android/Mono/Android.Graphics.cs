// Stand-in of the Android host (Android.Graphics): colours, geometry and bitmaps as plain values; nothing is drawn.
using System;
using System.IO;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
	public struct Color
	{
		readonly int argb;
		public Color (int argb) { this.argb = argb; }
		public Color (int r, int g, int b) : this (255, r, g, b) { }
		public Color (int r, int g, int b, int a) { argb = (a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255); }
		Color (int a, int r, int g, int b, bool _) { argb = (a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255); }
		public byte A => (byte) (argb >> 24);
		public byte R => (byte) (argb >> 16);
		public byte G => (byte) (argb >> 8);
		public byte B => (byte) argb;
		public int ToArgb () => argb;
		public static implicit operator int (Color c) => c.argb;
		public static Color Argb (int alpha, int red, int green, int blue) => new Color (alpha, red, green, blue, true);
		public static Color Rgb (int red, int green, int blue) => new Color (255, red, green, blue, true);
		public static Color ParseColor (string colorString)
		{
			var s = colorString.TrimStart ('#');
			// Only hex digits are read, with the leading # optional; Android's parseColor also
			// accepts names such as "red" and requires the #, while a name here makes Convert
			// throw FormatException.
			uint v = Convert.ToUInt32 (s, 16);
			if (s.Length == 6) v |= 0xff000000;
			return new Color ((int) v);
		}
		public static Color Transparent => new Color (0);
		public static Color Black => new Color (unchecked ((int) 0xff000000));
		public static Color White => new Color (unchecked ((int) 0xffffffff));
		public static Color Gray => new Color (unchecked ((int) 0xff888888));
		public static Color LightGray => new Color (unchecked ((int) 0xffcccccc));
		public static Color Red => new Color (unchecked ((int) 0xffff0000));
		public static Color Green => new Color (unchecked ((int) 0xff00ff00));
		public static Color Blue => new Color (unchecked ((int) 0xff0000ff));
		public override string ToString () => "#" + ((uint) argb).ToString ("X8");
	}

	public enum Format { Opaque = -1, Rgba8888 = 1, Rgbx8888 = 2, Rgb888 = 3, Rgb565 = 4, Transparent = -2, Translucent = -3, Unknown = 0 }

	public class Point : Java.Lang.Object
	{
		public Point () { }
		public Point (int x, int y) { X = x; Y = y; }
		public int X;
		public int Y;
		public void Set (int x, int y) { X = x; Y = y; }
	}

	public class PointF : Java.Lang.Object
	{
		public PointF () { }
		public PointF (float x, float y) { X = x; Y = y; }
		public float X;
		public float Y;
	}

	public sealed class Rect : Java.Lang.Object
	{
		public Rect () { }
		public Rect (int left, int top, int right, int bottom) { Set (left, top, right, bottom); }
		public Rect (Rect r) { Set (r.Left, r.Top, r.Right, r.Bottom); }
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
		public int Width () => Right - Left;
		public int Height () => Bottom - Top;
		public int CenterX () => (Left + Right) / 2;
		public int CenterY () => (Top + Bottom) / 2;
		public bool IsEmpty => Left >= Right || Top >= Bottom;
		public void Set (int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public bool Contains (int x, int y) => x >= Left && x < Right && y >= Top && y < Bottom;
		public void Offset (int dx, int dy) { Left += dx; Right += dx; Top += dy; Bottom += dy; }
	}

	public class RectF : Java.Lang.Object
	{
		public RectF () { }
		public RectF (float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public RectF (Rect r) : this (r.Left, r.Top, r.Right, r.Bottom) { }
		public float Left;
		public float Top;
		public float Right;
		public float Bottom;
		public float Width () => Right - Left;
		public float Height () => Bottom - Top;
		public float CenterX () => (Left + Right) / 2;
		public float CenterY () => (Top + Bottom) / 2;
		public void Set (float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
	}

	public sealed class Insets : Java.Lang.Object
	{
		public static readonly Insets None = new Insets ();
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
		public static Insets Of (int left, int top, int right, int bottom) => new Insets { Left = left, Top = top, Right = right, Bottom = bottom };
	}

	public class Matrix : Java.Lang.Object
	{
		public bool PostRotate (float degrees) => true;
		public bool PostRotate (float degrees, float px, float py) => true;
		public void Reset () { }
	}

	public class Path : Java.Lang.Object
	{
		public enum Direction { Ccw = 1, Cw = 0 }
		public void AddCircle (float x, float y, float radius, Direction dir) { }
		public void AddRect (float left, float top, float right, float bottom, Direction dir) { }
		public void AddRect (RectF rect, Direction dir) { }
		public void AddRoundRect (RectF rect, float rx, float ry, Direction dir) { }
		public void AddRoundRect (RectF rect, float [] radii, Direction dir) { }
		public void Close () { }
		public void Reset () { }
	}

	public class PorterDuff : Java.Lang.Object
	{
		public enum Mode { Add = 16, Clear = 0, Darken = 12, Dst = 2, DstAtop = 10, DstIn = 6, DstOut = 8, DstOver = 4, Lighten = 13, Multiply = 14, Overlay = 15, Screen = 15, Src = 1, SrcAtop = 9, SrcIn = 5, SrcOut = 7, SrcOver = 3, Xor = 11 }
	}

	public class Xfermode : Java.Lang.Object { }
	public class PorterDuffXfermode : Xfermode { public PorterDuffXfermode (PorterDuff.Mode mode) { Mode = mode; } public PorterDuff.Mode Mode { get; } }
	public class ColorFilter : Java.Lang.Object { }
	public class PorterDuffColorFilter : ColorFilter { public PorterDuffColorFilter (Color color, PorterDuff.Mode mode) { } }
	public class BlendModeColorFilter : ColorFilter { public BlendModeColorFilter (Color color, BlendMode mode) { } }
	public enum BlendMode { SrcIn = 5, SrcAtop = 9, Multiply = 24 }
	public class Shader : Java.Lang.Object { }

	public enum TypefaceStyle { Bold = 1, BoldItalic = 3, Italic = 2, Normal = 0 }

	public class Typeface : Java.Lang.Object
	{
		public static readonly Typeface Default = new Typeface (TypefaceStyle.Normal);
		Typeface (TypefaceStyle style) { Style = style; }
		public TypefaceStyle Style { get; }
		public static Typeface Create (Typeface family, TypefaceStyle style) => new Typeface (style);
		public static Typeface Create (string familyName, TypefaceStyle style) => new Typeface (style);
		public static Typeface CreateFromAsset (AssetManager mgr, string path) => new Typeface (TypefaceStyle.Normal);
	}

	public class Paint : Java.Lang.Object
	{
		public Paint () { }
		public Paint (PaintFlags flags) { AntiAlias = (flags & PaintFlags.AntiAlias) != 0; }
		/// <summary>
		/// No attributes are copied, unlike Android, where the new paint takes the colour, text
		/// size, flags and other settings of the given one.
		/// </summary>
		public Paint (Paint paint) { }
		public bool AntiAlias { get; set; }
		public bool Dither { get; set; }
		public bool FilterBitmap { get; set; }
		public bool FakeBoldText { get; set; }
		public Color Color { get; set; }
		/// <summary>
		/// This is kept apart from Color here, whereas on Android the alpha is the colour's alpha
		/// byte, so setting one changes the other.
		/// </summary>
		public int Alpha { get; set; } = 255;
		public float StrokeWidth { get; set; }
		public float TextSize { get; set; } = 12;
		public float TextSkewX { get; set; }
		public Typeface Typeface { get; set; }
		public PaintFlags Flags { get; set; }
		Style style = Style.Fill;
		public void SetStyle (Style s) => style = s;
		public Typeface SetTypeface (Typeface typeface) { Typeface = typeface; return typeface; }
		public ColorFilter SetColorFilter (ColorFilter filter) => filter;
		public Xfermode SetXfermode (Xfermode xfermode) => xfermode;
		/// <summary>
		/// The width is half the text size per character rather than real glyph widths as on
		/// Android: "abc" at TextSize 12 gives 3 × 12 × 0.5 = 18.
		/// </summary>
		public float MeasureText (string text) => (text?.Length ?? 0) * TextSize * 0.5f;
		public float MeasureText (string text, int start, int end) => (end - start) * TextSize * 0.5f;
		public float MeasureText (char [] text, int index, int count) => count * TextSize * 0.5f;
		public sealed class Style : Java.Lang.Object
		{
			public static readonly Style Fill = new Style (), Stroke = new Style (), FillAndStroke = new Style ();
		}
	}

	[Flags]
	public enum PaintFlags { AntiAlias = 1, FilterBitmap = 2, Dither = 4, UnderlineText = 8, StrikeThruText = 16, FakeBoldText = 32 }

	public sealed class Bitmap : Java.Lang.Object, Android.OS.IParcelable
	{
		Bitmap (int width, int height, Config config) { Width = width; Height = height; this.config = config; }
		readonly Config config;
		public int Width { get; }
		public int Height { get; }
		/// <summary>
		/// Always four bytes per pixel whatever the config, whereas on Android an Rgb565 bitmap
		/// counts two.
		/// </summary>
		public int ByteCount => Width * Height * 4;
		public bool IsRecycled { get; private set; }
		public Config GetConfig () => config;
		public void Recycle () => IsRecycled = true;
		public void EraseColor (int c) { }
		/// <summary>
		/// Nothing is written to the stream and false comes back, where Android encodes the pixels
		/// and returns true on success.
		/// </summary>
		public bool Compress (CompressFormat format, int quality, Stream stream) => false;
		public Bitmap Copy (Config config, bool isMutable) => new Bitmap (Width, Height, config);
		public static Bitmap CreateBitmap (int width, int height, Config config) => new Bitmap (width, height, config);
		public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height) => new Bitmap (width, height, source?.config);
		public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height, Matrix m, bool filter) => new Bitmap (width, height, source?.config);
		public static Bitmap CreateScaledBitmap (Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap (dstWidth, dstHeight, src?.config);
		public sealed class Config : Java.Lang.Object
		{
			public static readonly Config Argb8888 = new Config (), Rgb565 = new Config (), Alpha8 = new Config (), Argb4444 = new Config ();
		}
		public sealed class CompressFormat : Java.Lang.Object
		{
			public static readonly CompressFormat Jpeg = new CompressFormat (), Png = new CompressFormat (), Webp = new CompressFormat ();
		}
		internal static Bitmap Empty (int w, int h) => new Bitmap (w, h, Config.Argb8888);
	}

	/// <summary>Reads the size of PNG/JPEG/GIF files; pixels are not decoded.</summary>
	public static class BitmapFactory
	{
		public class Options : Java.Lang.Object
		{
			public bool InJustDecodeBounds;
			public int InSampleSize;
			public bool InPurgeable;
			public int OutWidth;
			public int OutHeight;
		}
		public static Bitmap DecodeFile (string pathName) => DecodeFile (pathName, null);
		public static Bitmap DecodeFile (string pathName, Options opts) { try { using var s = File.OpenRead (pathName); return DecodeStream (s, null, opts); } catch (IOException) { return null; } }
		public static Bitmap DecodeByteArray (byte [] data, int offset, int length) => DecodeByteArray (data, offset, length, null);
		public static Bitmap DecodeByteArray (byte [] data, int offset, int length, Options opts) => data == null ? null : DecodeStream (new MemoryStream (data, offset, length), null, opts);
		public static Bitmap DecodeStream (Stream stream) => DecodeStream (stream, null, null);
		public static Bitmap DecodeStream (Stream stream, Rect outPadding, Options opts)
		{
			if (stream == null) return null;
			var head = new byte [64 * 1024];
			int n = 0, r;
			while (n < head.Length && (r = stream.Read (head, n, head.Length - n)) > 0) n += r;
			// Only PNG, GIF and JPEG headers within the first 64 KiB are understood; other formats
			// that Android decodes, such as WebP or BMP, give null here.
			if (!TrySize (head, n, out int w, out int h)) return null;
			// Any sample size divides the dimensions here, and OutWidth/OutHeight are divided even
			// with InJustDecodeBounds, whereas Android rounds the sample down to a power of two
			// and reports the unscaled size for bounds-only decoding; 100×60 with InSampleSize 3
			// gives 33×20 here but a 50×30 bitmap from Android.
			int sample = Math.Max (1, opts?.InSampleSize ?? 1);
			if (opts != null) { opts.OutWidth = w / sample; opts.OutHeight = h / sample; }
			return opts != null && opts.InJustDecodeBounds ? null : Bitmap.Empty (w / sample, h / sample);
		}
		/// <summary>
		/// The resource id is ignored and a 1×1 bitmap comes back, whereas Android decodes the
		/// image the id names.
		/// </summary>
		public static Bitmap DecodeResource (Resources res, int id) => Bitmap.Empty (1, 1);
		public static Bitmap DecodeResource (Resources res, int id, Options opts) => Bitmap.Empty (1, 1);

		static bool TrySize (byte [] b, int n, out int w, out int h)
		{
			w = h = 0;
			if (n > 24 && b [0] == 0x89 && b [1] == (byte) 'P') { w = b [16] << 24 | b [17] << 16 | b [18] << 8 | b [19]; h = b [20] << 24 | b [21] << 16 | b [22] << 8 | b [23]; return true; }
			if (n > 10 && b [0] == (byte) 'G' && b [1] == (byte) 'I') { w = b [6] | b [7] << 8; h = b [8] | b [9] << 8; return true; }
			if (n > 4 && b [0] == 0xFF && b [1] == 0xD8) {
				int i = 2;
				while (i + 9 < n) {
					if (b [i] != 0xFF) { i++; continue; }
					int marker = b [i + 1], len = b [i + 2] << 8 | b [i + 3];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC) { h = b [i + 5] << 8 | b [i + 6]; w = b [i + 7] << 8 | b [i + 8]; return true; }
					i += 2 + len;
				}
			}
			return false;
		}
	}

	public class Canvas : Java.Lang.Object
	{
		public Canvas () { }
		public Canvas (Bitmap bitmap) { Width = bitmap?.Width ?? 0; Height = bitmap?.Height ?? 0; }
		public int Width { get; }
		public int Height { get; }
		public Matrix Matrix { get; set; } = new Matrix ();
		/// <summary>
		/// This always returns 1 and keeps no state; Android returns the save count before the
		/// call, which grows with each Save until Restore.
		/// </summary>
		public int Save () => 1;
		public void Restore () { }
		public bool ClipPath (Path path) => true;
		public bool ClipRect (Rect rect) => true;
		public bool ClipRect (RectF rect) => true;
		public bool ClipRect (float left, float top, float right, float bottom) => true;
		public void Translate (float dx, float dy) { }
		public void Scale (float sx, float sy) { }
		public void Rotate (float degrees) { }
		public void Rotate (float degrees, float px, float py) { }
		public void DrawARGB (int a, int r, int g, int b) { }
		public void DrawColor (Color color) { }
		public void DrawColor (Color color, PorterDuff.Mode mode) { }
		public void DrawBitmap (Bitmap bitmap, float left, float top, Paint paint) { }
		public void DrawBitmap (Bitmap bitmap, Rect src, Rect dst, Paint paint) { }
		public void DrawBitmap (Bitmap bitmap, Rect src, RectF dst, Paint paint) { }
		public void DrawBitmap (Bitmap bitmap, Matrix matrix, Paint paint) { }
		public void DrawCircle (float cx, float cy, float radius, Paint paint) { }
		public void DrawLine (float startX, float startY, float stopX, float stopY, Paint paint) { }
		public void DrawPath (Path path, Paint paint) { }
		public void DrawRect (float left, float top, float right, float bottom, Paint paint) { }
		public void DrawRect (Rect r, Paint paint) { }
		public void DrawRect (RectF r, Paint paint) { }
	}
}

namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object
	{
		public Drawable () { }
		protected Drawable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual int IntrinsicWidth => -1;
		public virtual int IntrinsicHeight => -1;
		public Rect Bounds { get; set; } = new Rect ();
		public virtual int Alpha { get; set; } = 255;
		public ColorFilter ColorFilter { get; private set; }
		public virtual void SetBounds (int left, int top, int right, int bottom) => Bounds = new Rect (left, top, right, bottom);
		public virtual void SetColorFilter (ColorFilter colorFilter) => ColorFilter = colorFilter;
		public void SetColorFilter (Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter (color, mode);
		public virtual void Draw (Canvas canvas) { }
		public class ConstantState : Java.Lang.Object
		{
			readonly Drawable d;
			internal ConstantState (Drawable d) { this.d = d; }
		}
	}

	public class ColorDrawable : Drawable
	{
		public ColorDrawable () { }
		public ColorDrawable (Color color) { Color = color; }
		public Color Color { get; set; }
	}

	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable (Bitmap bitmap) { Bitmap = bitmap; }
		public BitmapDrawable (Resources res, Bitmap bitmap) { Bitmap = bitmap; }
		public Bitmap Bitmap { get; }
		public override int IntrinsicWidth => Bitmap?.Width ?? -1;
		public override int IntrinsicHeight => Bitmap?.Height ?? -1;
	}

	public enum ShapeType { Line = 2, Oval = 1, Rectangle = 0, Ring = 3 }

	public class GradientDrawable : Drawable
	{
		public GradientDrawable () { }
		public GradientDrawable (Orientation orientation, int [] colors) { }
		public void SetColor (int argb) { }
		public void SetColor (ColorStateList colorStateList) { }
		public void SetShape (ShapeType shape) { }
		public void SetStroke (int width, Color color) { }
		public void SetStroke (int width, ColorStateList colorStateList) { }
		public enum Orientation { TopBottom, TrBl, RightLeft, BrTl, BottomTop, BlTr, LeftRight, TlBr }
	}

	public class LayerDrawable : Drawable
	{
		public LayerDrawable (Drawable [] layers) { }
	}

	public class StateListDrawable : Drawable
	{
	}

	public class RippleDrawable : LayerDrawable
	{
		public RippleDrawable (ColorStateList color, Drawable content, Drawable mask) : base (new [] { content }) { }
	}

	public class InsetDrawable : Drawable
	{
		public InsetDrawable (Drawable drawable, int inset) { }
		public InsetDrawable (Drawable drawable, int insetLeft, int insetTop, int insetRight, int insetBottom) { }
	}
}
