// Stand-in of the Android host (the UI thread): one dedicated thread that runs the main Looper's queue, with a
// SynchronizationContext so that awaits come back to it. Everything posted here goes to Looper.MainLooper.
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;

namespace Xamarin.Forms.Platform.Android
{
	public static class UiThread
	{
		static readonly object gate = new object ();
		static Thread thread;
		static long lastBusy = System.Environment.TickCount64;

		/// <summary>Raised on the UI thread when posted work throws; unhandled, the exception is written to stderr.</summary>
		public static event Action<Exception> UnhandledException;

		public static bool IsCurrent => thread != null && Thread.CurrentThread == thread;

		/// <summary>Starts the UI thread (it runs Looper.MainLooper.Loop()) once; later calls do nothing.</summary>
		public static void Start ()
		{
			lock (gate) {
				if (thread != null)
					return;
				thread = new Thread (Run) { Name = "main", IsBackground = true };
				thread.Start ();
			}
		}

		static void Run ()
		{
			SynchronizationContext.SetSynchronizationContext (new UiSynchronizationContext ());
			while (true) {
				try {
					Looper.MainLooper.Loop ();
					return;
				} catch (Exception ex) {
					if (UnhandledException != null)
						UnhandledException (ex);
					else
						Console.Error.WriteLine ("Unhandled exception on the UI thread: " + ex);
				}
			}
		}

		public static void Post (Action action) => PostDelayed (action, 0);

		public static void PostDelayed (Action action, long delayMillis)
		{
			if (action == null)
				return;
			Start ();
			Touch ();
			Looper.MainLooper.PostDelayed (() => {
				try {
					action ();
				} finally {
					Touch ();
				}
			}, delayMillis);
		}

		static void Touch () => Interlocked.Exchange (ref lastBusy, System.Environment.TickCount64);

		/// <summary>Runs the action on the UI thread and waits for it (at once when called on the UI thread).</summary>
		public static void Invoke (Action action)
		{
			if (IsCurrent)
				action ();
			else
				InvokeAsync (action).GetAwaiter ().GetResult ();
		}

		public static T Invoke<T> (Func<T> func) => IsCurrent ? func () : InvokeAsync (func).GetAwaiter ().GetResult ();

		public static Task InvokeAsync (Action action) => InvokeAsync<object> (() => { action (); return null; });

		public static Task<T> InvokeAsync<T> (Func<T> func)
		{
			var done = new TaskCompletionSource<T> (TaskCreationOptions.RunContinuationsAsynchronously);
			Post (() => {
				try { done.SetResult (func ()); } catch (Exception ex) { done.SetException (ex); }
			});
			return done.Task;
		}

		/// <summary>Waits until the queue has run dry and nothing was posted or run for <paramref name="settle"/>
		/// (timers waiting longer than that do not count); false when the timeout came first.</summary>
		public static bool WaitForIdle (TimeSpan settle, TimeSpan timeout)
		{
			long end = System.Environment.TickCount64 + (long) timeout.TotalMilliseconds;
			while (System.Environment.TickCount64 < end) {
				var probe = new ManualResetEventSlim ();
				Start ();
				Looper.MainLooper.Post (probe.Set);
				if (!probe.Wait (TimeSpan.FromMilliseconds (Math.Max (1, end - System.Environment.TickCount64))))
					return false;
				long quiet = System.Environment.TickCount64 - Interlocked.Read (ref lastBusy);
				if (quiet >= settle.TotalMilliseconds)
					return true;
				Thread.Sleep ((int) Math.Max (5, Math.Min (settle.TotalMilliseconds - quiet, 50)));
			}
			return false;
		}

		sealed class UiSynchronizationContext : SynchronizationContext
		{
			public override void Post (SendOrPostCallback d, object state) => UiThread.Post (() => d (state));
			public override void Send (SendOrPostCallback d, object state) => Invoke (() => d (state));
			public override SynchronizationContext CreateCopy () => this;
		}
	}
}
