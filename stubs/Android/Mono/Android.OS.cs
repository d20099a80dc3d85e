// Stand-in of the Android host (Android.OS): the main Looper is a queue that the UI thread runs; the device-data
// folder is NORVONO_DEVICE_DATA, else NorvoNo/device under the user's local app data.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;
using Java.Lang;

namespace Android.OS
{
	public sealed class Looper : Java.Lang.Object
	{
		readonly BlockingCollection<Action> queue = new BlockingCollection<Action> ();
		readonly ConcurrentQueue<Action> front = new ConcurrentQueue<Action> ();
		System.Threading.Thread thread;

		/// <summary>The UI thread's looper. Post queues work; the UI thread runs it with Loop() or RunPending().</summary>
		public static Looper MainLooper { get; } = new Looper ();
		/// <summary>
		/// Only the main looper exists here, and only after Loop or RunPending has run on the
		/// calling thread; Android gives each thread that called Prepare its own looper, which
		/// Prepare here does not create.
		/// </summary>
		public static Looper MyLooper () => MainLooper.IsCurrentThread ? MainLooper : null;
		public static Looper MyLooper (bool dummy) => MyLooper ();
		public static void Prepare () { }

		public System.Threading.Thread Thread => thread;
		public bool IsCurrentThread => thread != null && thread == System.Threading.Thread.CurrentThread;

		public void Post (Action action) { if (action != null) queue.Add (action); }
		public void PostAtFront (Action action) { if (action != null) { front.Enqueue (action); queue.Add (() => { }); } }
		public void PostDelayed (Action action, long delayMillis)
		{
			if (delayMillis <= 0) { Post (action); return; }
			Timer t = null;
			t = new Timer (_ => { t.Dispose (); Post (action); }, null, delayMillis, Timeout.Infinite);
		}

		/// <summary>Makes the calling thread the UI thread and runs queued work until the token is cancelled.</summary>
		public void Loop (CancellationToken token = default)
		{
			thread = System.Threading.Thread.CurrentThread;
			try {
				while (!token.IsCancellationRequested) {
					if (!queue.TryTake (out var a, System.Threading.Timeout.Infinite, token))
						break;
					RunFront ();
					a ();
				}
			} catch (OperationCanceledException) { }
		}

		/// <summary>Runs what is queued now (on the calling thread, which becomes the UI thread); returns the count run.</summary>
		public int RunPending ()
		{
			thread = System.Threading.Thread.CurrentThread;
			int n = 0;
			while (queue.TryTake (out var a)) { RunFront (); a (); n++; }
			return n;
		}

		void RunFront () { while (front.TryDequeue (out var f)) f (); }
	}

	public class Handler : Java.Lang.Object
	{
		readonly Looper looper;
		/// <summary>
		/// This binds to the main looper from any thread, whereas Android's parameterless Handler
		/// uses the calling thread's looper and throws when it has none.
		/// </summary>
		public Handler () : this (Looper.MainLooper) { }
		public Handler (Looper looper) { this.looper = looper ?? Looper.MainLooper; }
		public Looper Looper => looper;
		/// <summary>
		/// This always returns true; Android returns false when the looper is quitting.
		/// </summary>
		public bool Post (Action action) { looper.Post (action); return true; }
		public bool Post (IRunnable r) { looper.Post (r.Run); return true; }
		public bool PostAtFrontOfQueue (Action action) { looper.PostAtFront (action); return true; }
		public bool PostAtFrontOfQueue (IRunnable r) { looper.PostAtFront (r.Run); return true; }
		public bool PostDelayed (Action action, long delayMillis) { looper.PostDelayed (action, delayMillis); return true; }
		public bool PostDelayed (IRunnable r, long delayMillis) { looper.PostDelayed (r.Run, delayMillis); return true; }
	}

	public interface IParcelable : IJavaObject { }
	public interface IBinder : IJavaObject { }

	public class Binder : Java.Lang.Object, IBinder
	{
		public Binder () { }
		public Binder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public class Bundle : Java.Lang.Object, IParcelable
	{
		internal readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		public Bundle () { }
		public Bundle (Bundle b) { if (b != null) foreach (var kv in b.values) values [kv.Key] = kv.Value; }
		public ICollection<string> KeySet () => values.Keys;
		public bool ContainsKey (string key) => values.ContainsKey (key);
		public void Remove (string key) => values.Remove (key);
		public bool IsEmpty => values.Count == 0;
		public int Size () => values.Count;
		public Java.Lang.Object Get (string key) => values.TryGetValue (key, out var v) ? v as Java.Lang.Object ?? Wrap (v) : null;
		static Java.Lang.Object Wrap (object v) => v switch { string s => s, int i => i, long l => l, bool b => b, double d => d, float f => f, _ => null };
		T Read<T> (string key, T def) => key != null && values.TryGetValue (key, out var v) && v is T t ? t : def;
		public void PutString (string key, string value) => values [key] = value;
		public void PutInt (string key, int value) => values [key] = value;
		public void PutLong (string key, long value) => values [key] = value;
		public void PutBoolean (string key, bool value) => values [key] = value;
		public void PutDouble (string key, double value) => values [key] = value;
		public void PutStringArray (string key, string [] value) => values [key] = value;
		public void PutParcelable (string key, IParcelable value) => values [key] = value;
		public void PutBundle (string key, Bundle value) => values [key] = value;
		public string GetString (string key) => Read<string> (key, null);
		public string GetString (string key, string defaultValue) => Read (key, defaultValue);
		public int GetInt (string key) => Read (key, 0);
		public int GetInt (string key, int defaultValue) => Read (key, defaultValue);
		public long GetLong (string key) => Read (key, 0L);
		public long GetLong (string key, long defaultValue) => Read (key, defaultValue);
		public bool GetBoolean (string key) => Read (key, false);
		public bool GetBoolean (string key, bool defaultValue) => Read (key, defaultValue);
		public double GetDouble (string key) => Read (key, 0d);
		public string [] GetStringArray (string key) => Read<string []> (key, null);
		public Java.Lang.Object GetParcelable (string key) => Read<Java.Lang.Object> (key, null);
	}

	public enum BuildVersionCodes { Base = 1, Kitkat = 19, Lollipop = 21, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30, S = 31, SV2 = 32, Tiramisu = 33, UpsideDownCake = 34 }

	public static class Build
	{
		public static string Model => "NorvoNo stand-in";
		public static string Device => "standin";
		public static string Product => "standin";
		public static string Display => "standin";
		public static string Fingerprint => "NorvoNo/standin/standin:13/standin/1:user/release-keys";
		public static string Tags => "release-keys";
		public static class VERSION
		{
			/// <summary>
			/// These are fixed values; a real device reports its own version and model.
			/// </summary>
			public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
			public static string Release => "13";
			public static string Codename => "REL";
		}
	}

	public static class Environment
	{
		/// <summary>Root of the stand-in device's data (files, cache, shared_prefs).</summary>
		public static string DeviceDataRoot {
			get {
				var root = System.Environment.GetEnvironmentVariable ("NORVONO_DEVICE_DATA");
				if (string.IsNullOrEmpty (root))
					root = System.IO.Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.LocalApplicationData), "NorvoNo", "device");
				System.IO.Directory.CreateDirectory (root);
				return root;
			}
		}
		internal static string Dir (params string [] parts)
		{
			var p = System.IO.Path.Combine (DeviceDataRoot, System.IO.Path.Combine (parts));
			System.IO.Directory.CreateDirectory (p);
			return p;
		}
		public static string DirectoryDownloads => "Download";
		public static Java.IO.File GetExternalStoragePublicDirectory (string type) => new Java.IO.File (Dir ("external", type ?? ""));
	}

	public sealed class PowerManager : Java.Lang.Object
	{
		public WakeLock NewWakeLock (WakeLockFlags levelAndFlags, string tag) => new WakeLock ();
		public sealed class WakeLock : Java.Lang.Object
		{
			public bool IsHeld { get; private set; }
			public void Acquire () => IsHeld = true;
			/// <summary>
			/// The timeout is ignored, so the lock stays held until Release, whereas Android
			/// releases it when the timeout ends; Release also clears the lock at once, where
			/// Android's reference-counted locks need one Release per Acquire.
			/// </summary>
			public void Acquire (long timeout) => IsHeld = true;
			public void Release () => IsHeld = false;
		}
	}

	[Flags]
	public enum WakeLockFlags { Partial = 1, ScreenDim = 6, ScreenBright = 10, Full = 26, AcquireCausesWakeup = 268435456, OnAfterRelease = 536870912 }

	public class CancellationSignal : Java.Lang.Object { public void Cancel () { } }
}
