/*
 * Runs notification actions, such as marking a task done or snoozing its reminder, on one
 * background loop in the order they were requested, and lets the most recent action be undone for
 * a few seconds. Perform builds a performer from the factory table, queues its Perform step and
 * shows an undo notification. Undo or the undo timeout then queues an Undo or Complete step for
 * that performer. The queue and the undo state are shared under a lock on pendingActions, and an
 * auto-reset event wakes the worker.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using static NorvoNo.AlrivanServices;

namespace NorvoNo.Notifications
{
    public static class NotificationActionQueue
    {
        /// <summary>
        /// Maps each queueable action to a factory that takes the presenter id; Perform ignores any
        /// action not listed here, except MarkRead.
        /// </summary>
        public static readonly Dictionary<NotificationAction, Func<int, INotificationActionPerformer>> performerFactories = new Dictionary<NotificationAction, Func<int, INotificationActionPerformer>>
        {
            [NotificationAction.MarkTaskDone] = presenterId => new MarkTaskDonePerformer(presenterId),
            [NotificationAction.SnoozeTaskReminder] = presenterId => new SnoozeTaskReminderPerformer(presenterId),
        };

        private enum Operation
        {
            Perform,
            Undo,
            Complete,
        };
        /// <summary>
        /// One worker takes jobs from this queue in FIFO order. Every access happens under a lock
        /// on this queue, and the same lock also guards lastPerformed and undoNotification.
        /// </summary>
        private static readonly Queue<Tuple<Operation, INotificationActionPerformer>> pendingActions = new Queue<Tuple<Operation, INotificationActionPerformer>>();
        /// <summary>
        /// Holds the performer that can still be undone. It is cleared once an Undo or Complete is
        /// queued for it, so each performer gets at most one of the two.
        /// </summary>
        private static INotificationActionPerformer lastPerformed;
        /// <summary>
        /// Auto-reset, so several Set calls made before the worker wakes merge into one signal; the
        /// worker makes up for this by draining the queue.
        /// </summary>
        private static readonly AutoResetEvent actionEvent = new AutoResetEvent(false);
        /// <summary>
        /// Milliseconds the undo notification stays up, that is 5 seconds.
        /// </summary>
        private const int UndoTimeout = 5000;
        private static PushNotification undoNotification;

        static NotificationActionQueue()
        {
            // Starts the worker loop once, on first use of the class; the loop never exits.
            Task.Run(ActionPerformerThread);
        }

        public static void Perform(int presenterId, NotificationAction action, bool withUndo = true)
        {
            UserAnalytics.PostAction(UserAction.DoNotificationAction, action.ToString());

            // MarkRead skips the queue and has no undo; it runs on the thread pool.
            if (action == NotificationAction.MarkRead)
            {
                Task.Run(() => MarkRead(presenterId));
                return;
            }

            lock (pendingActions)
            {
                if (performerFactories.TryGetValue(action, out var performerFactory))
                {
                    var performer = performerFactory(presenterId);
                    pendingActions.Enqueue(new Tuple<Operation, INotificationActionPerformer>(Operation.Perform, performer));
                    // A new action ends the undo window of the previous one. With actions A then
                    // B, Complete A is queued right after Perform B.
                    EnqueueCompleteForLastPerformed();
                    lastPerformed = performer;
                    // Without undo the new performer is completed at once, so its Complete follows
                    // its own Perform.
                    if (withUndo)
                        ShowUndoNotification(performer);
                    else
                        EnqueueCompleteForLastPerformed();
                    ResumeActions();
                }
            }
        }

        private static void MarkRead(int presenterId)
        {
            if (presenterId == NotificationId.Summary)
            {
                PushNotificationCenter.MarkReadAll(false);
                return;
            }

            var notification = PushNotificationCenter.GetPresentedNotification(presenterId);
            if (notification != null)
                PushNotificationCenter.MarkRead(notification.NotificationId, true);
        }

        public static void Undo()
        {
            UserAnalytics.PostAction(UserAction.DoNotificationAction, NotificationAction.Undo.ToString());

            lock (pendingActions)
            {
                // Only the latest action can be undone, and only until its Complete has been
                // queued; after that this call does nothing.
                if (lastPerformed != null)
                {
                    pendingActions.Enqueue(new Tuple<Operation, INotificationActionPerformer>(Operation.Undo, lastPerformed));
                    lastPerformed = null;
                    // lastPerformed is cleared first, so the Complete step inside
                    // HideUndoNotification finds nothing and the undone performer is never
                    // completed.
                    HideUndoNotification();
                    ResumeActions();
                }
            }
        }

        private static void ResumeActions()
        {
            actionEvent.Set();
        }

        private static void ShowUndoNotification(INotificationActionPerformer performer)
        {
            undoNotification = new PushNotification
            {
                Text = performer.UndoText,
                Style = NotificationStyle.Undo,
                PresenterId = NotificationId.UndoNotificationAction
            };
            ServiceContainer.Resolve<IPushNotificationPresenter>(true).Present(undoNotification);
            // Captured so the timer hides only this notification; if a newer action has replaced
            // undoNotification, the old timer leaves it alone.
            var shownNotification = undoNotification;
            Task.Delay(UndoTimeout).ContinueWith(task =>
            {
                lock (pendingActions)
                {
                    if (undoNotification == shownNotification)
                        HideUndoNotification();
                }
            });
        }

        private static void HideUndoNotification()
        {
            // The lock is reentrant, so callers that already hold it, such as Undo and the timer,
            // do not block here.
            lock (pendingActions)
            {
                if (undoNotification != null)
                {
                    ServiceContainer.Resolve<IPushNotificationPresenter>(true).Cancel(undoNotification);
                    undoNotification = null;
                }
                // On timeout this queues the pending Complete; after Undo it does nothing because
                // lastPerformed is already cleared.
                EnqueueCompleteForLastPerformed();
            }
        }

        private static void EnqueueCompleteForLastPerformed()
        {
            if (lastPerformed != null)
            {
                pendingActions.Enqueue(new Tuple<Operation, INotificationActionPerformer>(Operation.Complete, lastPerformed));
                lastPerformed = null;
                ResumeActions();
            }
        }

        private static void ActionPerformerThread()
        {
            bool skipEvent = false;

            while (true)
            {
                // skipEvent stays true while items remain after a dequeue, so the loop keeps
                // draining instead of waiting on an event whose signals may have merged.
                if (skipEvent == false)
                    actionEvent.WaitOne();

                Tuple<Operation, INotificationActionPerformer> nextJob;
                lock (pendingActions)
                {
                    if (pendingActions.Count == 0)
                    {
                        skipEvent = false;
                        // With the queue empty, the loop goes back to waiting on the event.
                        continue;
                    }

                    nextJob = pendingActions.Dequeue();
                    skipEvent = pendingActions.Count > 0;
                }

                // The performer runs outside the lock, so new requests can be queued while it
                // works.
                var performer = nextJob.Item2;
                try
                {
                    switch (nextJob.Item1)
                    {
                        case Operation.Perform:
                            performer.Perform();
                            break;
                        case Operation.Undo:
                            performer.PerformUndo();
                            break;
                        case Operation.Complete:
                            performer.Complete();
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only written to debug output, and the loop moves on to the next
                    // job.
                    System.Diagnostics.Debug.WriteLine(ex);
                }
            }
        }
    }
}
