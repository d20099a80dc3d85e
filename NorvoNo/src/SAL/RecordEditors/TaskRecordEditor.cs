/*
 * Changes a task's completion state, either locally on a Task object or on the server through
 * partial EditField PUTs. Local changes derive status, the completed flag, the completion date and
 * the percent from a single percent value. The online methods do nothing and return false for
 * non-positive ids. They rethrow timeout and no-connection exceptions and report every other
 * failure as false. SetTaskCompletedAsync first changes the task locally, then sends the whole
 * record through AlrivanAPI.UpdateTaskAsync.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Reference;

namespace NorvoNo.SAL.RecordEditors
{
    public static class TaskRecordEditor
    {
        public static void SetTaskCompletionStatusFromPercent(Task task, int percent)
        {
            // The range check runs before the null check, so an out-of-range percent throws even
            // when task is null.
            if (percent < 0 || percent > 100)
            {
                throw new Exception("Percent complete cannot be less than 0 or greater than 100");
            }

            if (task != null)
            {
                // There are three bands. 0 means Not Started and clears the completion date. 100
                // means Completed, stamps the current UTC time and records analytics. For example,
                // 45 gives "In Progress" with PERCENT_COMPLETE 45.
                if (percent == 0)
                {
                    task.SetNewStatus("Not Started");
                    task.COMPLETED = false;
                    task.COMPLETED_DATE_UTC = null;
                    task.PERCENT_COMPLETE = 0;
                }
                else if (percent == 100)
                {
                    task.SetNewStatus("Completed");
                    task.COMPLETED = true;
                    task.COMPLETED_DATE_UTC = DateTime.UtcNow;
                    task.PERCENT_COMPLETE = 100;
                    AlrivanServices.UserAnalytics.PostAction(UserAction.CompleteMarkTask);
                }
                else
                {
                    task.SetNewStatus("In Progress");
                    task.COMPLETED = false;
                    task.COMPLETED_DATE_UTC = null;
                    // The cast to short cannot overflow because percent is already known to be
                    // between 1 and 99.
                    task.PERCENT_COMPLETE = (short)percent;
                }
            }
        }

        /// <summary>
        /// Maps true to 100 and false to 0.
        /// </summary>
        private static void SetTaskCompleted(Task task, bool isCompleted = true)
        {
            SetTaskCompletionStatusFromPercent(task, isCompleted ? 100 : 0);
        }

        public static bool SetTaskCompletedOnline(long taskId, bool isCompleted)
        {
            try
            {
                if (taskId > 0)
                {
                    // The four fields that follow set the completion state of the task identified
                    // by RECORD_ID. A null date clears any completion time when the task is marked
                    // incomplete.
                    var fields = new List<EditField>();
                    fields.Add(new EditField()
                    {
                        FIELD_ID = "RECORD_ID",
                        DECIMAL_VALUE = taskId,
                    });
                    fields.Add(new EditField()
                    {
                        FIELD_ID = "PERCENT_COMPLETE",
                        DECIMAL_VALUE = isCompleted ? 100 : 0,
                    });
                    fields.Add(new EditField()
                    {
                        FIELD_ID = "STATUS",
                        STRING_VALUE = isCompleted ? "COMPLETED" : "NOT STARTED"
                    });
                    fields.Add(new EditField()
                    {
                        FIELD_ID = "COMPLETED_DATE_UTC",
                        DATE_VALUE = isCompleted ? DateTime.UtcNow : (DateTime?)null
                    });
                    API.SaveEdit(AlrivanServices.UserSettings.ApiKey, new FullObjectType(ObjectType.Task), HttpMethod.Put, fields);         
                    // Analytics are posted only after SaveEdit returns without throwing, and only
                    // for completion.
                    if (isCompleted)
                    {
                        AlrivanServices.UserAnalytics.PostAction(UserAction.CompleteMarkTask);
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex) when (ex is ConnectionTimeoutException || ex is NoConnectionException)
            {
                throw;
            }
            catch (Exception ex)
            {
                AlrivanServices.CrashReporter.ReportWarning(ex);
                return false;
            }
        }

        /// <summary>
        /// Sends just RECORD_ID and REMINDER_DATE_UTC, with the same id check and exception
        /// handling as SetTaskCompletedOnline.
        /// </summary>
        public static bool SetTaskReminderDateOnline(long taskId, DateTime reminderDateUtc)
        {
            try
            {
                if (taskId > 0)
                {
                    var fields = new List<EditField>();
                    fields.Add(new EditField()
                    {
                        FIELD_ID = "RECORD_ID",
                        DECIMAL_VALUE = taskId,
                    });
                    fields.Add(new EditField()
                    {
                        FIELD_ID = "REMINDER_DATE_UTC",
                        DATE_VALUE = reminderDateUtc
                    });
                    API.SaveEdit(AlrivanServices.UserSettings.ApiKey, new FullObjectType(ObjectType.Task), HttpMethod.Put, fields);
                    return true;
                }
                return false;
            }
            catch (Exception ex) when (ex is ConnectionTimeoutException || ex is NoConnectionException)
            {
                throw;
            }
            catch (Exception ex)
            {
                AlrivanServices.CrashReporter.ReportWarning(ex);
                return false;
            }
        }

        /// <summary>
        /// Every exception, including connection failures, becomes a null result. The task passed
        /// in stays modified locally even when the server update fails or returns null.
        /// </summary>
        public async static System.Threading.Tasks.Task<Task> SetTaskCompletedAsync(System.Guid ApiKey, Task task, bool isCompleted)
        {
            try
            {
                SetTaskCompleted(task, isCompleted);
                Task updatedRecord = await AlrivanAPI.UpdateTaskAsync(ApiKey, task, true);
                return updatedRecord;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
