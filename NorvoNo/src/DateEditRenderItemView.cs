/*
 * Builds a labeled date or date-time field around a custom picker. It has a title row, a value row
 * holding the picker with help and required indicators, an error view, and a row for the device
 * time zone. The CreateDate and CreateDateTime factories convert the incoming value for display.
 * They also attach a behavior that converts picked values back before calling the supplied
 * callback. The setters for the value, time editing and time zone flag call
 * SetTitleAndTimeZoneOpacity, which hides the title until a value exists and shows the time zone
 * only for a time-editable field with a value.
 */
using System;
using System.Collections.Generic;
using CSharpForMarkup;
using Xamarin.Forms;

namespace NorvoNo
{
    public class DateEditRenderItemView : EditRenderItemView, IErrorMessageView, IRequiredFieldView
    {
        Label titleView;
        EditFieldHelpView editFieldHelpView;
        EditFieldErrorView editFieldErrorView;
        AlrivanDateTimePicker dateTimePicker;
        Label timeZoneLabel;
        EditFieldRequiredIndicatorView editFieldRequiredView;

        bool showTimeZone;

        public static DateEditRenderItemView CreateDate(
            string title,
            DateTime? dateTimeValue = null,
            Action<DateTime?> changeAction = null,
            bool showTimeZone = true,
            bool isTimeEditable = false,
            bool allowNullDate = false,
            DateTime? defaultDateTime = null,
            string automationId = null,
            bool minimumToToday = false)
        {
            // Time-editable inputs are treated as UTC and shown in local time: a stored 09:00
            // becomes 11:00 on a device at UTC+2. Date-only inputs keep their clock value and are
            // only relabeled as local, so their day cannot shift.
            if (isTimeEditable)
            {
                dateTimeValue = dateTimeValue.HasValue ? System.DateTime.SpecifyKind(dateTimeValue.Value, DateTimeKind.Utc).ToLocalTime() : (DateTime?)null;
            }
            else
            {
                dateTimeValue = dateTimeValue.HasValue ? System.DateTime.SpecifyKind(dateTimeValue.Value, DateTimeKind.Local) : (DateTime?)null;
            }

            // Several of these setters refresh title opacity and time zone visibility, so the view
            // matches the final settings once the initializer completes.
            var view = new DateEditRenderItemView
            {
                Title = title,
                DateTime = dateTimeValue,
                IsTimeEditEnabled = isTimeEditable,
                ShowTimeZone = showTimeZone,
                Placeholder = title,
                AllowNullDate = allowNullDate,
                AutomationId = automationId,
            };

            // Picked values are converted back for the callback. With time editing on, the local
            // value goes to UTC and through Truncate with a one-minute span; otherwise only the
            // date part is kept. A cleared picker passes null. Without a changeAction, the
            // behavior gets no command.
            view.DateTimePicker.Behaviors.Add(new DateTimeChangedBehavior
            {
                Command = changeAction != null ? new Command <DateTime?>(date =>
                {
                    DateTime? destDate = null;
                    if (date.HasValue)
                    {
                        // Reads the view's current flag, so changing IsTimeEditEnabled after
                        // creation also changes the conversion. The factory argument is only a
                        // fallback.
                        if (view?.IsTimeEditEnabled ?? isTimeEditable)
                        {
                            destDate = date.Value.ToUniversalTime().Truncate(TimeSpan.FromMinutes(1));
                        }
                        else
                        {
                            destDate = date.Value.Date;
                        }
                    }

                    changeAction?.Invoke(destDate);
                }) : null
            });

            if (defaultDateTime.HasValue)
            {
                view.DefaultDateTime = defaultDateTime.Value;
            }
            // Allows only today or later, by the device's local date at creation; the limit does
            // not move if the view stays open past midnight.
            if (minimumToToday)
            {
                view.DateTimePicker.MinimumDate = System.DateTime.Today;
            }
            return view;
        }

        /// <summary>
        /// Uses the same conversions as CreateDate, but always attaches a command even without a
        /// callback, and has no minimum date option.
        /// </summary>
        public static DateEditRenderItemView CreateDateTime(
            string title,
            DateTime? dateTimeValue = null,
            Action<DateTime?> changeAction = null,
            bool showTimeZone = true,
            bool isTimeEditable = false,
            bool allowNullDate = false,
            DateTime? defaultDateTime = null,
            string automationId = null)
        {
            if (isTimeEditable)
            {
                dateTimeValue = dateTimeValue.HasValue ? System.DateTime.SpecifyKind(dateTimeValue.Value, DateTimeKind.Utc).ToLocalTime() : (DateTime?)null;
            }
            else
            {
                dateTimeValue = dateTimeValue.HasValue ? System.DateTime.SpecifyKind(dateTimeValue.Value, DateTimeKind.Local) : (DateTime?)null;
            }

            var view = new DateEditRenderItemView
            {
                Title = title,
                DateTime = dateTimeValue,
                IsTimeEditEnabled = isTimeEditable,
                ShowTimeZone = showTimeZone,
                Placeholder = title,
                AllowNullDate = allowNullDate,
                AutomationId = automationId,
            };

            view.DateTimePicker.Behaviors.Add(new DateTimeChangedBehavior
            {
                Command = new Command<DateTime?>(date =>
                {
                    DateTime? destDate = null;
                    if (date.HasValue)
                    {
                        if (view?.IsTimeEditEnabled ?? isTimeEditable)
                        {
                            destDate = date.Value.ToUniversalTime().Truncate(TimeSpan.FromMinutes(1));
                        }
                        else
                        {
                            destDate = date.Value.Date;
                        }
                    }

                    changeAction?.Invoke(destDate);
                })
            });

            if (defaultDateTime.HasValue)
            {
                view.DefaultDateTime = defaultDateTime.Value;
            }
            return view;
        }

        public DateEditRenderItemView()
        {
            // Rows come from the Row enum, each sized to its content. The error view gets its row
            // after construction because the row depends on the platform.
            Content = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<Row, GridLength>
                    {
                        { Row.Title, GridLength.Auto },
                        { Row.Value, GridLength.Auto },
                        { Row.TimeZone, GridLength.Auto }
                    }),
                Children = {
                    new Label
                        {
                            TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                        }
                        .Margin(0)
                        .Font(size: FormThemes.EditTitleTextSize)
                        .FillExpandH()
                        .Assign(out titleView)
                        .Row(Row.Title),
                    EntityRenderItemView.CreateValueRow(new AlrivanDateTimePicker
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        BindingContext = this
                    }.Assign(out dateTimePicker),
                    out editFieldHelpView, out _, out editFieldRequiredView)
                    .Row(Row.Value),
                    new EditFieldErrorView
                    {
                        IsVisible = false
                    }
                    .CenterV()
                    .Right()
                    .Assign(out editFieldErrorView),
                    new Label
                        {
                            TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                            Text = TimeZone
                        }
                        .Margin(0)
                        .Font(size: FormThemes.EditTitleTextSize)
                        .FillExpandH()
                        .Assign(out timeZoneLabel)
                        .Row(Row.TimeZone)
                        .AddBehavior(new TimeZoneChangedBehavior
                        {
                            Command = new Command(() =>
                            {
                                // Re-reads TimeZone, which is computed on every read, each time
                                // the behavior reports a change.
                                if (timeZoneLabel != null)
                                {
                                    timeZoneLabel.Text = TimeZone;
                                }
                            })
                        })
                }
            }.Padding(FormThemes.EditItemViewThickness).FillExpandH();

            // Ties the picker's height constraint to the height its DateLabel requests when
            // measured with unbounded width and the parent's height.
            RelativeLayout.SetHeightConstraint(dateTimePicker, Constraint.RelativeToParent(p => dateTimePicker.DateLabel.Measure(double.PositiveInfinity, p.Height).Request.Height));

            // On iOS the error view spans the title and value rows, and the picker uses bold text
            // with a tertiary placeholder color. On other platforms the error view sits in the
            // value row only.
            if (Device.RuntimePlatform == Device.iOS)
            {
                dateTimePicker.FontAttributes = FontAttributes.Bold;
                dateTimePicker.PlaceholderColor = PresentationTheme.CustomAppTheme.TextColorTertiary;
                editFieldErrorView.Row(Row.Title, 2);
            }
            else
            {
                editFieldErrorView.Row(Row.Value);
            }

            // Keeps the title and time zone label in step with values picked in the picker, which
            // do not pass through the DateTime setter.
            dateTimePicker.Behaviors.Add(new DateTimeChangedBehavior
            {
                Command = new Command<DateTime?>(x =>
                {
                    SetTitleAndTimeZoneOpacity(x);
                })
            });
            // Applies the visibility state for the picker's starting value.
            SetTitleAndTimeZoneOpacity(DateTime);
        }

        /// <summary>
        /// The title drops to zero opacity without a value, keeping its space while the picker's
        /// placeholder shows the title text. The time zone label is taken out of layout unless time
        /// editing is on and a value is set.
        /// </summary>
        void SetTitleAndTimeZoneOpacity(DateTime? dateTime)
        {
            titleView.Opacity = dateTime.HasValue ? 1 : 0;
            timeZoneLabel.IsVisible = dateTimePicker.IsTimeEditEnabled && dateTime.HasValue;
        }

        enum Row
        {
            Title,
            Value,
            TimeZone
        }

        /// <summary>
        /// A single title feeds both the visible label and the help view.
        /// </summary>
        public string Title
        {
            get => titleView.Text;
            set
            {
                titleView.Text = value;
                editFieldHelpView.Title = value;
            }
        }

        public string Placeholder
        {
            get => dateTimePicker.Placeholder;
            set => dateTimePicker.Placeholder = value;
        }

        public AlrivanDateTimePicker DateTimePicker => dateTimePicker;

        /// <summary>
        /// Writes through to the picker, then refreshes title and time zone visibility for the new
        /// value.
        /// </summary>
        public DateTime? DateTime
        {
            get => dateTimePicker.DateTime;
            set
            {
                dateTimePicker.DateTime = value;
                SetTitleAndTimeZoneOpacity(value);
            }
        }

        public DateTime? DefaultDateTime
        {
            get => dateTimePicker.DefaultDateTime;
            set => dateTimePicker.DefaultDateTime = value;
        }

        public bool IsTimeEditEnabled
        {
            get => dateTimePicker.IsTimeEditEnabled;
            set
            {
                dateTimePicker.IsTimeEditEnabled = value;
                SetTitleAndTimeZoneOpacity(DateTime);
            }
        }

        /// <summary>
        /// Stores the flag and refreshes title and time zone visibility for the current value.
        /// </summary>
        public bool ShowTimeZone
        {
            get => showTimeZone;
            set
            {
                showTimeZone = value;
                SetTitleAndTimeZoneOpacity(DateTime);
            }
        }

        public bool AllowNullDate
        {
            get => dateTimePicker.AllowNullDate;
            set => dateTimePicker.AllowNullDate = value;
        }

        /// <summary>
        /// Null or empty help text hides the help view; any other text shows it.
        /// </summary>
        public string HelpText
        {
            get => editFieldHelpView.HelpText;
            set
            {
                editFieldHelpView.HelpText = value;
                editFieldHelpView.IsVisible = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// Null or empty hides the error view; the message is assigned after visibility is set.
        /// </summary>
        public string ErrorMessage
        {
            get => editFieldErrorView.ErrorMessage;
            set
            {
                editFieldErrorView.IsVisible = !string.IsNullOrEmpty(value);
                editFieldErrorView.ErrorMessage = value;
            }
        }

        /// <summary>
        /// Computed from the device on every read, so it follows the current time zone rather than
        /// the one at construction.
        /// </summary>
        public string TimeZone
        {
            get => AlrivanServices.DeviceUtilities.GetTimeZoneFullName();
        }

        /// <summary>
        /// Reports and toggles the required indicator, and sets the error view's margin to match
        /// whether the indicator is shown.
        /// </summary>
        public bool IsRequired
        {
            get => editFieldRequiredView.IsVisible;
            set
            {
                editFieldRequiredView.IsVisible = value;
                editFieldErrorView.Margin = FormThemes.EditRenderItemErrorMargin(value);
            }
        }
    }
}
