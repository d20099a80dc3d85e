// Stand-in of AndroidX Work, SwipeRefreshLayout, DrawerLayout, LocalBroadcastManager, Browser, WebKit and Preference.
// WorkManager runs each enqueued worker once on a background thread, as the platform would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;

namespace AndroidX.Work
{
	public sealed class Data : Java.Lang.Object
	{
		readonly Dictionary<string, object> values;
		Data (Dictionary<string, object> values) { this.values = values; }
		public static readonly Data Empty = new Data (new Dictionary<string, object> ());
		public string GetString (string key) => values.TryGetValue (key, out var v) ? v as string : null;
		/// <summary>
		/// Every value in this map is null in this stub, unlike AndroidX Work, where the map holds
		/// each stored value; only the keys are real.
		/// </summary>
		public IDictionary<string, Java.Lang.Object> KeyValueMap => values.ToDictionary (p => p.Key, p => (Java.Lang.Object) null);

		public sealed class Builder : Java.Lang.Object
		{
			readonly Dictionary<string, object> values = new Dictionary<string, object> ();
			public Builder PutString (string key, string value) { values[key] = value; return this; }
			public Data Build () => new Data (new Dictionary<string, object> (values));
		}
	}

	public sealed class WorkerParameters : Java.Lang.Object
	{
		public WorkerParameters (Data inputData) { InputData = inputData ?? Data.Empty; Id = Java.Util.UUID.RandomUUID (); }
		public Data InputData { get; }
		public Java.Util.UUID Id { get; }
	}

	public abstract class ListenableWorker : Java.Lang.Object
	{
		protected ListenableWorker (Context context, WorkerParameters workerParams) { ApplicationContext = context; InputData = workerParams?.InputData ?? Data.Empty; }
		public Context ApplicationContext { get; }
		public Data InputData { get; }

		public class Result : Java.Lang.Object
		{
			Result (string name) { Name = name; }
			public string Name { get; }
			public static Result InvokeSuccess () => new Result ("success");
			public static Result InvokeFailure () => new Result ("failure");
			public static Result InvokeRetry () => new Result ("retry");
			public override string ToString () => Name;
		}
	}

	public abstract class Worker : ListenableWorker
	{
		protected Worker (Context context, WorkerParameters workerParams) : base (context, workerParams) { }
		public abstract Result DoWork ();
	}

	public abstract class WorkRequest : Java.Lang.Object
	{
		internal Type WorkerType;
		internal Data Input;
	}

	public sealed class OneTimeWorkRequest : WorkRequest
	{
		public sealed class Builder : Java.Lang.Object
		{
			readonly OneTimeWorkRequest request = new OneTimeWorkRequest ();
			public Builder (Java.Lang.Class workerClass) { request.WorkerType = FindType (workerClass?.Name); }
			Builder (Type workerType) { request.WorkerType = workerType; }
			public static Builder From<T> () where T : ListenableWorker => new Builder (typeof (T));
			public Builder SetInputData (Data inputData) { request.Input = inputData; return this; }
			public OneTimeWorkRequest Build () => request;

			static Type FindType (string name) => name == null ? null : AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (name)).FirstOrDefault (t => t != null);
		}
	}

	public class WorkManager : Java.Lang.Object
	{
		static WorkManager instance;
		readonly Context context;
		WorkManager (Context context) { this.context = context; }

		/// <summary>Raised after a worker has run, with its result (or the exception it threw).</summary>
		public static event Action<WorkRequest, ListenableWorker.Result, Exception> WorkFinished;

		public static WorkManager GetInstance (Context context) => instance ??= new WorkManager (context?.ApplicationContext ?? context);

		public void Enqueue (WorkRequest request)
		{
			Task.Run (() => {
				ListenableWorker.Result result = null;
				Exception error = null;
				try {
					var worker = (Worker) Activator.CreateInstance (request.WorkerType, context, new WorkerParameters (request.Input));
					result = worker.DoWork ();
				} catch (Exception ex) {
					error = ex;
				}
				// Each request runs exactly once here. A Retry result is passed to WorkFinished
				// but never run again, unlike WorkManager, which reschedules the work after a
				// backoff.
				WorkFinished?.Invoke (request, result, error);
			});
		}
	}
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
	public class SwipeRefreshLayout : ViewGroup
	{
		public SwipeRefreshLayout (Context context) : base (context) { }
		public SwipeRefreshLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }

		bool refreshing;
		public event EventHandler Refresh;
		public virtual bool Refreshing { get => refreshing; set => refreshing = value; }
		public virtual bool CanChildScrollUp () => ChildCount > 0 && GetChildAt (0).CanScrollVertically (-1);

		/// <summary>Pulls to refresh as a user would: starts refreshing and raises Refresh (when enabled and nothing scrolls).</summary>
		public bool PerformRefresh ()
		{
			if (!Enabled || refreshing || CanChildScrollUp ())
				return false;
			refreshing = true;
			Refresh?.Invoke (this, EventArgs.Empty);
			return true;
		}

		/// <summary>
		/// Children are never laid out in this stub, unlike SwipeRefreshLayout, which positions its
		/// child and spinner.
		/// </summary>
		protected override void OnLayout (bool changed, int l, int t, int r, int b) { }
	}
}

namespace AndroidX.DrawerLayout.Widget
{
	public class DrawerLayout : ViewGroup
	{
		public DrawerLayout (Context context) : base (context) { }
		public DrawerLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected override void OnLayout (bool changed, int l, int t, int r, int b) { }

		public interface IDrawerListener : IJavaObject
		{
			void OnDrawerClosed (Android.Views.View drawerView);
			void OnDrawerOpened (Android.Views.View drawerView);
			void OnDrawerSlide (Android.Views.View drawerView, float slideOffset);
			void OnDrawerStateChanged (int newState);
		}
	}
}

namespace AndroidX.LocalBroadcastManager.Content
{
	public class LocalBroadcastManager : Java.Lang.Object
	{
		static LocalBroadcastManager instance;
		public static LocalBroadcastManager GetInstance (Context context) => instance ??= new LocalBroadcastManager ();
		/// <summary>Nothing in the app registers a local receiver, so there is nobody to deliver to.</summary>
		public bool SendBroadcast (Intent intent) => false;
	}
}

namespace AndroidX.Browser.CustomTabs
{
	public sealed class CustomTabColorSchemeParams : Java.Lang.Object
	{
		public sealed class Builder : Java.Lang.Object
		{
			/// <summary>
			/// The colour is ignored in this stub, unlike Custom Tabs, which tints the toolbar with
			/// it.
			/// </summary>
			public Builder SetToolbarColor (int color) => this;
			public CustomTabColorSchemeParams Build () => new CustomTabColorSchemeParams ();
		}
	}

	public sealed class CustomTabsIntent : Java.Lang.Object
	{
		public Intent Intent { get; } = new Intent (Intent.ActionView);

		/// <summary>Opens the URL as a browser tab would: the stand-in starts an ACTION_VIEW intent for it.</summary>
		public void LaunchUrl (Context context, Android.Net.Uri url)
		{
			Intent.SetData (url);
			context.StartActivity (Intent);
		}

		public sealed class Builder : Java.Lang.Object
		{
			public Builder SetShowTitle (bool showTitle) => this;
			public Builder SetDefaultColorSchemeParams (CustomTabColorSchemeParams @params) => this;
			public CustomTabsIntent Build () => new CustomTabsIntent ();
		}
	}
}

namespace AndroidX.WebKit
{
	public static class WebViewFeature
	{
		public const string ForceDark = "FORCE_DARK", ForceDarkStrategy = "FORCE_DARK_STRATEGY";
		/// <summary>
		/// Every feature is reported unsupported in this stub, unlike AndroidX WebKit, which asks
		/// the installed WebView.
		/// </summary>
		public static bool IsFeatureSupported (string feature) => false;
	}

	public static class WebSettingsCompat
	{
		public const int ForceDarkOff = 0, ForceDarkAuto = 1, ForceDarkOn = 2;
		public const int DarkStrategyUserAgentDarkeningOnly = 0, DarkStrategyWebThemeDarkeningOnly = 1, DarkStrategyPreferWebThemeOverUserAgentDarkening = 2;
		/// <summary>
		/// Both setters do nothing in this stub, unlike AndroidX WebKit, which applies the mode or
		/// strategy to the settings.
		/// </summary>
		public static void SetForceDark (WebSettings settings, int forceDarkMode) { }
		public static void SetForceDarkStrategy (WebSettings settings, int forceDarkBehavior) { }
	}
}

namespace AndroidX.Preference
{
	public static class PreferenceManager
	{
		public static ISharedPreferences GetDefaultSharedPreferences (Context context) =>
			context.GetSharedPreferences (context.PackageName + "_preferences", FileCreationMode.Private);
	}
}
