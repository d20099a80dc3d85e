/*
 * Timing helpers whose Restart and Log are marked Conditional("LOGVERBOSE"), so calls to them are
 * compiled away unless the calling build defines that symbol; Measure runs the given action with a
 * stopwatch started.
 */
using System;
using System.Diagnostics;

namespace NorvoNo.Glider
{
    public class Timekeeper
    {
        public DateTime? StartTime { get; set; }

        [Conditional("LOGVERBOSE")]
        public void Restart()
        {
            this.StartTime = DateTime.UtcNow;
        }

        [Conditional("LOGVERBOSE")]
        public void Log(string message, params object[] parameters)
        {
            message = string.Format(message, parameters);
        }

        public static void Measure(string name, Action action)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            action();
        }
    }
}
