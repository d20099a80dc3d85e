/*
 * Presents a dialog that asks whether to log a phone call, with labels filled from CallLogData and
 * localized format strings. Show opens the page and then awaits a TaskCompletionSource. The No and
 * Yes buttons or Cleanup complete it, and the buttons dismiss the dialog before doing so. On Yes,
 * inside ExecuteWithRetry, task categories are fetched once and cached, then CreateTask saves a
 * completed task built from the two labels' text and links it to the called entity. Show returns
 * the new task's record id, or null when the user declines, the page is cleaned up, or the retry
 * wrapper returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorvoNo.BL;
using NorvoNo.Glider;
using NorvoNo.Reference;
using CSharpForMarkup;
using Xamarin.Forms;
using static CSharpForMarkup.XamarinFormsMarkupExtensions;

namespace NorvoNo
{
    public class CallLogPage : DialogPage, ICleanable
    {
        /// <summary>
        /// Captured in the constructor through Assign. CreateTask reads their Text as the task's
        /// TITLE and DETAILS, so the saved text is exactly what the user saw.
        /// </summary>
        private Label taskTitleLabel;
        private Label taskDescriptionLabel;

        /// <summary>
        /// Null means no answer is pending, and both button handlers then return without doing
        /// anything.
        /// </summary>
        private TaskCompletionSource<bool?> tcs;
        /// <summary>
        /// Converted to local time once and used both for the displayed date and time and for the
        /// task's START_DATE.
        /// </summary>
        private readonly DateTime dateTimeCallInitiated;
        private readonly string calledEntityTypeName;
        private readonly long calledEntityId;

        /// <summary>
        /// Stays null if the fetch fails, and CreateTask then saves the task without a category.
        /// </summary>
        private List<TaskCategory> taskCategories;

        public CallLogPage(CallLogData data)
        {
            dateTimeCallInitiated = data.DateCallInitializedUtc.ToLocalTime();

            var entityName = data.EntityName;
            var phoneNumber = data.PhoneNumber;
            var phoneDescription = data.PhoneDescription;
            // When no type name is supplied, the enum value's name is used. The same string names
            // the link target in CreateTask.
            calledEntityTypeName = data.EntityTypeName ?? data.EntityType.ToString();
            calledEntityId = data.EntityId;
            // Lower-case singular label of the entity type, inserted into both the description and
            // the details text.
            var entityRecordName = new FullObjectType(calledEntityTypeName).ToSingularLabel().ToLowerInvariant();

            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;
            // Row 0 holds the text stack spanning both columns. Row 1 places the No button in
            // column 0 and the Yes button in column 1.
            Content = new ScrollView
            {
                Content = new Grid
                {
                    RowDefinitions = new Dictionary<int, GridLength>{{0, GridLength.Star}, {1, GridLength.Auto}}.ToRowDefinitions(),
                    ColumnDefinitions = new Dictionary<int, GridLength>{{0, GridLength.Star}, {1, GridLength.Star}}.ToColumnDefinitions(),

                    Children =
                    {
                        new StackLayout
                        {
                            Padding = 15,
                            Orientation = StackOrientation.Vertical,
                            Children =
                            {
                                FormThemes.CreateDialogTitle(ResourceName.CallLog_Title.ToLocalized()),
                                CreateCallTitleProperty(ResourceName.Datatable_Columns_Name),
                                CreateCallTitleProperty(ResourceName.ModuleItemDetails_Title),
                                CreateCallValueProperty(ResourceName.CallLog_Description_Title, entityRecordName, entityName, phoneNumber, phoneDescription).Assign(out taskTitleLabel),
                                CreateCallTitleProperty(ResourceName.DataTables_DataType_Notes),
                                CreateCallValueProperty(ResourceName.CallLog_FormattedContent),
                                CreateCallTitleProperty(ResourceName.Reports_LastModifiedDate),
                                CreateCallValueProperty(ResourceName.Datatable_FormattedDate),
                                CreateCallTitleProperty(ResourceName.DataTables_DataType_Details),
                                CreateCallValueProperty(ResourceName.CallLog_Text, AlrivanServices.UserSettings.UserName, entityRecordName, entityName, phoneNumber, phoneDescription, dateTimeCallInitiated.ToShortDateString(), dateTimeCallInitiated.ToShortTimeString()).Assign(out taskDescriptionLabel)
                            }
                        }.Row(0).Col(0, 2),

                        FormThemes.CreateDialogButton(ResourceName.Global_NoBtnText.ToLocalized())
                            .Row(1).Col(0, 1)
                            .Tap(new Command(OnDoNotLog)),

                        FormThemes.CreateDialogButton(ResourceName.Global_YesBtnText.ToLocalized())
                            .Row(1).Col(1, 1)
                            .Tap(new Command(OnLog))
                    }
                }
            };
        }

        /// <summary>
        /// Ends a pending Show with null so it does not wait forever. TrySetResult does nothing if
        /// a button already completed the task.
        /// </summary>
        public void Cleanup()
        {
            tcs?.TrySetResult(null);
        }

        /// <summary>
        /// Caption label in the secondary text colour, with 20 units of top padding that separates
        /// it from the value above.
        /// </summary>
        private Label CreateCallTitleProperty(ResourceName propertyTitle)
        {
            var propertyTitleLabel = new Label
            {
                Padding = new Thickness(0, 20, 0, 0),
                TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                Text = propertyTitle.ToLocalized(),
                FontSize = 14
            };
            return propertyTitleLabel;
        }

        /// <summary>
        /// A params call with no extra arguments yields an empty array, so the localized text is
        /// used unformatted and any braces in it are left alone.
        /// </summary>
        private Label CreateCallValueProperty(ResourceName propertyValue, params object[] propertyValueParameters)
        {
            var propertyValueString = propertyValueParameters != null && propertyValueParameters.Any()
                ? string.Format(propertyValue.ToLocalized(), propertyValueParameters)
                : propertyValue.ToLocalized();

            return new Label
            {
                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                Text = propertyValueString,
                FontSize = 14
            };
        }

        /// <summary>
        /// tcs is cleared before awaiting dismissal, so a second tap during dismissal returns
        /// early. The result is set only once the dialog is gone, so Show resumes with the page
        /// closed.
        /// </summary>
        private async void OnDoNotLog()
        {
            if (tcs == null) return;

            TaskCompletionSource<bool?> tempTcs = tcs;
            tcs = null;
            await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
            tempTcs.TrySetResult(false);
        }

        /// <summary>
        /// Same sequence as OnDoNotLog, but it completes the wait with true so Show goes on to save
        /// the task.
        /// </summary>
        private async void OnLog()
        {
            if (tcs == null) return;

            TaskCompletionSource<bool?> tempTcs = tcs;
            tcs = null;
            await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync();
            tempTcs.TrySetResult(true);
        }

        public async Task<long?> Show()
        {
            await AlrivanServices.DialogPresenter.ShowFormsPageDialogAsync(this);

            // Created after the page is shown, so button taps before this point are ignored.
            tcs = new TaskCompletionSource<bool?>();
            var chooseToLog = await tcs.Task;

            // A null result from Cleanup and a false result from No both fall through to returning
            // null.
            if (chooseToLog == true)
            {
                var taskId = 0L;
                // The lambda is synchronous, so the category fetch blocks on GetResult. taskId is
                // captured and read after the wrapper returns.
                if (await AlrivanServices.DialogPresenter.ExecuteWithRetry(ResourceName.DataRingController_GetMsg.ToLocalized(), () =>
                {
                    // Skips the fetch when an earlier attempt already loaded the categories.
                    if (taskCategories == null)
                    {
                        var result = AlrivanServices.DataRing.GetAll<TaskCategory>(true).GetAwaiter().GetResult();
                        if (result.Success)
                        {
                            taskCategories = result.Data.ToList();
                        }
                    }

                    taskId = CreateTask();
                }))
                {
                    // A zero id is treated as a failed save and raises an exception instead of
                    // returning null.
                    return taskId == 0 ? throw new InvalidOperationException("Task not saved correctly") : taskId;
                }

                // Reached when ExecuteWithRetry returns false.
                return null;
            }

            return null;
        }

        private long CreateTask()
        {
            // The call is recorded as already finished: 100 percent complete, COMPLETED status,
            // and a completion time of now in UTC.
            const int completePercentage = 100;
            var editData = new List<EditField>
            {
                new EditField { FIELD_ID = "TITLE", STRING_VALUE = taskTitleLabel.Text },
                new EditField { FIELD_ID = "PERCENT_COMPLETE", DECIMAL_VALUE = completePercentage },
                new EditField { FIELD_ID = "STATUS", STRING_VALUE = "COMPLETED" },
                new EditField { FIELD_ID = "COMPLETED_DATE_UTC", DATE_VALUE = DateTime.UtcNow },
                new EditField { FIELD_ID = "DETAILS", STRING_VALUE = "<p>" + taskDescriptionLabel.Text + "</p>" },
                new EditField { FIELD_ID = "PRIORITY", STRING_VALUE = ((short)TaskPriority.Normal).ToString() },
                new EditField { FIELD_ID = "RESPONSIBLE_USER_ID", STRING_VALUE = AlrivanServices.UserSettings.UserID.ToString() },
                new EditField { FIELD_ID = "START_DATE", DATE_VALUE = dateTimeCallInitiated },
            };

            var phoneCallCategoryName = ResourceName.CallLogCategory_PhoneCall.ToLocalized();
            // Matches "PhoneCall", "Phone Call" or the localized category name, ignoring case. The
            // first active category that matches wins.
            var phoneCallStrings = new List<string> { "PhoneCall", "Phone Call", phoneCallCategoryName };
            var phoneCallCategory = taskCategories?.FirstOrDefault(x => phoneCallStrings.Contains(x.CATEGORY_NAME, StringComparison.OrdinalIgnoreCase) && x.ACTIVE);
            if (phoneCallCategory != null)
            {
                editData.Add(new EditField { FIELD_ID = "CATEGORY_ID", DECIMAL_VALUE = phoneCallCategory.CATEGORY_ID });
            }

            // PUBLICLY_VISIBLE is sent only when record permissions are enabled.
            if (SAL.Managers.PermissionsManager.RecordPermissionsEnabled)
            {
                // Negates the account's owner-only default. If AccountInfo or its settings are
                // null, the lifted result is null and ToString gives an empty string.
                var visibilityPublic = !AuthorizationService.AccountInfo?.DEFAULT_ITEM_VISIBILITY_SETTINGS?.TASKS_VISIBLE_OWNER_ONLY;
                editData.Add(new EditField { FIELD_ID = "PUBLICLY_VISIBLE", STRING_VALUE = visibilityPublic.ToString() });
            }

            // POST creates the task. Its RECORD_ID is used for the link and is also the value
            // CreateTask returns.
            var taskResult = API.SaveEdit(AlrivanServices.UserSettings.ApiKey, new FullObjectType(ObjectType.Task), HttpMethod.Post, editData);

            var linkData = new List<EditField> { new EditField { FIELD_ID = "LINK_CHILD_ID", DECIMAL_VALUE = calledEntityId } };
            // Links the new task to the called record, passing the entity id as LINK_CHILD_ID.
            API.SaveLinkEdit(AlrivanServices.UserSettings.ApiKey, new RelatedObject(ObjectType.Task, taskResult.RECORD_ID), new RelatedObject(calledEntityTypeName, calledEntityId), 0, linkData);

            return taskResult.RECORD_ID;
        }
    }
}
