/*
 * Provides a form row with a title, a check box, an optional help icon and an error view. When the
 * box is toggled, CheckedChanged gets the new value, then Edited fires, then any error message is
 * cleared. Create builds a row and subscribes a handler. Cleanup detaches the internal handler and
 * drops all subscribers. On iOS a separator can be drawn in the second grid row.
 */
using System;
using System.Collections.Generic;
using CSharpForMarkup;
using Xamarin.Forms;
using NorvoNo.Presentation;
using DataTemplate = Xamarin.Forms.DataTemplate;
using Xamarin.CommunityToolkit.Effects;

namespace NorvoNo
{
    public class BooleanEditRenderItemView : EntityRenderItemView, IEditable, IErrorMessageView, ICleanable
    {
        Label titleView;
        CheckBox valueView;

        /// <summary>
        /// IsChecked is set in the initializer before valueChanged is subscribed, so the starting
        /// value is never reported to valueChanged.
        /// </summary>
        public static BooleanEditRenderItemView Create(string title, bool isChecked, Action<bool> valueChanged, string automationId = null, bool includeSeparator = true)
        {
            var view = new BooleanEditRenderItemView(includeSeparator)
            {
                Title = title,
                IsChecked = isChecked,
                AutomationId = automationId
            };
            if (valueChanged != null)
                view.CheckedChanged += valueChanged;
            return view;
        }

        EditFieldHelpView editFieldHelpView;
        EditFieldErrorView editFieldErrorView;

        Grid grid;

        public BooleanEditRenderItemView(bool includeSeparator = true) : base()
        {
            Content = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<int, GridLength>
                {
                    { 0, GridLength.Auto },
                    { 1, new GridLength(FormThemes.SeparatorHeight, GridUnitType.Absolute) }
                }),
                ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<Column, GridLength>
                {
                    { Column.Title, GridLength.Star },
                    { Column.Value, GridLength.Auto },
                    { Column.HelpIcon, GridLength.Auto }
                }),
                Children =
                {
                    new Label
                    {
                        VerticalTextAlignment = TextAlignment.Center,
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary
                    }.CenterV().Margin(0).Font(size: FormThemes.EditTitleTextSize).Assign(out titleView).Row(0, 1).Col(Column.Title),
                    new CheckBox
                    {
                        Color = PresentationTheme.CustomAppTheme.AccentColor
                    }.Margin(0).Font(size: 16).FillExpandH().Assign(out valueView).Col(Column.Value),
                    new EditFieldHelpView { IsVisible = false }.CenterV().Right().Assign(out editFieldHelpView).Col(Column.HelpIcon),
                    new EditFieldErrorView { IsVisible = false }.CenterV().Right().Assign(out editFieldErrorView)
                },
            }.Padding(FormThemes.EditItemViewThickness).FillExpandH().Assign(out grid);
            valueView.CheckedChanged += ValueView_CheckedChanged;
            // Row 1 always reserves FormThemes.SeparatorHeight. On other platforms, or when
            // includeSeparator is false, that row stays empty but keeps its height.
            if (Device.RuntimePlatform == Device.iOS && includeSeparator)
                grid.Children.Add(new BoxView { Color = PresentationTheme.CustomAppTheme.SeparatorLineColor }.RowCol(1, 0, 1, 2));
        }

        /// <summary>
        /// The order matters: value subscribers run first, then Edited, then the error is cleared.
        /// A handler that sets ErrorMessage therefore has its message wiped.
        /// </summary>
        void ValueView_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            CheckedChanged?.Invoke(e.Value);
            Edited?.Invoke(this);
            ErrorMessage = null;
        }

        /// <summary>
        /// After this, toggling the check box raises nothing, including the handler that Create
        /// added.
        /// </summary>
        public void Cleanup()
        {
            valueView.CheckedChanged -= ValueView_CheckedChanged;
            Edited = null;
            CheckedChanged = null;
        }
        public bool IsChecked
        {
            get => valueView.IsChecked;
            set => valueView.IsChecked = value;
        }
        public event Action<bool> CheckedChanged;

        public event Action<IEditable> Edited;

        /// <summary>
        /// Re-announces the current value without toggling, in the same order as a real change.
        /// </summary>
        public void InvokeCheckedChanged()
        {
            CheckedChanged?.Invoke(IsChecked);
            Edited?.Invoke(this);
            ErrorMessage = null;
        }

        public string Title
        {
            get => titleView.Text;
            // The help view gets the same title, so its help shows the field name.
            set { titleView.Text = value; editFieldHelpView.Title = value; }
        }

        /// <summary>
        /// A null or empty message hides the error view; any other text shows it.
        /// </summary>
        public string ErrorMessage { get => editFieldErrorView.ErrorMessage; set { editFieldErrorView.IsVisible = !string.IsNullOrEmpty(value); editFieldErrorView.ErrorMessage = value; } }

        /// <summary>
        /// Sets both the row and the check box, so the box itself also stops taking input.
        /// </summary>
        public bool IsEnabled { get => base.IsEnabled; set { base.IsEnabled = value; valueView.IsEnabled = value; } }

        /// <summary>
        /// The help icon appears only when there is non-empty help text.
        /// </summary>
        public string HelpText { get => editFieldHelpView.HelpText; set { editFieldHelpView.HelpText = value; editFieldHelpView.IsVisible = !string.IsNullOrEmpty(value); } }

        public Label TitleView => titleView;

        public CheckBox ValueView => valueView;

        public Grid ContentGrid => grid;

        /// <summary>
        /// The enum values (Title 0, Value 1, HelpIcon 2) are the column indices passed to
        /// ToColumnDefinitions and Col.
        /// </summary>
        private enum Column
        {
            Title,
            Value,
            HelpIcon
        }
    }
}
