/*
 * Debounces an action: each Throttle call drops any pending timer and action, so only the last
 * action given runs, once, after its interval passes with no newer call. One lock guards the timer
 * and action, and Cleanup cancels whatever is pending.
 */
using System;
using System.Timers;

namespace NorvoNo
{
    public class ActionThrottler : ICleanable
    {
        private object sync = new object();

        // In milliseconds
        public const double DefaultThrottleInterval = 400;

        private Action action = null;
        private Timer timer = null;

        /// <summary>
        /// The interval is in milliseconds, and a call made while a timer is pending restarts the
        /// wait from zero.
        /// </summary>
        public void Throttle(Action action, double interval = DefaultThrottleInterval)
        {
            lock (sync)
            {
                ReleaseTimer();

                this.action = action;
                this.timer = new Timer(interval);
                // A one-shot timer, so each Throttle call fires at most once.
                this.timer.AutoReset = false;
                this.timer.Elapsed += OnTimer;
                this.timer.Start();
            }
        }

        public virtual void Cleanup()
        {
            lock (sync)
            {
                ReleaseTimer();
                this.action = null;
            }
        }

        private void ReleaseTimer()
        {
            if (timer != null)
            {
                timer.Elapsed -= OnTimer;
                timer.Stop();
                timer = null;
            }
        }

        private void OnTimer(object sender, EventArgs e)
        {
            lock (sync)
            {
                // Only the current timer may run the action; the action itself is invoked outside the lock.
                if (!ReferenceEquals(sender, timer))
                {
                    return;
                }
                ReleaseTimer();
            }

            InvokeAction();
        }

        protected virtual void InvokeAction()
        {
            Action toRun;
            lock (sync)
            {
                // A non-null timer here means a newer Throttle call started after OnTimer released
                // its timer, and that newer call now owns the action.
                if (timer != null)
                {
                    return;
                }
                // Taking and clearing the action under the lock lets it run at most once, and it
                // runs after the lock is released.
                toRun = action;
                action = null;
            }

            if (toRun != null)
            {
                toRun();
            }
        }
    }
}
