/*
 * Queues titled work items, each with an optional condition, and runs them in insertion order when
 * Invoke is called. Each condition is checked at Invoke time, not when the item is added. Before
 * an item's work runs, its title goes to the title callback if one is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorvoNo
{
    public class BatchAction
    {
        /// <summary>
        /// Reference to the title callback; the strong reference below keeps the delegate alive
        /// for as long as it is assigned.
        /// </summary>
        private WeakReference<Action<string>> updateDialogTitleDelegate;

        private Action<string> updateDialogTitleCallback;

        private Queue<(Func<bool> Condition, string Title, Action Work)> actions = new Queue<(Func<bool> Condition, string Title, Action Work)>();

        public IEnumerable<Action> Items => actions?.Select(x => x.Work);

        public Action<string> UpdateDialogTitleDelegate
        {
            get
            {
                if (updateDialogTitleDelegate == null || !updateDialogTitleDelegate.TryGetTarget(out var target))
                    return null;

                return target;
            }
            set
            {
                updateDialogTitleCallback = value;
                updateDialogTitleDelegate = new WeakReference<Action<string>>(value);
            }
        }

        public void Add(string title, Action action)
        {
            Add(null, title, action);
        }

        public void Add(Func<bool> condition, string title, Action action)
        {
            actions.Enqueue((condition, title, action));
        }

        public void Invoke()
        {
            while (actions.Count > 0)
            {
                var item = actions.Peek();
                // A null condition counts as true, so items added through the two-argument Add
                // always run.
                if (item.Condition?.Invoke() ?? true)
                {
                    UpdateDialogTitleDelegate?.Invoke(item.Title);
                    item.Work.Invoke();
                }

                // The item is dequeued only after its work returns, so an exception from Work
                // leaves it at the head of the queue. Items added during Invoke run in the same
                // pass.
                actions.Dequeue();
            }
        }
    }
}
