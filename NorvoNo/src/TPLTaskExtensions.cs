/*
 * Helpers for faulted tasks: one attaches a continuation that reports every inner exception to the
 * crash reporter, the other tests whether a faulted task holds a given exception type.
 */
using static NorvoNo.AlrivanServices;
using System;
using System.Threading.Tasks;

namespace NorvoNo
{
    public static class TPLTaskExtensions
    {
        public static void LogOnFaulted(this Task task)
        {
            // The continuation runs only on fault and the call returns at once without waiting;
            // reading Exception also marks the fault as observed.
            task.ContinueWith(
                        (antecedentTask) =>
                        {
                            foreach (var ex in antecedentTask.Exception.InnerExceptions)
                            {
                                CrashReporter.ReportError(exception: ex);
                            }
                        },
                        TaskContinuationOptions.OnlyOnFaulted);
        }

        public static bool HasException<T>(this Task task)
            where T : Exception
        {
            bool hasGivenException = false;
            if (task.IsFaulted && task.Exception != null)
            {
                // Flatten unwraps nested AggregateExceptions, and the handler returns true for
                // each one, so Handle never rethrows and only the flag records a match.
                task.Exception.Flatten().Handle(ex =>
                {
                    if (ex is T)
                    {
                        hasGivenException = true;
                        return true;
                    }

                    return true;
                });
            }
            return hasGivenException;
        }
    }
}
