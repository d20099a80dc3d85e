// Stand-in of AndroidX Activity, Lifecycle and Fragment: fragments added through a FragmentManager go through their
// lifecycle at once; a dialog fragment creates its dialog and shows it. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Activity.Result;
using AndroidX.Activity.Result.Contract;
using AndroidX.Lifecycle;

namespace AndroidX.Lifecycle
{
	/// <summary>
	/// When a queued transaction runs on the UI thread, it starts or stops each fragment through
	/// its whole lifecycle in one call and keeps undo actions for back-stack pops. A dialog
	/// fragment creates, fills and shows its dialog, and leaves its manager when the dialog is
	/// dismissed. Lifecycle observers hear only of creation, and activity-result launches always
	/// answer at once with a cancel.
	/// </summary>
	public interface ILifecycleObserver : IJavaObject { }
	public interface ILifecycleOwner : IJavaObject { Lifecycle Lifecycle { get; } }

	/// <summary>
	/// Tracks only whether the owner was created and sends just the create event; the library keeps
	/// every lifecycle state and dispatches all events.
	/// </summary>
	public class Lifecycle : Java.Lang.Object
	{
		readonly List<ILifecycleObserver> observers = new List<ILifecycleObserver> ();
		public bool IsCreated { get; private set; }

		public sealed class Event : Java.Lang.Object
		{
			[AttributeUsage (AttributeTargets.Method)]
			public sealed class OnCreateAttribute : Attribute { }
		}

		/// <summary>Adds the observer; one added after creation is told of it at once, as the platform does.</summary>
		public virtual void AddObserver (ILifecycleObserver observer)
		{
			observers.Add (observer);
			if (IsCreated)
				SendCreate (observer);
		}

		public virtual void RemoveObserver (ILifecycleObserver observer) => observers.Remove (observer);

		internal void MarkCreated ()
		{
			if (IsCreated)
				return;
			IsCreated = true;
			foreach (var observer in observers.ToList ())
				SendCreate (observer);
		}

		static void SendCreate (ILifecycleObserver observer)
		{
			foreach (var method in observer.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (method.GetCustomAttribute<Event.OnCreateAttribute> () != null && method.GetParameters ().Length == 0)
					method.Invoke (observer, null);
		}
	}
}

namespace AndroidX.Activity.Result
{
	public interface IActivityResultCallback : IJavaObject
	{
		void OnActivityResult (Java.Lang.Object result);
	}

	public class ActivityResult : Java.Lang.Object
	{
		public ActivityResult (int resultCode, Intent data) { ResultCode = resultCode; Data = data; }
		public int ResultCode { get; }
		public Intent Data { get; }
	}

	public abstract class ActivityResultLauncher : Java.Lang.Object
	{
		public abstract void Launch (Java.Lang.Object input);
		public virtual void Unregister () { }
	}

	public class ActivityResultRegistry : Java.Lang.Object
	{
		readonly Android.App.Activity activity;
		public ActivityResultRegistry (Android.App.Activity activity) { this.activity = activity; }

		public ActivityResultLauncher Register (string key, ActivityResultContract contract, IActivityResultCallback callback) => new Launcher (activity, callback);

		/// <summary>Starts the intent; there is no other app on the host, so the result comes back at once, cancelled.</summary>
		sealed class Launcher : ActivityResultLauncher
		{
			readonly Android.App.Activity activity;
			readonly IActivityResultCallback callback;
			public Launcher (Android.App.Activity activity, IActivityResultCallback callback) { this.activity = activity; this.callback = callback; }

			public override void Launch (Java.Lang.Object input)
			{
				if (input is Intent intent)
					activity?.StartActivity (intent);
				Xamarin.Forms.Platform.Android.UiThread.Post (() => callback?.OnActivityResult (new ActivityResult ((int) global::Android.App.Result.Canceled, null)));
			}
		}
	}
}

namespace AndroidX.Activity.Result.Contract
{
	public abstract class ActivityResultContract : Java.Lang.Object { }

	public static class ActivityResultContracts
	{
		public class StartActivityForResult : ActivityResultContract { }
	}
}

namespace AndroidX.Activity
{
	public class ComponentActivity : Android.App.Activity, ILifecycleOwner
	{
		public ComponentActivity () { }
		protected ComponentActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		Lifecycle.Lifecycle lifecycle;
		ActivityResultRegistry registry;
		public Lifecycle.Lifecycle Lifecycle => lifecycle ??= new Lifecycle.Lifecycle ();
		public ActivityResultRegistry ActivityResultRegistry => registry ??= new ActivityResultRegistry (this);

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			Lifecycle.MarkCreated ();
		}
	}
}

namespace AndroidX.Fragment.App
{
	public class FragmentActivity : AndroidX.Activity.ComponentActivity
	{
		public FragmentActivity () { }
		protected FragmentActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		FragmentManager fragments;
		public FragmentManager SupportFragmentManager => fragments ??= new FragmentManager (this);

		protected override void OnDestroy ()
		{
			SupportFragmentManager.Destroy ();
			base.OnDestroy ();
		}
	}

	public class Fragment : Java.Lang.Object
	{
		public Fragment () { }
		protected Fragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public FragmentActivity Activity { get; internal set; }
		public Context Context => Activity;
		public FragmentManager FragmentManager { get; internal set; }
		public FragmentManager ParentFragmentManager => FragmentManager;
		public Bundle Arguments { get; set; }
		public string Tag { get; internal set; }
		public View View { get; internal set; }
		public bool IsAdded => FragmentManager != null;
		public bool IsResumed { get; internal set; }
		public bool IsRemoving { get; internal set; }
		/// <summary>
		/// True whenever the fragment is not added, unlike the library, where it is true only after
		/// the fragment was detached by a transaction.
		/// </summary>
		public bool IsDetached => FragmentManager == null;
		public Resources Resources => Activity?.Resources;

		public FragmentActivity RequireActivity () => Activity ?? throw new Java.Lang.IllegalStateException ("Fragment not attached to an activity.");
		public Context RequireContext () => RequireActivity ();
		public string GetString (int resId) => Activity?.GetString (resId);

		public virtual void OnAttach (Context context) { }
		public virtual void OnCreate (Bundle savedInstanceState) { }
		public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnViewCreated (View view, Bundle savedInstanceState) { }
		public virtual void OnActivityCreated (Bundle savedInstanceState) { }
		public virtual void OnStart () { }
		public virtual void OnResume () { }
		public virtual void OnPause () { }
		public virtual void OnStop () { }
		public virtual void OnDestroyView () { }
		public virtual void OnDestroy () { }
		public virtual void OnDetach () { }
		public virtual void OnSaveInstanceState (Bundle outState) { }
		public virtual void OnConfigurationChanged (Android.Content.Res.Configuration newConfig) { }
		public virtual void OnLowMemory () { }

		internal virtual void Start (Bundle state)
		{
			OnAttach (Activity);
			OnCreate (state);
			View = OnCreateView (Activity != null ? LayoutInflater.From (Activity) : null, null, state);
			if (View != null)
				OnViewCreated (View, state);
			OnActivityCreated (state);
			OnStart ();
			IsResumed = true;
			OnResume ();
		}

		internal virtual void Stop ()
		{
			if (IsResumed) {
				IsResumed = false;
				OnPause ();
				OnStop ();
			}
			OnDestroyView ();
			OnDestroy ();
			OnDetach ();
		}
	}

	public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
	{
		public DialogFragment () { }
		protected DialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Dialog Dialog { get; private set; }
		public bool Cancelable { get; set; } = true;
		public bool ShowsDialog { get; set; } = true;
		public const int StyleNormal = 0, StyleNoTitle = 1, StyleNoFrame = 2, StyleNoInput = 3;

		public virtual Dialog OnCreateDialog (Bundle savedInstanceState) => new Dialog (Activity);
		public virtual void OnCancel (IDialogInterface dialog) { }
		public virtual void OnDismiss (IDialogInterface dialog)
		{
			if (FragmentManager != null)
				FragmentManager.RemoveNow (this);
		}

		public void SetStyle (int style, int theme) { }
		public virtual void Show (FragmentManager manager, string tag) => manager.BeginTransaction ().Add (this, tag).Commit ();
		public virtual int Show (FragmentTransaction transaction, string tag) => transaction.Add (this, tag).Commit ();
		/// <summary>
		/// Queues the transaction like Show, whereas the library commits it at once.
		/// </summary>
		public void ShowNow (FragmentManager manager, string tag) => Show (manager, tag);
		public virtual void Dismiss () => Close ();
		public virtual void DismissAllowingStateLoss () => Close ();

		void Close ()
		{
			if (Dialog != null && Dialog.IsShowing)
				Dialog.Dismiss ();
			else
				FragmentManager?.RemoveNow (this);
		}

		internal override void Start (Bundle state)
		{
			OnAttach (Activity);
			OnCreate (state);
			if (ShowsDialog) {
				Dialog = OnCreateDialog (state);
				if (Dialog != null) {
					Dialog.SetCancelable (Cancelable);
					Dialog.SetOnCancelListener (this);
					Dialog.SetOnDismissListener (this);
				}
			}
			View = OnCreateView (Activity != null ? LayoutInflater.From (Activity) : null, null, state);
			if (View != null) {
				OnViewCreated (View, state);
				Dialog?.SetContentView (View);
			}
			OnActivityCreated (state);
			OnStart ();
			Dialog?.Show ();
			IsResumed = true;
			OnResume ();
		}

		internal override void Stop ()
		{
			var dialog = Dialog;
			base.Stop ();
			if (dialog != null && dialog.IsShowing) {
				dialog.SetOnDismissListener (null);
				dialog.Dismiss ();
			}
		}
	}

	public class FragmentManager : Java.Lang.Object
	{
		readonly FragmentActivity activity;
		readonly List<Fragment> fragments = new List<Fragment> ();
		readonly Stack<List<Action>> backStack = new Stack<List<Action>> ();

		public FragmentManager (FragmentActivity activity) { this.activity = activity; }

		public bool IsDestroyed { get; private set; }
		/// <summary>
		/// Always false here; the library reports true once the host's state has been saved.
		/// </summary>
		public bool IsStateSaved => false;
		public IList<Fragment> Fragments => fragments.ToList ();
		public int BackStackEntryCount => backStack.Count;

		public FragmentTransaction BeginTransaction () => new FragmentTransaction (this);
		public Fragment FindFragmentByTag (string tag) => fragments.LastOrDefault (f => f.Tag == tag);
		readonly List<Action> pending = new List<Action> ();

		public bool ExecutePendingTransactions ()
		{
			bool any = false;
			while (true) {
				Action next;
				lock (pending) {
					if (pending.Count == 0)
						return any;
					next = pending[0];
					pending.RemoveAt (0);
				}
				any = true;
				next ();
			}
		}

		internal void Enqueue (Action transaction)
		{
			lock (pending)
				pending.Add (transaction);
			Xamarin.Forms.Platform.Android.UiThread.Post (() => ExecutePendingTransactions ());
		}

		/// <summary>
		/// Pops and undoes at once, whereas the library's PopBackStack is queued and runs later.
		/// </summary>
		public void PopBackStack ()
		{
			if (backStack.Count > 0)
				foreach (var undo in Enumerable.Reverse (backStack.Pop ()))
					undo ();
		}

		public bool PopBackStackImmediate ()
		{
			bool any = backStack.Count > 0;
			PopBackStack ();
			return any;
		}

		internal void AddNow (Fragment fragment, string tag)
		{
			if (IsDestroyed || fragments.Contains (fragment))
				return;
			fragment.Activity = activity;
			fragment.FragmentManager = this;
			fragment.Tag = tag;
			fragments.Add (fragment);
			fragment.Start (null);
		}

		internal void RemoveNow (Fragment fragment)
		{
			if (!fragments.Remove (fragment))
				return;
			fragment.IsRemoving = true;
			fragment.Stop ();
			fragment.FragmentManager = null;
		}

		internal void Commit (List<(bool add, Fragment fragment, string tag)> ops, bool toBackStack)
		{
			var undo = new List<Action> ();
			foreach (var (add, fragment, tag) in ops)
				if (add) {
					AddNow (fragment, tag);
					undo.Add (() => RemoveNow (fragment));
				} else {
					var oldTag = fragment.Tag;
					RemoveNow (fragment);
					undo.Add (() => AddNow (fragment, oldTag));
				}
			if (toBackStack)
				backStack.Push (undo);
		}

		internal void Destroy ()
		{
			foreach (var fragment in Enumerable.Reverse (fragments.ToList ()))
				RemoveNow (fragment);
			IsDestroyed = true;
		}
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager manager;
		readonly List<(bool add, Fragment fragment, string tag)> ops = new List<(bool, Fragment, string)> ();
		bool toBackStack;

		internal FragmentTransaction (FragmentManager manager) { this.manager = manager; }

		public FragmentTransaction Add (Fragment fragment, string tag) { ops.Add ((true, fragment, tag)); return this; }
		public FragmentTransaction Add (int containerViewId, Fragment fragment) => Add (fragment, null);
		public FragmentTransaction Add (int containerViewId, Fragment fragment, string tag) => Add (fragment, tag);
		public FragmentTransaction Replace (int containerViewId, Fragment fragment) => Replace (containerViewId, fragment, null);
		/// <summary>
		/// Only adds the fragment; the library first removes every fragment in that container, and
		/// neither overload here uses the container id.
		/// </summary>
		public FragmentTransaction Replace (int containerViewId, Fragment fragment, string tag) => Add (fragment, tag);
		public FragmentTransaction Remove (Fragment fragment) { ops.Add ((false, fragment, null)); return this; }
		public FragmentTransaction AddToBackStack (string name) { toBackStack = true; return this; }
		public FragmentTransaction SetCustomAnimations (int enter, int exit) => this;
		public FragmentTransaction SetCustomAnimations (int enter, int exit, int popEnter, int popExit) => this;
		public FragmentTransaction SetTransition (int transit) => this;

		/// <summary>Queues the transaction; the UI thread runs it next, as on a device.</summary>
		public int Commit ()
		{
			manager.Enqueue (() => manager.Commit (ops, toBackStack));
			// Always 0, while the library returns the back-stack entry id, or a negative number
			// when not added to the back stack.
			return 0;
		}

		public int CommitAllowingStateLoss () => Commit ();
		public void CommitNow () => Xamarin.Forms.Platform.Android.UiThread.Invoke (() => manager.Commit (ops, toBackStack));
		public void CommitNowAllowingStateLoss () => CommitNow ();
	}
}
