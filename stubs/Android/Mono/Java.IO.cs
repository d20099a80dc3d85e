// Stand-in of the Android host (Java.IO, Java.Nio, Java.Util, Javax.Xml): files map onto System.IO; the rest are
// the plain values the app asks for.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Runtime;
using Java.Interop;

namespace Java.IO
{
	public interface ICloseable : IJavaObject { void Close (); }
	public interface IFlushable : IJavaObject { void Flush (); }
	public interface ISerializable : IJavaObject { }

	public class File : Java.Lang.Object, ISerializable
	{
		public static readonly string Separator = System.IO.Path.DirectorySeparatorChar.ToString ();
		readonly string path;
		public File (string pathname) { path = pathname; }
		public File (string parent, string child) { path = System.IO.Path.Combine (parent ?? "", child); }
		public File (File parent, string child) : this (parent?.path, child) { }
		public string Path => path;
		public string AbsolutePath => System.IO.Path.GetFullPath (path);
		public string Name => System.IO.Path.GetFileName (path);
		public string Parent => System.IO.Path.GetDirectoryName (AbsolutePath);
		public bool Exists () => System.IO.File.Exists (path) || Directory.Exists (path);
		public bool IsFile => System.IO.File.Exists (path);
		/// <summary>
		/// Any existing path counts as readable and writable, read-only files included; Java's
		/// canRead and canWrite check access rights.
		/// </summary>
		public bool CanRead () => Exists ();
		public bool CanWrite () => Exists ();
		public long Length () => System.IO.File.Exists (path) ? new FileInfo (path).Length : 0;
		public bool Delete ()
		{
			if (System.IO.File.Exists (path)) { System.IO.File.Delete (path); return true; }
			// Directory.Delete throws IOException on a non-empty directory, where Java's delete
			// returns false.
			if (Directory.Exists (path)) { Directory.Delete (path); return true; }
			return false;
		}
		public string [] List () => Directory.Exists (path) ? Array.ConvertAll (Directory.GetFileSystemEntries (path), System.IO.Path.GetFileName) : null;
		public static File CreateTempFile (string prefix, string suffix) => CreateTempFile (prefix, suffix, null);
		/// <summary>
		/// Java rejects a prefix under three characters and fails on a missing directory; here
		/// neither check is made and the directory is created.
		/// </summary>
		public static File CreateTempFile (string prefix, string suffix, File directory)
		{
			var dir = directory?.path ?? System.IO.Path.GetTempPath ();
			Directory.CreateDirectory (dir);
			string p;
			do p = System.IO.Path.Combine (dir, prefix + Guid.NewGuid ().ToString ("N").Substring (0, 12) + (suffix ?? ".tmp"));
			while (System.IO.File.Exists (p));
			System.IO.File.Create (p).Dispose ();
			return new File (p);
		}
		public override string ToString () => path;
	}

	public class IOException : Java.Lang.Exception
	{
		public IOException () { }
		public IOException (string message) : base (message) { }
		public IOException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class FileNotFoundException : IOException
	{
		public FileNotFoundException () { }
		public FileNotFoundException (string message) : base (message) { }
	}

	[Register ("java/io/InputStream", DoNotGenerateAcw = true)]
	public abstract class InputStream : Java.Lang.Object, ICloseable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/io/InputStream", typeof (InputStream));
		public InputStream () { }
		protected InputStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public override JniPeerMembers JniPeerMembers => _members;
		protected override IntPtr ThresholdClass => IntPtr.Zero;
		protected override Type ThresholdType => typeof (InputStream);
		public abstract int Read ();
		public virtual int Read (byte [] b) => Read (b, 0, b.Length);
		public virtual int Read (byte [] b, int off, int len)
		{
			int i = 0;
			for (; i < len; i++) { int c = Read (); if (c < 0) break; b [off + i] = (byte) c; }
			return i == 0 && len > 0 ? -1 : i;
		}
		public virtual int Available () => 0;
		public virtual void Close () { }
		public virtual long Skip (long n) { long i = 0; while (i < n && Read () >= 0) i++; return i; }
	}

	[Register ("java/io/FilterInputStream", DoNotGenerateAcw = true)]
	public class FilterInputStream : InputStream
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/io/FilterInputStream", typeof (FilterInputStream));
		protected InputStream @in;
		protected FilterInputStream (InputStream @in) { this.@in = @in; }
		protected FilterInputStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public override JniPeerMembers JniPeerMembers => _members;
		protected override IntPtr ThresholdClass => IntPtr.Zero;
		protected override Type ThresholdType => typeof (FilterInputStream);
		/// <summary>
		/// With a null wrapped stream Java throws NullPointerException; here Read gives -1 and
		/// Close does nothing. Available, Skip and the array reads are not forwarded to the wrapped
		/// stream as in Java.
		/// </summary>
		public override int Read () => @in?.Read () ?? -1;
		public override void Close () => @in?.Close ();
	}

	public abstract class OutputStream : Java.Lang.Object, ICloseable, IFlushable
	{
		protected OutputStream () { }
		protected OutputStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public abstract void Write (int b);
		public virtual void Write (byte [] b) => Write (b, 0, b.Length);
		public virtual void Write (byte [] b, int off, int len) { for (int i = 0; i < len; i++) Write (b [off + i]); }
		public virtual void Flush () { }
		public virtual void Close () { }
	}

	public class RandomAccessFile : Java.Lang.Object, ICloseable
	{
		readonly FileStream stream;
		public RandomAccessFile (File file, string mode) : this (file.Path, mode) { }
		public RandomAccessFile (string name, string mode)
		{
			// Java allows only "r", "rw", "rws" or "rwd" and throws otherwise; here any mode
			// containing "w" opens read-write.
			stream = mode.Contains ("w") ? new FileStream (name, FileMode.OpenOrCreate, FileAccess.ReadWrite) : new FileStream (name, FileMode.Open, FileAccess.Read);
			Channel = new Java.Nio.Channels.FileChannel (stream);
		}
		public Java.Nio.Channels.FileChannel Channel { get; }
		public long Length () => stream.Length;
		public void Seek (long pos) => stream.Position = pos;
		/// <summary>
		/// At end of file this gives 0, not Java's -1.
		/// </summary>
		public int Read (byte [] b) => stream.Read (b, 0, b.Length);
		public void Write (byte [] b) => stream.Write (b, 0, b.Length);
		public void Close () => stream.Dispose ();
	}
}

namespace Java.Nio
{
	[Register ("java/nio/ByteBuffer", DoNotGenerateAcw = true)]
	public abstract class ByteBuffer : Java.Lang.Object
	{
		protected ByteBuffer () { }
		protected ByteBuffer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public static ByteBuffer Wrap (byte [] array) => new HeapByteBuffer (array);
		public abstract byte [] ToByteArray ();
		public int Position { get; set; }
		public int Limit () => ToByteArray ().Length;
		sealed class HeapByteBuffer : ByteBuffer
		{
			readonly byte [] data;
			public HeapByteBuffer (byte [] data) { this.data = data; }
			public override byte [] ToByteArray () => data;
		}
	}
}

namespace Java.Nio.Channels
{
	public interface IChannel : Java.IO.ICloseable { bool IsOpen { get; } }
	public interface IWritableByteChannel : IChannel { int Write (Java.Nio.ByteBuffer src); }
	public interface IReadableByteChannel : IChannel { int Read (Java.Nio.ByteBuffer dst); }

	public class FileChannel : Java.Lang.Object, IWritableByteChannel, IReadableByteChannel
	{
		readonly Stream stream;
		internal FileChannel (Stream stream) { this.stream = stream; }
		public bool IsOpen => stream.CanRead || stream.CanWrite;
		public long Size () => stream.Length;
		public long Position () => stream.Position;
		public int Write (Java.Nio.ByteBuffer src)
		{
			var b = src.ToByteArray ();
			int n = b.Length - src.Position;
			stream.Write (b, src.Position, n);
			src.Position += n;
			return n;
		}
		public int Read (Java.Nio.ByteBuffer dst)
		{
			var b = dst.ToByteArray ();
			int n = stream.Read (b, dst.Position, b.Length - dst.Position);
			if (n > 0) dst.Position += n;
			// A buffer with no room left also gives -1 here; Java's FileChannel returns 0 then.
			return n == 0 ? -1 : n;
		}
		public void Close () => stream.Dispose ();
	}
}

namespace Java.Util
{
	public interface IList : IJavaObject { }
	public interface IMap : IJavaObject { }
	public interface IIterator : IJavaObject { bool HasNext { get; } Java.Lang.Object Next (); }

	public class Date : Java.Lang.Object
	{
		public Date () : this (DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ()) { }
		public Date (long date) { Time = date; }
		public long Time { get; set; }
	}

	public sealed class UUID : Java.Lang.Object
	{
		readonly Guid value;
		UUID (Guid value) { this.value = value; }
		public static UUID RandomUUID () => new UUID (Guid.NewGuid ());
		public override string ToString () => value.ToString ();
	}

	public sealed class Locale : Java.Lang.Object
	{
		readonly System.Globalization.CultureInfo culture;
		public Locale (string language) : this (language, "") { }
		/// <summary>
		/// Java lowercases the language and uppercases the country; here both keep the case given.
		/// </summary>
		public Locale (string language, string country) { culture = TryCulture (string.IsNullOrEmpty (country) ? language : language + "-" + country); Language = language; Country = country ?? ""; }
		Locale (System.Globalization.CultureInfo c) { culture = c; Language = c.TwoLetterISOLanguageName; Country = c.Name.Contains ("-") ? c.Name.Substring (c.Name.IndexOf ('-') + 1) : ""; }
		static System.Globalization.CultureInfo TryCulture (string name) { try { return System.Globalization.CultureInfo.GetCultureInfo (name); } catch (System.Globalization.CultureNotFoundException) { return System.Globalization.CultureInfo.InvariantCulture; } }
		public static Locale Default { get => new Locale (System.Globalization.CultureInfo.CurrentCulture); set => System.Globalization.CultureInfo.CurrentCulture = value.culture; }
		public static readonly Locale English = new Locale ("en"), Us = new Locale ("en", "US"), Uk = new Locale ("en", "GB"), German = new Locale ("de");
		public string Language { get; }
		public string Country { get; }
		public string ISO3Language => culture.ThreeLetterISOLanguageName;
		public string DisplayName => culture.DisplayName;
		public override string ToString () => string.IsNullOrEmpty (Country) ? Language : Language + "_" + Country;
	}

	public enum TimeZoneStyle { Long = 1, Short = 0 }

	public class TimeZone : Java.Lang.Object
	{
		readonly TimeZoneInfo tz;
		TimeZone (TimeZoneInfo tz) { this.tz = tz; }
		public static TimeZone Default => new TimeZone (TimeZoneInfo.Local);
		public string ID => tz.Id;
		public string DisplayName => tz.DisplayName;
		/// <summary>
		/// Style and locale are ignored, unlike Java, which gives short names for Short and names
		/// in the given locale.
		/// </summary>
		public string GetDisplayName (bool daylight, TimeZoneStyle style) => daylight ? tz.DaylightName : tz.StandardName;
		public string GetDisplayName (bool daylight, TimeZoneStyle style, Locale locale) => GetDisplayName (daylight, style);
		public bool UseDaylightTime () => tz.SupportsDaylightSavingTime;
	}
}

namespace Javax.Xml.Namespace
{
	public interface INamespaceContext : IJavaObject
	{
		string GetNamespaceURI (string prefix);
		string GetPrefix (string namespaceURI);
		Java.Util.IIterator GetPrefixes (string namespaceURI);
	}
}
