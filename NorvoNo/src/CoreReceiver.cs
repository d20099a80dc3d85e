/*
 * Keeps a static list of callbacks and runs all of them when OnReceive is called, passing the
 * parameters only to callbacks registered with a parameter; a callback that throws is reported as
 * a warning and removed from the list.
 */
using System;
using System.Collections.Generic;
using static NorvoNo.AlrivanServices;

namespace NorvoNo
{
	public abstract class CoreReceiver<T, TParameters>
	{
		/// <summary>
		/// Shared per closed generic type, so each subclass naming itself as T gets its own list;
		/// registration fills one tuple slot and leaves the other null.
		/// </summary>
		static List<Tuple<Action, Action<TParameters>>> actions = new List<Tuple<Action, Action<TParameters>>>();

		public static void OnReceive()
		{
			InternalOnReceive(default(TParameters));
		}

		public static void OnReceive(TParameters parameters)
		{
			InternalOnReceive(parameters);
		}

		static void InternalOnReceive(TParameters parameters)
		{
			// Runs the newest registration first, and walking backwards keeps RemoveAt from
			// skipping entries not yet visited.
			for (var i = actions.Count - 1; i >= 0; i--)
			{
				var action = actions[i];
				try
				{
					if (action.Item1 != null)
					{
						action.Item1();
					}
					else
					{
						action.Item2(parameters);
					}
				}
				catch (Exception e)
				{
					CrashReporter.ReportWarning(e);
					actions.RemoveAt(i);
				}
			}
		}

		public static void RegisterAction(Action action)
		{
			var item = new Tuple<Action, Action<TParameters>>(action, null);
			// Tuple equality compares both slots, so registering the same delegate twice adds it
			// once.
			if (!actions.Contains(item))
			{
				actions.Add(item);
			}
		}

		public static void RegisterAction(Action<TParameters> action)
		{
			var item = new Tuple<Action, Action<TParameters>>(null, action);
			if (!actions.Contains(item))
			{
				actions.Add(item);
			}
		}

		public static void Remove(Action action)
		{
			var item = new Tuple<Action, Action<TParameters>>(action, null);
			if (actions.Contains(item))
			{
				actions.Remove(item);
			}
		}

		public static void Remove(Action<TParameters> action)
		{
			var item = new Tuple<Action, Action<TParameters>>(null, action);
			if (actions.Contains(item))
			{
				actions.Remove(item);
			}
		}
	}
}
