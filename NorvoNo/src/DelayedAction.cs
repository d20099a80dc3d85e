/*
 * Runs an action once after a delay on a System.Timers timer, either directly on the timer thread
 * or queued to the main thread. It can be cancelled before the timer fires. A lock guards the
 * timer and the cancel flag, so Cancel and the timer callback can't both act on the same timer,
 * and the action itself runs outside that lock. Once it has run, ChainActionWithMinimumDelay
 * starts a follow-up action so that at least a given time separates the two.
 */
using System;
using System.Timers;
using Xamarin.Forms;

namespace NorvoNo
{
    public class DelayedAction
    {
        private Timer timer;
        private Action action;
        private int delayMilliseconds;
        private bool isCancelled;
        private bool isForeground;

        private object locker = new object();

        public DelayedAction(Action action, int delayMilliseconds, bool isForeground = false)
        {
            this.action = action;
            this.delayMilliseconds = delayMilliseconds;
            this.IsExecuted = false;
            this.ExecutionTime = null;
            this.isForeground = isForeground;
        }

        public bool IsExecuted { get; private set; }

        public DateTime? ExecutionTime { get; private set; }

        public void ExecuteWithDelay()
        {
            lock (locker)
            {
                // Repeat calls while a timer exists are ignored. After Cancel a new timer still
                // starts, but its callback won't run the action, since isCancelled is never reset.
                if (this.timer == null)
                {
                    // The timer repeats by default; the callback kills it, so the action runs
                    // once.
                    this.timer = new Timer(delayMilliseconds);
                    this.timer.Elapsed += OnExecutionTimer;
                    this.timer.Start();
                }
            }
        }

        public void Cancel()
        {
            lock (locker)
            {
                KillTimer();

                this.isCancelled = true;
            }
        }

        public DelayedAction ChainActionWithMinimumDelay(Action action, int minimumDelayMilliseconds)
        {
            var millisecondDiff = 0;

            if (ExecutionTime != null)
            {
                // Example: if the first action ran 300 ms ago and the minimum is 1000, the new one
                // waits 700 ms. Past 1000 ms, or if the first never ran, it runs at once and null
                // is returned. The clamp keeps the cast inside int range.
                var millisecondsElapsed = (int)Math.Min((DateTime.Now - ExecutionTime.Value).TotalMilliseconds, int.MaxValue);
                if (millisecondsElapsed < minimumDelayMilliseconds)
                {
                    millisecondDiff = (minimumDelayMilliseconds - millisecondsElapsed);
                }
            }

            DelayedAction delayedAction = null;
            if (millisecondDiff > 0)
            {
                // The chained action inherits the thread choice of this one.
                delayedAction = new DelayedAction(action, millisecondDiff, isForeground);
                delayedAction.ExecuteWithDelay();
            }
            else
            {
                Execute(action);
            }

            return delayedAction;
        }

        #region Implementation

        private void OnExecutionTimer(object sender, EventArgs e)
        {
            var shouldExecute = false;

            lock (locker)
            {
                // Killing the timer first stops a second Elapsed from running the action again.
                KillTimer();

                if (!isCancelled)
                {
                    this.IsExecuted = true;
                    this.ExecutionTime = DateTime.Now;
                    shouldExecute = true;
                }
                else
                {
                    this.IsExecuted = false;
                    this.ExecutionTime = null;
                }
            }

            //executes outside the lock
            if (shouldExecute && action != null)
            {
                Execute(action);
            }
        }

        private void Execute(Action action)
        {
            if (isForeground)
            {
                // Foreground actions are queued to the main thread and may not have run when this
                // returns.
                Device.BeginInvokeOnMainThread(action);
            }
            else
            {
                action();
            }
        }

        private void KillTimer()
        {
            if (timer != null)
            {
                timer.Elapsed -= OnExecutionTimer;
                timer.Stop();
                timer = null;
            }
        }

        #endregion
    }
}
