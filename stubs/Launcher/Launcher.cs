// The start of the program, standing in for the Android OS: makes sure the CRM stand-in answers on 127.0.0.1, points
// the app at it, creates the application and the main activity on the UI thread and passes on what a person does.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Android.Content;
using Android.Runtime;
using Android.Widget;
using NorvoNo.App.Crm.Droid;
using Xamarin.Forms.Platform.Android;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace NorvoNo.Start
{
	/// <summary>Start() once per process, then Execute(command) -> the screen as text, then Stop().</summary>
	public sealed class Launcher
	{
		static readonly TimeSpan SettleTime = TimeSpan.FromMilliseconds (300), Timeout = TimeSpan.FromSeconds (30), ScrollTime = TimeSpan.FromSeconds (1);
		readonly List<string> notes = new List<string> ();
		readonly List<Android.App.Notification> posted = new List<Android.App.Notification> ();
		readonly Screen screen = new Screen ();
		Process server;
		CrmApplication application;
		MainActivity activity;
		bool stopped;
		int opened;
		bool away; // an app the app opened (dialer, browser, mail) covers the activity until back
		bool covered; // an intent went to another app (the store, contacts, system settings) since the last screen

		public Launcher (int port = 0, string deviceData = null)
		{
			Port = port > 0 ? port : int.TryParse (Environment.GetEnvironmentVariable ("CRMSERVER_PORT"), out var p) ? p : 5080;
			var data = deviceData ?? Environment.GetEnvironmentVariable ("NORVONO_DEVICE_DATA");
			DeviceData = string.IsNullOrEmpty (data) ? Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "NorvoNo", "device") : Path.GetFullPath (data);
		}

		public int Port { get; }
		public string DeviceData { get; }
		/// <summary>True once the activity finished (back on the first page) or Stop() ran.</summary>
		public bool Finished => stopped || activity?.IsFinishing == true;

		/// <summary>Starts the server if needed, sets the app's settings, runs the app's start and returns the first screen.</summary>
		public string Start ()
		{
			EnsureServer ();
			Environment.SetEnvironmentVariable ("APIEndpoint", "http://127.0.0.1:" + Port);
			Environment.SetEnvironmentVariable ("APILoginMobileEndpoint", "http://127.0.0.1:" + Port + "/mobile");
			Environment.SetEnvironmentVariable ("NORVONO_DEVICE_DATA", DeviceData);
			// As on Android, the app's Personal folder is its files folder (.NET on Linux reads it from XDG_DOCUMENTS_DIR).
			Environment.SetEnvironmentVariable ("XDG_DOCUMENTS_DIR", Directory.CreateDirectory (Path.Combine (DeviceData, "files")).FullName);
			Android.Content.Res.Resources.ResourcesDirectory = string.Join (Path.PathSeparator, new[] { "NorvoNo.Shared.Droid", "NorvoNo.App.Crm.Droid" }.Select (p => Path.Combine (AppContext.BaseDirectory, "Resources", p)));
			Toast.Shown += text => Note ("toast: " + text);
			Android.App.NotificationManager.Posted += (id, n) => {
				lock (posted) posted.Add (n);
				Note ("notification: " + string.Join (" | ", new[] { n.Title, n.Text }.Where (t => !string.IsNullOrEmpty (t)).Concat (n.Actions.Select (a => "[" + a.title + "]"))));
			};
			Android.Content.Context.IntentStarted += (context, intent) => { // the OS hands a broadcast for one of the app's receivers to a new instance of it
				if (intent?.Component?.Type is Type type && typeof (Android.Content.BroadcastReceiver).IsAssignableFrom (type) && !type.IsAbstract)
					((Android.Content.BroadcastReceiver) Activator.CreateInstance (type)).OnReceive (context, intent);
				else if (activity != null && intent?.Component?.Type is Type main && main.IsInstanceOfType (activity)) // the single-task main activity gets the intent in place
					UiThread.InvokeAsync (() => Deliver (intent));
				else if (intent?.Component == null && intent?.Action != null) // an intent for another app: the store, contacts, system settings
					lock (notes) {
						notes.Add ("opened: " + intent.Action + " " + (intent.Data?.ToString () ?? intent.Type));
						covered = true;
					}
			};
			AndroidX.Work.WorkManager.WorkFinished += (work, result, ex) => { if (ex != null) { Note ("work failed: " + ex.GetType ().Name + ": " + ex.Message); Console.Error.WriteLine (ex); } };
			UiThread.UnhandledException += ex => { Note ("error: " + ex.GetType ().Name + ": " + ex.Message); Console.Error.WriteLine (ex); };
			NetworkWatch.Start ();
			UiThread.Start ();
			UiThread.Invoke (() => {
				application = new CrmApplication (IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
				application.OnCreate ();
				activity = new MainActivity ();
				activity.PerformCreate (null);
				activity.PerformResume ();
			});
			return Settle ();
		}

		/// <summary>Runs one command (screen, tap, type, back, scroll, swipe, quit); returns what it said and the screen after it settled.</summary>
		public string Execute (string command)
		{
			var line = (command ?? "").Trim ();
			int space = line.IndexOf (' ');
			string verb = space < 0 ? line : line.Substring (0, space), rest = space < 0 ? "" : line.Substring (space + 1).Trim ();
			string said = null;
			try {
				switch (verb) {
				case "screen":
					break;
				case "tap":
					said = UiThread.Invoke (() => screen.Tap (rest));
					break;
				case "type":
					int split = rest.IndexOf (' ');
					said = UiThread.Invoke (() => screen.Type (split < 0 ? rest : rest.Substring (0, split), split < 0 ? "" : rest.Substring (split + 1)));
					break;
				case "back":
					UiThread.Invoke (Back);
					break;
				case "scroll": // a swipe on the list on show: a screenful down, or up with "scroll up"
					said = UiThread.Invoke (() => screen.Scroll (rest == "up"));
					Thread.Sleep (ScrollTime); // rows that came into view may wait for the list to rest before they load
					break;
				case "swipe": // a finger's fling across the view on show that takes it, or the one named: swipe <left|right|up|down> [what]
					int gap = rest.IndexOf (' ');
					said = UiThread.Invoke (() => screen.Swipe (gap < 0 ? rest : rest.Substring (0, gap), gap < 0 ? "" : rest.Substring (gap + 1)));
					break;
				case "push": // a message from the push service (Firebase), e.g. push silent=1
					said = Push (rest);
					break;
				case "widget": // the home screen shows the app's widget: the provider's update, then its list rows
					said = Widget ();
					break;
				case "notification": // a touch on a posted notification, or on one of its action buttons
					said = UiThread.Invoke (() => TouchNotification (rest));
					break;
				case "open": // a link opened in another app (browser, mail) goes to the activity whose intent filter takes it: open <uri> [key=value ...]
					var words = rest.Split (' ', StringSplitOptions.RemoveEmptyEntries);
					var link = new Intent (Intent.ActionView).SetData (Android.Net.Uri.Parse (words [0]));
					foreach (var pair in words.Skip (1).Select (w => w.Split ('=', 2)).Where (p => p.Length == 2))
						if (int.TryParse (pair [1], out var number))
							link.PutExtra (pair [0], number);
						else
							link.PutExtra (pair [0], pair [1]);
					var taker = Resolve (f => f.Actions.Contains (link.Action) && TakesLink (f, link.Data));
					if (taker == null)
						said = "no app takes " + words [0];
					else
						Start (taker, link);
					break;
				case "share": // another app shares text, or a file on this machine: share <text|path>
					said = Share (rest);
					break;
				case "shortcut": // one of the shortcuts the app set for its launcher icon
					if (Xamarin.Essentials.AppActions.Current.Any (a => a.Id == rest))
						Deliver (new Intent (Xamarin.Essentials.Platform.AppActionIntentAction).PutExtra (Xamarin.Essentials.Platform.AppActionIdExtra, rest));
					else
						said = "no shortcut " + rest + "; the icon's shortcuts: " + string.Join (", ", Xamarin.Essentials.AppActions.Current.Select (a => a.Id));
					break;
				case "pick": // the file the device's camera and pickers give from now on (NORVONO_PICK_FILE); "pick" alone: none, they cancel
					Environment.SetEnvironmentVariable ("NORVONO_PICK_FILE", rest.Length == 0 ? null : rest);
					said = rest.Length == 0 ? "pick: none" : "pick: " + rest + (File.Exists (rest) ? "" : " (no such file)");
					break;
				case "offline": // the device loses its network, or gets it back; with it back, the sync framework runs the syncs held for it
				case "online":
					Xamarin.Essentials.Connectivity.Switch (verb == "online");
					said = "network: " + verb;
					if (verb == "online")
						goto case "sync";
					break;
				case "sync": // the sync framework: binds the app's sync service for each account of its adapter's type with sync on, and syncs it
					var adapter = System.Xml.Linq.XElement.Load (Path.Combine (AppContext.BaseDirectory, "Resources", "NorvoNo.App.Crm.Droid", "xml", "syncadapter.xml"));
					System.Xml.Linq.XNamespace android = "http://schemas.android.com/apk/res/android";
					string authority = (string) adapter.Attribute (android + "contentAuthority"), accountType = (string) adapter.Attribute (android + "accountType");
					var synced = new List<string> ();
					foreach (var account in Android.Accounts.AccountManager.Get (Android.App.Application.Context).GetAccounts ().Where (a => a.Type == accountType && ContentResolver.GetSyncAutomatically (a, authority))) {
						var syncService = new SyncService ();
						syncService.OnCreate ();
						((AbstractThreadedSyncAdapter.SyncAdapterStub) syncService.OnBind (new Intent ("android.content.SyncAdapter"))).StartSync (account, authority, new Android.OS.Bundle ());
						synced.Add ("sync: ran the sync adapter for " + account.Name + " (" + account.Type + ") on " + authority);
					}
					said = (said == null ? "" : said + "\n") + (synced.Count == 0 ? "sync: no account with sync on" : string.Join ("\n", synced));
					break;
				case "quit":
					Stop ();
					return "stopped";
				default:
					said = "unknown command; use: screen | tap <id|text> | type <id> <text> | back | scroll [up] | swipe <left|right|up|down> [what] | push <key=value ...> | notification <text> | widget | open <uri> [key=value ...] | share <text|path> | pick [path] | sync | offline | online | shortcut <id> | quit";
					break;
				}
			} catch (Exception ex) {
				said = "error: " + ex;
			}
			var shown = Settle ();
			return said == null ? shown : said + "\n" + shown;
		}

		/// <summary>Hands an intent to the single-task main activity in place, as Android does.</summary>
		void Deliver (Intent intent) => UiThread.Invoke (() => { if (!away) activity.PerformPause (); away = false; activity.PerformNewIntent (intent); activity.PerformResume (); });

		/// <summary>Pauses, stops and destroys the activity, then ends the server if this launcher started it.</summary>
		public void Stop ()
		{
			if (stopped)
				return;
			stopped = true;
			try {
				if (activity != null) {
					UiThread.Invoke (() => { activity.PerformPause (); activity.PerformStop (); activity.PerformDestroy (); });
					UiThread.WaitForIdle (SettleTime, TimeSpan.FromSeconds (5));
				}
			} finally {
				if (server != null && !server.HasExited)
					server.Kill (true);
				server?.Dispose ();
				server = null;
			}
		}

		/// <summary>The back key: in the app the app opened, returns to the activity (it resumes); else closes an open dialog
		/// (one the app made non-cancelable stays), popup menu, drawer or action mode first, else goes to the activity.</summary>
		void Back ()
		{
			if (away) {
				away = false;
				activity.PerformResume ();
				return;
			}
			var dialog = AlertDialog.Shown.LastOrDefault ();
			var picker = Android.App.AlertDialog.Shown.LastOrDefault (); // a date or time dialog
			var popup = AndroidX.AppCompat.Widget.PopupMenu.Shown.LastOrDefault ();
			var drawer = Screen.Chain (Platform.Current?.TopPage).OfType<Xamarin.Forms.FlyoutPage> ().LastOrDefault (f => f.IsPresented);
			var actionMode = Screen.Chain (Platform.Current?.TopPage).OfType<SearchContentPage> ().LastOrDefault (p => p.ActionModeActive);
			if (dialog != null) {
				if (dialog.Cancelable)
					dialog.Cancel ();
			} else if (picker != null) {
				if (picker.Cancelable)
					picker.Cancel ();
			} else if (popup != null)
				popup.Dismiss ();
			else if (drawer != null)
				drawer.IsPresented = false;
			else if (screen.CloseSearch ()) {
			} else if (actionMode != null)
				actionMode.InvokeCancelActionToolbar (); // the back key ends the contextual action bar
			else
				activity.OnBackPressed ();
		}

		void Note (string text) { lock (notes) notes.Add (text); }

		/// <summary>ACTION_SEND from another app, with text or with a file as its stream (a .vcf file is a vCard): the OS
		/// starts the app's activity whose intent filter takes the action and the type, as Android does.</summary>
		string Share (string what)
		{
			var intent = new Intent (Intent.ActionSend);
			if (File.Exists (what)) {
				var uri = Android.Net.Uri.FromFile (new Java.IO.File (Path.GetFullPath (what)));
				intent.SetType (Path.GetExtension (what).ToLowerInvariant () == ".vcf" ? "text/x-vcard" : "application/octet-stream");
				intent.PutExtra (Intent.ExtraStream, uri);
				intent.ClipData = new ClipData ("", new ClipData.Item (uri));
			} else {
				intent.SetType ("text/plain");
				intent.PutExtra ("android.intent.extra.TEXT", what);
				intent.ClipData = ClipData.NewPlainText ("", what);
			}
			var type = Resolve (f => f.Actions.Contains (intent.Action) && (f.DataMimeType == null || f.DataMimeType == intent.Type));
			if (type == null)
				return "no app can take " + intent.Type;
			Start (type, intent);
			return "shared " + intent.Type + " with " + type.Name;
		}

		/// <summary>The app's activity with an intent filter that takes an intent, as the OS resolves an implicit one; null when none does.</summary>
		static Type Resolve (Func<Android.App.IntentFilterAttribute, bool> takes) =>
			typeof (MainActivity).Assembly.GetTypes ().FirstOrDefault (t => typeof (Android.App.Activity).IsAssignableFrom (t) && t.GetCustomAttributes<Android.App.IntentFilterAttribute> ().Any (takes));

		/// <summary>Whether a filter takes a link's data as Android matches it: the scheme; then, where the filter names
		/// hosts, the host (case aside; "*.example" takes any host under example); then, where it names paths too, a path
		/// that starts with one of them.</summary>
		static bool TakesLink (Android.App.IntentFilterAttribute filter, Android.Net.Uri uri)
		{
			if (filter.DataScheme == null || filter.DataScheme != uri.Scheme)
				return false;
			if (filter.DataHosts == null)
				return true;
			string host = uri.Host ?? "";
			if (!filter.DataHosts.Any (h => h.StartsWith ("*") ? host.EndsWith (h.Substring (1), StringComparison.OrdinalIgnoreCase) : string.Equals (host, h, StringComparison.OrdinalIgnoreCase)))
				return false;
			return filter.DataPathPrefixes == null || uri.Path != null && filter.DataPathPrefixes.Any (p => uri.Path.StartsWith (p, StringComparison.Ordinal));
		}

		/// <summary>Starts the activity with the intent: the single-task main activity gets it in place, another is created.</summary>
		void Start (Type type, Intent intent)
		{
			if (type.IsInstanceOfType (activity)) {
				Deliver (intent);
				return;
			}
			UiThread.Invoke (() => {
				var started = (Android.App.Activity) Activator.CreateInstance (type);
				started.Intent = intent;
				started.PerformCreate (null);
				started.PerformResume ();
			});
		}

		/// <summary>What a home screen does with the app's widget (id 1): enable and update it through the provider, then fill its
		/// list from the widget service's factory, off the UI thread; returns the rows' texts.</summary>
		string Widget ()
		{
			var context = Android.App.Application.Context;
			var provider = new AlrivanWidgetProvider ();
			UiThread.Invoke (() => {
				provider.OnEnabled (context);
				provider.OnUpdate (context, Android.Appwidget.AppWidgetManager.GetInstance (context), new[] { 1 });
			});
			var service = new AlrivanWidgetService ();
			service.OnCreate ();
			var factory = service.OnGetViewFactory (new Android.Content.Intent (context, typeof (AlrivanWidgetService)));
			factory.OnCreate ();
			factory.OnDataSetChanged ();
			var rows = Enumerable.Range (0, factory.Count).Select (i => factory.GetViewAt (i)).Select (v => "  row " + (v == null ? "(none)" : string.Join (" | ", v.Texts.Values.Where (t => !string.IsNullOrEmpty (t)))));
			return "widget:\n" + string.Join ("\n", rows);
		}

		/// <summary>The latest posted notification, not cancelled since, whose title, text or action title holds the words; a touch on the action, else on the notification.</summary>
		string TouchNotification (string words)
		{
			bool Has (string s) => s?.IndexOf (words, StringComparison.OrdinalIgnoreCase) >= 0;
			Android.App.Notification n;
			lock (posted) n = posted.LastOrDefault (x => Android.App.NotificationManager.IsActive (x) && (Has (x.Title) || Has (x.Text) || x.Actions.Any (a => Has (a.title))));
			if (n == null)
				return "no notification: " + words;
			var action = n.Actions.FirstOrDefault (a => Has (a.title));
			var intent = action.intent ?? n.ContentIntent;
			if (intent == null)
				return "touched the notification: nothing happens";
			intent.Send ();
			return null;
		}

		/// <summary>Hands a push message (key=value pairs) to the app's messaging service, off the UI thread as the push service does.</summary>
		string Push (string pairs)
		{
			var data = pairs.Split (' ', StringSplitOptions.RemoveEmptyEntries).Select (p => p.Split ('=', 2)).ToDictionary (p => p[0], p => p.Length > 1 ? p[1] : "");
			var service = new AlrivanFcmListenerService ();
			service.OnCreate ();
			service.OnMessageReceived (new Firebase.Messaging.RemoteMessage (data));
			return "pushed: " + (data.Count == 0 ? "(no data)" : string.Join (", ", data.Select (d => d.Key + "=" + d.Value)));
		}

		/// <summary>Waits as a person at the phone waits: until no progress dialog or busy indicator is on screen, no web
		/// request is in flight and the work the last command started (UI queue, thread pool work, the app's own delays
		/// and throttles) has ended, all of it for SettleTime on end, up to the timeout; then renders the screen.</summary>
		string Settle ()
		{
			var end = DateTime.UtcNow + Timeout;
			DateTime? quietSince = null;
			long changes = NetworkWatch.Changes;
			while (DateTime.UtcNow < end) {
				bool quiet = UiThread.WaitForIdle (TimeSpan.Zero, end - DateTime.UtcNow) && NetworkWatch.InFlight == 0
					&& PendingWork.None (Timeout) && !UiThread.Invoke (screen.Busy) && NetworkWatch.Changes == changes;
				changes = NetworkWatch.Changes;
				if (!quiet)
					quietSince = null;
				else if (quietSince == null)
					quietSince = DateTime.UtcNow;
				else if (DateTime.UtcNow - quietSince >= SettleTime)
					break;
				Thread.Sleep (20);
			}
			bool intentOut;
			lock (notes) {
				intentOut = covered;
				covered = false;
			}
			if (!away && activity != null && (intentOut || Xamarin.Essentials.Launcher.Opened.Count > opened)) { // the app the app opened covers it: the activity pauses
				away = true;
				UiThread.Invoke (activity.PerformPause);
			}
			string text = UiThread.Invoke (screen.Render);
			lock (notes) {
				var uris = Xamarin.Essentials.Launcher.Opened; // what the device opened outside the app: browser, share sheet, dialer, mail
				for (; opened < uris.Count; opened++)
					notes.Add ("opened: " + uris[opened]);
				if (activity?.IsFinishing == true)
					notes.Add ("(the activity finished)");
				text = string.Concat (notes.Select (n => n + "\n")) + text;
				notes.Clear ();
			}
			return text;
		}

		void EnsureServer ()
		{
			if (Answers ())
				return;
			var dll = Path.Combine (AppContext.BaseDirectory, "CrmServer.dll");
			var dotnet = Path.GetFileNameWithoutExtension (Environment.ProcessPath) == "dotnet" ? Environment.ProcessPath : "dotnet";
			var info = new ProcessStartInfo (dotnet) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = AppContext.BaseDirectory };
			info.ArgumentList.Add (dll);
			info.Environment["CRMSERVER_PORT"] = Port.ToString ();
			var said = new List<string> ();
			server = Process.Start (info);
			DataReceivedEventHandler log = (s, e) => { if (e.Data != null) { lock (said) said.Add (e.Data); Console.Error.WriteLine (e.Data); } }; // its console goes on to the launcher's log
			server.OutputDataReceived += log;
			server.ErrorDataReceived += log;
			server.BeginOutputReadLine ();
			server.BeginErrorReadLine ();
			AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { if (server != null && !server.HasExited) server.Kill (true); } catch (InvalidOperationException) { } };
			var end = DateTime.UtcNow + Timeout;
			while (!Answers ()) {
				if (server.HasExited || DateTime.UtcNow > end)
					lock (said)
						throw new InvalidOperationException ("The CRM server did not start on port " + Port + ":\n" + string.Join ("\n", said));
				Thread.Sleep (200);
			}
		}

		bool Answers ()
		{
			try {
				using var client = new TcpClient ();
				return client.ConnectAsync ("127.0.0.1", Port).Wait (500) && client.Connected;
			} catch (Exception ex) when (ex is SocketException || ex is AggregateException) {
				return false;
			}
		}
	}

	/// <summary>The work the process has still to do: thread pool work queued or running, and one-shot timers (Task.Delay,
	/// delayed posts to the UI thread, throttles) due within a horizon. Repeating timers (a recording's clock) are not work.</summary>
	static class PendingWork
	{
		static readonly Type queueType = typeof (Timer).Assembly.GetType ("System.Threading.TimerQueue"), timerType = typeof (Timer).Assembly.GetType ("System.Threading.TimerQueueTimer");
		static readonly PropertyInfo instances = queueType.GetProperty ("Instances", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic), sharedLock = queueType.GetProperty ("SharedLock", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), tickCount = queueType.GetProperty ("TickCount64", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		static readonly FieldInfo[] lists = { queueType.GetField ("_shortTimers", BindingFlags.Instance | BindingFlags.NonPublic), queueType.GetField ("_longTimers", BindingFlags.Instance | BindingFlags.NonPublic) };
		static readonly FieldInfo next = timerType.GetField ("_next", BindingFlags.Instance | BindingFlags.NonPublic), start = timerType.GetField ("_startTicks", BindingFlags.Instance | BindingFlags.NonPublic),
			due = timerType.GetField ("_dueTime", BindingFlags.Instance | BindingFlags.NonPublic), period = timerType.GetField ("_period", BindingFlags.Instance | BindingFlags.NonPublic),
			callback = timerType.GetField ("_timerCallback", BindingFlags.Instance | BindingFlags.NonPublic);

		public static bool None (TimeSpan horizon) => ThreadPool.PendingWorkItemCount == 0 && !PoolThreadRuns () && !TimerDue (horizon);

		/// <summary>A busy pool thread that runs (or reads the disk); one parked in a wait (an event, a sleep, a lock) is
		/// not working. Linux tells each thread's state in /proc; where there is none, every busy pool thread counts.</summary>
		static bool PoolThreadRuns ()
		{
			ThreadPool.GetMaxThreads (out int max, out _);
			ThreadPool.GetAvailableThreads (out int available, out _);
			if (max == available)
				return false;
			if (!Directory.Exists ("/proc/self/task"))
				return true;
			foreach (var task in Directory.EnumerateDirectories ("/proc/self/task")) {
				string stat;
				try {
					stat = File.ReadAllText (Path.Combine (task, "stat")); // "tid (name) state ..."
				} catch (IOException) { // the thread ended
					continue;
				}
				int open = stat.IndexOf ('('), close = stat.LastIndexOf (')');
				if (stat.Substring (open + 1, close - open - 1) == ".NET TP Worker" && (stat[close + 2] == 'R' || stat[close + 2] == 'D'))
					return true;
			}
			return false;
		}

		static bool TimerDue (TimeSpan horizon)
		{
			long now = (long) tickCount.GetValue (null), limit = now + (long) horizon.TotalMilliseconds;
			foreach (var queue in (Array) instances.GetValue (null)) {
				using (((Lock) sharedLock.GetValue (queue)).EnterScope ())
					foreach (var list in lists)
						for (var timer = list.GetValue (queue); timer != null; timer = next.GetValue (timer))
							if ((uint) period.GetValue (timer) == uint.MaxValue && (uint) due.GetValue (timer) != uint.MaxValue
								&& (long) start.GetValue (timer) + (uint) due.GetValue (timer) <= limit && IsWork ((Delegate) callback.GetValue (timer)))
								return true;
			}
			return false;
		}

		/// <summary>Task.Delay, System.Timers.Timer and the program's own timers are work; the runtime's housekeeping
		/// (connection pool cleaning, cancellation timeouts) is not.</summary>
		static bool IsWork (Delegate callback)
		{
			var type = callback?.Method.DeclaringType;
			if (type == null)
				return false;
			if (type.Assembly == typeof (object).Assembly)
				return type.FullName.Contains ("DelayPromise");
			if (type.Assembly == typeof (System.Timers.Timer).Assembly)
				return type == typeof (System.Timers.Timer);
			var name = type.Assembly.GetName ().Name;
			return !name.StartsWith ("System.") && !name.StartsWith ("Microsoft.");
		}
	}

	/// <summary>Counts the web requests in flight, as a device knows its network traffic.</summary>
	sealed class NetworkWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
	{
		static int inFlight;
		static long changes;
		static bool started;
		public static int InFlight => Volatile.Read (ref inFlight);
		public static long Changes => Interlocked.Read (ref changes);

		public static void Start ()
		{
			if (started)
				return;
			started = true;
			DiagnosticListener.AllListeners.Subscribe (new NetworkWatch ());
		}

		public void OnNext (DiagnosticListener listener)
		{
			if (listener.Name == "HttpHandlerDiagnosticListener")
				listener.Subscribe (this, (name, a, b) => true);
		}

		public void OnNext (KeyValuePair<string, object> e)
		{
			if (e.Key == "System.Net.Http.HttpRequestOut.Start")
				Interlocked.Increment (ref inFlight);
			else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
				Interlocked.Decrement (ref inFlight);
			else
				return;
			Interlocked.Increment (ref changes);
		}

		public void OnCompleted () { }
		public void OnError (Exception error) { }
	}
}
