// Stand-in of the Android host (Android.Content.Res, Android.Content.PM): resources are read from the app's own
// Resources/values/*.xml (folder in Resources.ResourcesDirectory, which the launcher sets); ids are those of the
// loaded Resource designer classes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		internal static readonly Resources Shared = new Resources ();
		static readonly object gate = new object ();
		static Dictionary<int, List<(string type, string name)>> byId;
		static Dictionary<(string, string), int> byName;
		static Dictionary<(string, string), string> values;
		static Dictionary<int, Type> layoutOwners;
		static int scannedAssemblies = -1;
		static int nextId = 0x7f990000;

		/// <summary>The app's Resources folder(s) holding values/*.xml, separated by the path separator; the launcher sets
		/// it (else the environment variable NORVONO_RESOURCES is read).</summary>
		public static string ResourcesDirectory { get; set; }

		public static Resources System => Shared;
		public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics ();
		public Configuration Configuration { get; } = new Configuration ();

		/// <summary>Reads the values once and maps the ids of every loaded Resource designer class (again when more
		/// assemblies have been loaded since).</summary>
		static void Load ()
		{
			lock (gate) {
				var assemblies = AppDomain.CurrentDomain.GetAssemblies ();
				if (values != null && assemblies.Length == scannedAssemblies) return;
				var ids = new Dictionary<int, List<(string, string)>> ();
				var names = new Dictionary<(string, string), int> ();
				var owners = new Dictionary<int, Type> ();
				foreach (var asm in assemblies) {
					Type [] types;
					try { types = asm.GetTypes (); } catch (ReflectionTypeLoadException e) { types = e.Types.Where (t => t != null).ToArray (); }
					foreach (var t in types) {
						if (t.Name != "Resource" || t.DeclaringType != null) continue;
						foreach (var nested in t.GetNestedTypes ()) {
							var kind = KindOf (nested.Name);
							foreach (var f in nested.GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => f.FieldType == typeof (int))) {
								int id = (int) f.GetValue (null);
								names.TryAdd ((kind, f.Name), id);
								if (kind == "layout") owners.TryAdd (id, t);
								if (!ids.TryGetValue (id, out var list)) ids [id] = list = new List<(string, string)> ();
								list.Add ((kind, f.Name));
							}
						}
					}
				}
				if (byName != null)
					foreach (var kv in byName.Where (kv => kv.Value >= 0x7f990000)) { names.TryAdd (kv.Key, kv.Value); ids [kv.Value] = new List<(string, string)> { kv.Key }; }
				if (values == null) {
					var vals = new Dictionary<(string, string), string> ();
					foreach (var dir in Folders ()) {
						var folder = global::System.IO.Path.Combine (dir, "values");
						if (!Directory.Exists (folder)) continue;
						foreach (var file in Directory.GetFiles (folder, "*.xml").OrderBy (f => f, StringComparer.Ordinal)) {
							foreach (var e in XDocument.Load (file).Root.Elements ()) {
								var name = (string) e.Attribute ("name");
								if (name == null) continue;
								var kind = e.Name.LocalName == "item" ? (string) e.Attribute ("type") ?? "item" : e.Name.LocalName;
								vals [(kind, name)] = kind == "string" ? Unescape (string.Concat (e.Nodes ())) : e.Value.Trim ();
							}
						}
					}
					values = vals;
				}
				byId = ids;
				byName = names;
				layoutOwners = owners;
				scannedAssemblies = assemblies.Length;
			}
		}

		static string [] Folders () => (ResourcesDirectory ?? global::System.Environment.GetEnvironmentVariable ("NORVONO_RESOURCES") ?? "")
			.Split (global::System.IO.Path.PathSeparator, StringSplitOptions.RemoveEmptyEntries);

		/// <summary>The root element of layout/&lt;name&gt;.xml in the resource folders, and the ids it names: those of the
		/// designer class that declares the layout first, then any other; an id no designer has gets a new number.</summary>
		internal XElement Layout (int id, out Func<string, int> idOf)
		{
			Load ();
			string name;
			Type owner;
			lock (gate) {
				name = byId.TryGetValue (id, out var keys) ? keys.FirstOrDefault (k => k.type == "layout").name : null;
				layoutOwners.TryGetValue (id, out owner);
			}
			var file = name == null ? null : Folders ().Select (d => global::System.IO.Path.Combine (d, "layout", name + ".xml")).FirstOrDefault (File.Exists);
			if (file == null)
				throw new NotFoundException ("Resource ID #0x" + id.ToString ("x"));
			var ids = owner?.GetNestedType ("Id");
			idOf = n => {
				if (ids?.GetField (n)?.GetValue (null) is int own) return own;
				lock (gate) {
					if (!byName.TryGetValue (("id", n), out var other))
						byId [byName [("id", n)] = other = nextId++] = new List<(string, string)> { ("id", n) };
					return other;
				}
			};
			return XDocument.Load (file).Root;
		}

		/// <summary>The items of menu/&lt;name&gt;.xml in the resource folders, each with the id the app's designer gives it
		/// and its title; none when the file is not there.</summary>
		internal List<(int id, string title)> MenuItems (int id)
		{
			Load ();
			string name;
			lock (gate) name = byId.TryGetValue (id, out var keys) ? keys.FirstOrDefault (k => k.type == "menu").name : null;
			var file = name == null ? null : Folders ().Select (d => global::System.IO.Path.Combine (d, "menu", name + ".xml")).FirstOrDefault (File.Exists);
			if (file == null) return new List<(int, string)> ();
			const string android = "http://schemas.android.com/apk/res/android";
			return XDocument.Load (file).Root.Elements ().Where (e => e.Name.LocalName == "item").Select (e => {
				var item = (string) e.Attribute (XName.Get ("id", android));
				int itemId = 0;
				lock (gate) if (item != null) byName.TryGetValue (("id", item.Substring (item.IndexOf ('/') + 1)), out itemId);
				return (itemId, Plain ((string) e.Attribute (XName.Get ("title", android))));
			}).ToList ();
		}

		/// <summary>A value as written in a layout or attribute, with a reference to the app's values resolved.</summary>
		internal string Plain (string v) { Load (); return v != null && v.StartsWith ("@") && !v.StartsWith ("@android:") ? Resolve (v, null) : v; }
		internal float Dimension (string v) => ParseDimension (Plain (v));

		/// <summary>The values that the attribute set gives for the app's own attributes (app: namespace) in attrs.</summary>
		public TypedArray ObtainAttributes (IAttributeSet set, int [] attrs)
		{
			Load ();
			var v = new string [attrs?.Length ?? 0];
			// Only attributes in the app's own res-auto namespace are read, so android: attributes
			// always come back missing; Android's ObtainAttributes reads every requested
			// attribute.
			lock (gate)
				for (int i = 0; i < v.Length && set != null; i++)
					if (byId.TryGetValue (attrs [i], out var keys))
						v [i] = keys.Where (k => k.type == "attr").Select (k => set.GetAttributeValue ("http://schemas.android.com/apk/res-auto", k.name)).FirstOrDefault (x => x != null);
			return new TypedArray (this, v);
		}

		static string KindOf (string designerClass) => designerClass switch {
			"String" => "string", "Dimension" => "dimen", "Integer" => "integer", "Boolean" => "bool", "Color" => "color",
			"Drawable" => "drawable", "Layout" => "layout", "Id" => "id", "Style" => "style", "Attribute" => "attr",
			"Array" => "array", "Xml" => "xml", "Raw" => "raw", "Mipmap" => "mipmap", "Menu" => "menu", "Font" => "font",
			"Animation" => "anim", "Animator" => "animator", "Plurals" => "plurals", "Styleable" => "styleable",
			_ => designerClass.ToLowerInvariant (),
		};

		static string Unescape (string s)
		{
			s = s.Trim ();
			if (s.Length >= 2 && s [0] == '"' && s [s.Length - 1] == '"') s = s.Substring (1, s.Length - 2);
			return s.Replace ("\\n", "\n").Replace ("\\'", "'").Replace ("\\\"", "\"").Replace ("\\t", "\t").Replace ("&lt;", "<").Replace ("&gt;", ">").Replace ("&amp;", "&");
		}

		string Value (int id, string kind)
		{
			Load ();
			string v = null;
			lock (gate)
				if (!byId.TryGetValue (id, out var keys) || !keys.Any (k => values.TryGetValue (k, out v)))
					throw new NotFoundException ("Resource ID #0x" + id.ToString ("x"));
			return Resolve (v, kind);
		}

		string Resolve (string v, string kind)
		{
			for (int guard = 0; guard < 8 && v != null && v.StartsWith ("@"); guard++) {
				var parts = v.Substring (1).Split ('/');
				if (parts.Length != 2 || !values.TryGetValue ((parts [0], parts [1]), out v))
					throw new NotFoundException (v);
			}
			return v;
		}

		public int GetIdentifier (string name, string defType, string defPackage)
		{
			// Any name in the android package gives 0 here; Android looks framework resources up
			// too.
			if (string.IsNullOrEmpty (name) || defPackage == "android") return 0;
			Load ();
			int slash = name.IndexOf ('/');
			if (slash > 0) { defType = name.Substring (0, slash).TrimStart ('@'); name = name.Substring (slash + 1); }
			lock (gate) {
				if (byName.TryGetValue ((defType, name), out var id)) return id;
				if (!values.ContainsKey ((defType, name))) return 0;
				id = nextId++;
				byName [(defType, name)] = id;
				byId [id] = new List<(string, string)> { (defType, name) };
				return id;
			}
		}


		public string GetString (int id) => Value (id, "string");
		public string GetString (int id, params Java.Lang.Object [] formatArgs) => Java.Lang.JavaFormat.Format (GetString (id), formatArgs);
		public string GetText (int id) => GetString (id);
		public string GetText (int id, string def) { try { return GetString (id); } catch (NotFoundException) { return def; } }
		public Java.Lang.ICharSequence GetTextFormatted (int id) => new Java.Lang.String (GetString (id));
		/// <summary>
		/// Always empty, whatever the id; Android returns the array's items.
		/// </summary>
		public string [] GetStringArray (int id) => Array.Empty<string> ();
		/// <summary>
		/// The quantity is ignored and the resource is read as a plain string; Android picks the
		/// plural form for the quantity.
		/// </summary>
		public string GetQuantityString (int id, int quantity) => GetString (id);
		public string GetQuantityString (int id, int quantity, params Java.Lang.Object [] formatArgs) => GetString (id, formatArgs);
		public int GetInteger (int id) => int.Parse (Value (id, "integer"), CultureInfo.InvariantCulture);
		public bool GetBoolean (int id) => bool.Parse (Value (id, "bool"));
		public float GetDimension (int id) => ParseDimension (Value (id, "dimen"));
		/// <summary>
		/// Rounding adds 0.5 and truncates, so a negative dimension rounds toward zero (-0.7 gives
		/// 0); Android rounds it away from zero and gives at least -1 for a nonzero negative value.
		/// </summary>
		public int GetDimensionPixelSize (int id) { var f = GetDimension (id); int r = (int) (f + 0.5f); return r == 0 && f > 0 ? 1 : r; }
		public int GetDimensionPixelOffset (int id) => (int) GetDimension (id);
		public int GetColor (int id) => Color.ParseColor (Value (id, "color")).ToArgb ();
		public int GetColor (int id, Theme theme) => GetColor (id);
		public ColorStateList GetColorStateList (int id) => ColorStateList.ValueOf (new Color (GetColor (id)));
		/// <summary>
		/// A blank Drawable for every id; Android loads the resource.
		/// </summary>
		public Drawable GetDrawable (int id) => new Drawable ();
		public Drawable GetDrawable (int id, Theme theme) => new Drawable ();
		public Theme NewTheme () => new Theme ();

		internal float ParseDimension (string v)
		{
			v = v.Trim ();
			int i = 0;
			while (i < v.Length && (char.IsDigit (v [i]) || v [i] == '.' || v [i] == '-')) i++;
			float n = float.Parse (v.Substring (0, i), CultureInfo.InvariantCulture);
			var unit = v.Substring (i) switch { "dp" or "dip" => ComplexUnitType.Dip, "sp" => ComplexUnitType.Sp, "pt" => ComplexUnitType.Pt, "in" => ComplexUnitType.In, "mm" => ComplexUnitType.Mm, _ => ComplexUnitType.Px };
			return TypedValue.ApplyDimension (unit, n, DisplayMetrics);
		}

		public class NotFoundException : Java.Lang.RuntimeException
		{
			public NotFoundException () { }
			public NotFoundException (string name) : base (name) { }
		}

		public sealed class Theme : Java.Lang.Object
		{
			/// <summary>
			/// Never resolves, and both ObtainStyledAttributes overloads give an empty array, so
			/// every theme lookup falls back to its default; Android reads the theme.
			/// </summary>
			public bool ResolveAttribute (int resid, TypedValue outValue, bool resolveRefs) => false;
			public TypedArray ObtainStyledAttributes (int [] attrs) => new TypedArray ();
			public TypedArray ObtainStyledAttributes (int resid, int [] attrs) => new TypedArray ();
		}
	}

	public enum Orientation { Landscape = 2, Portrait = 1, Square = 3, Undefined = 0 }
	[Flags]
	public enum ScreenLayout { SizeMask = 15, SizeSmall = 1, SizeNormal = 2, SizeLarge = 3, SizeXlarge = 4, SizeUndefined = 0 }
	[Flags]
	public enum UiMode { NightMask = 48, NightNo = 16, NightYes = 32, NightUndefined = 0, TypeMask = 15, TypeNormal = 1 }

	public class Configuration : Java.Lang.Object
	{
		/// <summary>
		/// Fixed values, whatever the host: portrait, normal size, not night, font scale 1 and 160
		/// dpi; Android reports the device's configuration.
		/// </summary>
		public Orientation Orientation = Orientation.Portrait;
		public ScreenLayout ScreenLayout = ScreenLayout.SizeNormal;
		public UiMode UiMode = UiMode.NightNo | UiMode.TypeNormal;
		public float FontScale = 1;
		public int DensityDpi = 160;
		public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;
		public LocaleList Locales => new LocaleList (Locale);
	}

	public class LocaleList : Java.Lang.Object
	{
		readonly Java.Util.Locale [] list;
		public LocaleList (params Java.Util.Locale [] list) { this.list = list; }
		public Java.Util.Locale Get (int index) => list [index];
		public int Size () => list.Length;
		public bool IsEmpty => list.Length == 0;
	}

	public class ColorStateList : Java.Lang.Object
	{
		/// <summary>
		/// The states are ignored and the last color becomes the default; Android takes the color
		/// of an empty state set, else the first color.
		/// </summary>
		public ColorStateList (int [] [] states, int [] colors) { DefaultColor = colors?.Length > 0 ? colors [colors.Length - 1] : 0; }
		public int DefaultColor { get; }
		public static ColorStateList ValueOf (Color color) => new ColorStateList (new [] { new int [0] }, new [] { color.ToArgb () });
	}

	/// <summary>Attribute values as written (see Resources.ObtainAttributes); a missing one gives the default.</summary>
	public sealed class TypedArray : Java.Lang.Object
	{
		readonly Resources res;
		readonly string [] raw;
		public TypedArray () : this (Resources.Shared, new string [0]) { }
		internal TypedArray (Resources res, string [] raw) { this.res = res; this.raw = raw; }
		string At (int i) => i >= 0 && i < raw.Length ? raw [i] : null;
		string Value (int i) => res.Plain (At (i));
		public int Length () => raw.Length;
		public bool GetBoolean (int index, bool defValue) => At (index) != null ? bool.Parse (Value (index)) : defValue;
		public Color GetColor (int index, int defValue) => new Color (At (index) != null ? Color.ParseColor (Value (index)).ToArgb () : defValue);
		public float GetDimension (int index, float defValue) => At (index) != null ? res.Dimension (At (index)) : defValue;
		/// <summary>
		/// Rounds by adding 0.5 without the at-least-1 rule of Resources.GetDimensionPixelSize, so
		/// 0.3 gives 0 here and 1 on Android.
		/// </summary>
		public int GetDimensionPixelSize (int index, int defValue) => At (index) != null ? (int) (res.Dimension (At (index)) + 0.5f) : defValue;
		public int GetDimensionPixelOffset (int index, int defValue) => At (index) != null ? (int) res.Dimension (At (index)) : defValue;
		public int GetInt (int index, int defValue) => At (index) != null ? int.Parse (Value (index), CultureInfo.InvariantCulture) : defValue;
		public int GetInteger (int index, int defValue) => GetInt (index, defValue);
		public float GetFloat (int index, float defValue) => At (index) != null ? float.Parse (Value (index), CultureInfo.InvariantCulture) : defValue;
		public int GetResourceId (int index, int defValue) => At (index) is string v && v.StartsWith ("@") ? res.GetIdentifier (v.Replace ("+", ""), null, null) : defValue;
		public string GetString (int index) => At (index) != null ? Value (index) : null;
		/// <summary>
		/// Null for any index, even when the attribute is set; Android builds the drawable.
		/// </summary>
		public Drawable GetDrawable (int index) => null;
		public ColorStateList GetColorStateList (int index) => null;
		public bool HasValue (int index) => At (index) != null;
		public void Recycle () { }
	}

	/// <summary>Assets are files under &lt;Resources.ResourcesDirectory&gt;/../Assets.</summary>
	public sealed class AssetManager : Java.Lang.Object
	{
		internal static readonly AssetManager Shared = new AssetManager ();
		static string Root => global::System.IO.Path.Combine (Resources.ResourcesDirectory ?? ".", "..", "Assets");
		public Stream Open (string fileName) => File.OpenRead (global::System.IO.Path.Combine (Root, fileName));
		public Stream Open (string fileName, Access accessMode) => Open (fileName);
		public string [] List (string path) { var d = global::System.IO.Path.Combine (Root, path ?? ""); return Directory.Exists (d) ? Directory.GetFileSystemEntries (d).Select (global::System.IO.Path.GetFileName).ToArray () : Array.Empty<string> (); }
		public enum Access { Buffer = 3, Random = 1, Streaming = 2, Unknown = 0 }
	}
}

namespace Android.Content.PM
{
	public enum Permission { Denied = -1, Granted = 0 }
	public enum LaunchMode { Multiple = 0, SingleInstance = 3, SingleTask = 2, SingleTop = 1 }
	public enum ScreenOrientation { Behind = 3, FullSensor = 10, FullUser = 13, Landscape = 0, Locked = 14, Nosensor = 5, Portrait = 1, ReverseLandscape = 8, ReversePortrait = 9, Sensor = 4, SensorLandscape = 6, SensorPortrait = 7, Unspecified = -1, User = 2, UserLandscape = 11, UserPortrait = 12 }
	[Flags]
	public enum ConfigChanges { Density = 4096, FontScale = 1073741824, Keyboard = 16, KeyboardHidden = 32, LayoutDirection = 8192, Locale = 4, Mcc = 1, Mnc = 2, Navigation = 64, Orientation = 128, ScreenLayout = 256, ScreenSize = 1024, SmallestScreenSize = 2048, Touchscreen = 8, UiMode = 512 }
	[Flags]
	public enum PackageInfoFlags { Activities = 1, MetaData = 128, Permissions = 4096, Signatures = 64, SigningCertificates = 134217728 }
	[Flags]
	public enum ForegroundService { TypeNone = 0, TypeDataSync = 1, TypeMediaPlayback = 2, TypeMicrophone = 128, TypeManifest = -1 }

	public class PackageItemInfo : Java.Lang.Object
	{
		public string Name;
		public string PackageName;
		public Android.OS.Bundle MetaData = new Android.OS.Bundle ();
	}

	public class ApplicationInfo : PackageItemInfo
	{
		public ApplicationInfo () { PackageName = Android.App.Application.StandInPackageName; }
		public bool Enabled = true;
		public ApplicationInfoFlags Flags;
	}

	[Flags]
	public enum ApplicationInfoFlags { Debuggable = 2, System = 1 }

	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName;
		public string VersionName;
		public int VersionCode;
		public long LongVersionCode => VersionCode;
		public ApplicationInfo ApplicationInfo = new ApplicationInfo ();
	}

	/// <summary>Only the app itself is installed on the stand-in device; its version comes from its manifest beside the
	/// launcher (else from the entry assembly).</summary>
	public class PackageManager : Java.Lang.Object
	{
		internal static readonly PackageManager Shared = new PackageManager ();
		public PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags) => GetPackageInfo (packageName, (int) flags);
		public PackageInfo GetPackageInfo (string packageName, int flags)
		{
			if (packageName != Android.App.Application.StandInPackageName)
				throw new NameNotFoundException (packageName);
			XNamespace android = "http://schemas.android.com/apk/res/android";
			var root = Android.App.Application.Manifest; // the app's versionCode/versionName, as Android reads them
			if (int.TryParse ((string) root?.Attribute (android + "versionCode"), out var code))
				return new PackageInfo { PackageName = packageName, VersionName = (string) root.Attribute (android + "versionName"), VersionCode = code };
			var v = (Assembly.GetEntryAssembly () ?? typeof (PackageManager).Assembly).GetName ().Version ?? new Version (1, 0);
			// With no manifest version, the code comes from the assembly version, e.g. 2.3.4 gives
			// 2*10000+3*100+4 = 20304 and the name "2.3.4"; Android reads these only from the
			// manifest.
			return new PackageInfo { PackageName = packageName, VersionName = v.ToString (v.Build >= 0 ? 3 : 2), VersionCode = v.Major * 10000 + v.Minor * 100 + Math.Max (0, v.Build) };
		}
		/// <summary>
		/// Any package name is answered with a new ApplicationInfo; Android throws
		/// NameNotFoundException for one that is not installed.
		/// </summary>
		public ApplicationInfo GetApplicationInfo (string packageName, PackageInfoFlags flags) => new ApplicationInfo ();
		/// <summary>
		/// Always null, so no intent resolves to an activity here; Android returns the best
		/// matching activity.
		/// </summary>
		public ResolveInfo ResolveActivity (Intent intent, PackageInfoFlags flags) => null;
		public string GetInstallerPackageName (string packageName) => null;
		public class NameNotFoundException : Android.Util.AndroidException
		{
			public NameNotFoundException () { }
			public NameNotFoundException (string name) : base (name) { }
		}
	}

	public enum ComponentEnabledState { Default = 0, Enabled = 1, Disabled = 2 }
	[Flags]
	public enum ComponentEnableOption { DontKillApp = 1 }

	public class ResolveInfo : Java.Lang.Object
	{
		public ActivityInfo ActivityInfo;
	}

	public class ActivityInfo : PackageItemInfo { }
}
