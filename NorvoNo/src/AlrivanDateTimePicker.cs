/*
 * Shows a nullable date and an optional time as text in a two-column grid of EditLabel views, with
 * the date label on the left and the time label on the right. Setting DateTime or
 * IsTimeEditEnabled through their CLR setters stores the value, re-renders the label text in
 * UpdateValue and raises DateSelected. Changes that arrive through SetValue or bindings reach
 * UpdateValue through OnPropertyChanged instead, and they raise no event. UpdateValue always ends
 * by working out again which labels are visible and how many columns the date label spans.
 */
using CSharpForMarkup;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using static CSharpForMarkup.DictRowHelpers;

namespace NorvoNo
{
    public class AlrivanDateTimePicker : Grid
    {
        /// <summary>
        /// Holds the selected value. Null means no date is chosen, and UpdateValue then sets the
        /// label text to null.
        /// </summary>
        public static readonly BindableProperty DateTimeProperty = BindableProperty.Create(nameof(DateTime),
            typeof(DateTime?), typeof(AlrivanDateTimePicker));

        public static readonly BindableProperty PlaceholderColorProperty = BindableProperty.Create(nameof(PlaceholderColor),
            typeof(Color), typeof(AlrivanDateTimePicker));


        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder),
         typeof(string), typeof(AlrivanDateTimePicker));

        public static readonly BindableProperty IsTimeEditEnabledProperty = BindableProperty.Create(nameof(IsTimeEditEnabled),
            typeof(bool), typeof(AlrivanDateTimePicker));

        public static readonly BindableProperty AllowNullDateProperty =
            BindableProperty.Create(nameof(AllowNullDate), typeof(bool), typeof(AlrivanDateTimePicker));

        /// <summary>
        /// Backing field for ForceZeroPadding, which is a plain property rather than a bindable
        /// one.
        /// </summary>
        private bool forceZeroPadding;

        /// <summary>
        /// DateSender => null if not set
        /// </summary>
        public event EventHandler<DateTime?> DateSelected;

        public AlrivanDateTimePicker()
        {
            // Two equal star columns, with the date in column 0 and the time in column 1. Column
            // spans are adjusted later by SetTimeLabelIsVisible.
            ColumnDefinitions = (new Dictionary<int, GridLength>()
            {
                { 0, GridLength.Star },
                { 1, GridLength.Star }
            }).ToColumnDefinitions();

            DateLabel = new EditLabel
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontSize = 16,
                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
            };

            // This starting visibility is replaced at the end of the constructor by
            // SetTimeLabelIsVisible. That method also requires time editing to be on and DateTime
            // to be non-null.
            TimeLabel = new EditLabel
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontSize = 16,
                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
                IsVisible = Device.RuntimePlatform == Device.Android
            };

            Children.Add(DateLabel, 0, 0);
            Children.Add(TimeLabel, 1, 0);

            // IsTimeEditEnabled is still false here because its bindable property was created
            // without a default. So the time label starts hidden and the date label spans both
            // columns.
            SetTimeLabelIsVisible(IsTimeEditEnabled);
        }

        public EditLabel DateLabel { get; private set; }
        public EditLabel TimeLabel { get; private set; }

        public FontAttributes FontAttributes 
        { 
            get => DateLabel.FontAttributes;
            // Both labels share one style, and the getter reads only the date label.
            set { DateLabel.FontAttributes = TimeLabel.FontAttributes = value; } 
        }

        public bool IsTimeEditEnabled
        {
            get => (bool)GetValue(IsTimeEditEnabledProperty);
            set
            {
                // Visibility is updated before the value is stored. Then UpdateValue and the event
                // run with the current DateTime, so DateSelected fires even though the date itself
                // did not change.
                SetTimeLabelIsVisible(value);
                SetValue(IsTimeEditEnabledProperty, value);
                SetValue(DateTimeProperty, DateTime);
                UpdateValue();
                DateSelected?.Invoke(this, DateTime);
            }
        }

        private void SetTimeLabelIsVisible(bool value)
        {
            //hide for iOS => picker only shows time, not date
            TimeLabel.IsVisible = value && Device.RuntimePlatform == Device.Android && DateTime != null;
            // On iOS with time editing on, the time label is hidden, so the date label spans 2
            // columns and holds the combined date-time text. On Android with a date set, each
            // label takes 1 column.
            DateLabel.SetValue(ColumnSpanProperty, TimeLabel.IsVisible ? 1 : 2);
            InvalidateLayout();
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set
            {
                SetValue(PlaceholderProperty, value);
                // Only the date label shows the placeholder text. The time label gets the
                // placeholder colour but no text.
                DateLabel.Placeholder = value;
                UpdateValue();
            }
        }

        public Color PlaceholderColor
        {
            get => (Color)GetValue(PlaceholderColorProperty);
            set
            {
                SetValue(PlaceholderColorProperty, value);
                DateLabel.PlaceholderColor = value;
                TimeLabel.PlaceholderColor = value;
            }
        }

        public DateTime? DateTime
        {
            get => (DateTime?)GetValue(DateTimeProperty);
            set
            {
                SetValue(DateTimeProperty, value);
                UpdateValue();
                DateSelected?.Invoke(this, value);
            }
        }

        public bool AllowNullDate { get; set; }

        public Color TextColor
        {
            get => DateLabel.TextColor;
            set => DateLabel.TextColor = TimeLabel.TextColor = value;
        }

        public double FontSize
        {
            get => DateLabel.FontSize;
            set => DateLabel.FontSize = TimeLabel.FontSize = value;
        }

        public DateTime? MinimumDate { get; set; }

        public DateTime? MaximumDate { get; set; }

        public DateTime? DefaultDateTime { get; set; }

        /// <summary>
        /// With DateTime null and DefaultDateTime null, this returns the current local time. A set
        /// DateTime always wins over both fallbacks.
        /// </summary>
        public DateTime DateTimeOrNow => DateTime ?? DefaultDateTime ?? System.DateTime.Now;

        private void UpdateValue()
        {
            // Android puts the date and the time in separate labels, using the value as stored.
            // Other platforms combine both in the date label.
            if (IsTimeEditEnabled)
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    DateLabel.Text = DateTime?.ToEditDateString();
                    TimeLabel.Text = DateTime?.ToEditTimeString();
                }
                else
                {
                    // On non-Android platforms date and time share one label; both parts
                    // are converted to local time, so the date matches the
                    // shown time.
                    DateLabel.Text = DateTime == null ? null : $"{DateTime.Value.ToLocalTime().ToEditDateString()} {DateTime.Value.ToLocalTime().ToEditTimeString()}";
                }
            }
            else
            {
                // Without time editing only the date part is shown, and the call below hides the
                // time label.
                DateLabel.Text = DateTime?.ToEditDateString();
            }

            SetTimeLabelIsVisible(IsTimeEditEnabled);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // This catches changes made through SetValue or bindings, which skip the CLR setters
            // above, so the text still follows the value.
            if (propertyName == DateTimeProperty.PropertyName || propertyName == IsTimeEditEnabledProperty.PropertyName)
            {
                UpdateValue();
            }
        }

        public bool ForceZeroPadding
        {
            get => forceZeroPadding;
            set
            {
                forceZeroPadding = value;
                // Copies the flag to both labels. The field keeps the value for the getter.
                DateLabel.ForceZeroPadding = TimeLabel.ForceZeroPadding = value;
            }
        }
    }
}
