/*
 * Builds an editable row for one dated occasion: a name entry, a date picker, a remove button and
 * two yes/no toggles for a reminder and for yearly repeat, with a different layout on iOS than on
 * other platforms. On iOS the toggles are image buttons whose checkbox image comes from a binding
 * converter and whose commands flip the bound BOOLEAN_VALUE directly. On other platforms they are
 * Switch controls that write back through SwitchBehavior. The nested behaviors copy edits from the
 * entry, picker and switches onto the bound EntityField or EntityFieldSubvalue, then run the
 * parent's ModifiedCommand so the owner hears of every change.
 */
using CSharpForMarkup;
using Xamarin.Forms;
using NorvoNo.BL;
using System.Collections.Generic;
using System.Windows.Input;

namespace NorvoNo
{
	public class DateToRememberInputView : Grid
	{
		public DateToRememberInputView()
		{
			ColumnSpacing = 0;
			RowSpacing = 0;

			// The binding fills the text from STRING_VALUE of the binding context, and the
			// TextChangedBehavior added next writes each edit back and raises ModifiedCommand.
			occasionNameEntry = new Entry
			{
				Placeholder = ResourceName.FORM_DateToRemember_EnterName.ToLocalized(),
				FontSize = 16,
				TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
			}.Bind(Entry.TextProperty, nameof(EntityField.STRING_VALUE));

			occasionNameEntry.Behaviors.Add(new TextChangedBehavior());

			removeButton = new ImageButton
			{
				VerticalOptions = LayoutOptions.Center
			};

			occasionDatePicker = new DatePicker
			{
				MaximumDate = Constants.MaxDate,
				MinimumDate = Constants.MinDate,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Start,
				TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
				FontSize = 16
			}.Bind(DatePicker.DateProperty, nameof(EntityField.DATE_VALUE));

			occasionDatePicker.Behaviors.Add(new DateChangedBehavior());

			// On iOS the grid has five columns and three rows. The remove button, date picker and
			// chevron each span all three rows on the left, the name spans columns 3 and 4 of row
			// 0, and the two checkbox buttons sit in column 3 of rows 1 and 2 with their labels in
			// column 4.
			if (Device.RuntimePlatform == Device.iOS)
			{
				removeButton.WidthRequest = 45;
				removeButton.HeightRequest = 45;
				removeButton.Source = ImageSource.FromFile("deleteCircle.png");

				ColumnDefinitions = new Dictionary<int, GridLength>()
				{
					{ 0, GridLength.Auto},
					{ 1, GridLength.Star },
					{ 2, GridLength.Auto },
					{ 3, GridLength.Auto },
					{ 4, GridLength.Star },
				}.ToColumnDefinitions();

				RowDefinitions = new Dictionary<int, GridLength>()
				{
					{ 0, GridLength.Auto},
					{ 1, GridLength.Auto},
					{ 2, GridLength.Auto },
				}.ToRowDefinitions();

				Children.Add(removeButton.RowCol(row: 0, column: 0, rowSpan: 3));
				Children.Add(occasionDatePicker.RowCol(row: 0, column: 1, rowSpan: 3));				
				Children.Add(new Image
				{
					Source = SvgImageSource.FromSvgFile("chevron_right_black_24dp.svg",
						renderSize: new Size(24, 24),
						tint: PresentationTheme.CustomAppTheme.TextColorSecondary),
					VerticalOptions = LayoutOptions.Center,
					Margin = 10
				}.RowCol(row: 0, column: 2, rowSpan: 3));
				occasionNameEntry.Margin = FormThemes.EditItemViewThicknessRightOnly;
				Children.Add(occasionNameEntry.RowCol(row: 0, column: 3, colSpan: 2));
				// The image source binds to BOOLEAN_VALUE of the button's binding context, and the
				// converter turns true or false into one of two checkbox images.
				Children.Add(new ImageButton
				{
					Margin = new Thickness(0, 2, 5, 2),
					VerticalOptions = LayoutOptions.Start,
					WidthRequest = 25,
					HeightRequest = 25
				}
				.Bind(ImageButton.SourceProperty, "BOOLEAN_VALUE", BindingMode.Default, convert: (bool x) => GetImageButtonSource(x))
				.RowCol(row: 1, column: 3)
				.Assign(out reminderButton)
				);

				Children.Add(new Label
				{
					Text = ResourceName.FORM_DateToRemember_Reminder.ToLocalized(),
					TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
					FontSize = 16,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Start
				}.RowCol(1, 4, 1, 1));

				
				Children.Add(new ImageButton
				{
					Margin = new Thickness(0, 2, 5, 2),
					VerticalOptions = LayoutOptions.Center,
					WidthRequest = 25,
					HeightRequest = 25
				}
				.Bind(ImageButton.SourceProperty, "BOOLEAN_VALUE", BindingMode.Default, convert: (bool x) => GetImageButtonSource(x))
				.RowCol(row: 2, column: 3)
				.Assign(out repeatYearlyButton)
				);

				Children.Add(new Label
				{
					Text = ResourceName.FORM_DateToRemember_RepeatYearly.ToLocalized(),
					TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
					FontSize = 16,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Start
				}.RowCol(2, 4, 1, 1));

				// This must run after the Assign calls above, because those calls are what set
				// reminderButton and repeatYearlyButton.
				InitButtonCommand(reminderButton);
				InitButtonCommand(repeatYearlyButton);
			}
			else
			{
				// Outside iOS the rows alternate between content and separators: rows 0, 1, 3 and
				// 5 hold controls, and rows 2, 4 and 6 hold separator lines of fixed height.
				Padding = FormThemes.DetailViewThickness;
				removeButton.WidthRequest = 30;
				removeButton.HeightRequest = 30;
				removeButton.Source = Device.RuntimePlatform == Device.iOS ? ImageSource.FromFile("deleteCircle.png") : SvgImageSource.FromSvgIcon("close", new Size(24, 24), tint: PresentationTheme.CustomAppTheme.TextColorSecondary);
				RowDefinitions = new Dictionary<int, GridLength>
				{
					{ 0, GridLength.Auto},
					{ 1, GridLength.Auto},
					{ 2, new GridLength(FormThemes.SeparatorHeight)},
					{ 3, GridLength.Auto},
					{ 4, new GridLength(FormThemes.SeparatorHeight)},
					{ 5, GridLength.Auto},
					{ 6, new GridLength(FormThemes.SeparatorHeight)},
				}.ToRowDefinitions();

				ColumnDefinitions = new Dictionary<int, GridLength>
				{
					{0, GridLength.Star},
					{1, GridLength.Auto},
					{2, GridLength.Auto },
				}.ToColumnDefinitions();
				Children.Add(occasionNameEntry.RowCol(row: 0, column: 0, colSpan: 2));
				Children.Add(removeButton.RowCol(row: 0, column: 2));

				Children.Add(new Label
				{
					Padding = new Thickness(4, 0),
					Text = ResourceName.Common_Date.ToLocalized(),
					TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
					FontSize = 16,
					VerticalOptions = LayoutOptions.Center
				}.RowCol(row: 1, column: 0));

				occasionDatePicker.TextColor = PresentationTheme.CustomAppTheme.AccentColor;
				occasionDatePicker.Margin = 8;
				Children.Add(occasionDatePicker.RowCol(row: 1, column: 1));

				Children.Add(new BoxView { Color = PresentationTheme.CustomAppTheme.SeparatorLineColor }.RowCol(2, 0, 1, 2));

				Children.Add(new Label
				{
					Padding = new Thickness(4, 0),
					Text = ResourceName.FORM_DateToRemember_Reminder.ToLocalized(),
					TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
					FontSize = 16,
					VerticalOptions = LayoutOptions.Center
				}.RowCol(row: 3, column: 0));

				// The switch binds to the whole binding context through ".", and
				// ConvertEntityFieldSubvalue reduces it to on or off.
				Children.Add(
					new Switch
					{
						ThumbColor = PresentationTheme.CustomAppTheme.AccentColor,
						HorizontalOptions = LayoutOptions.End,
					}.Bind(Switch.IsToggledProperty, ".", BindingMode.Default, convert: (EntityFieldSubvalue entityFieldSubvalue) => ConvertEntityFieldSubvalue(entityFieldSubvalue))
					.RowCol(row: 3, column: 1)
					.Assign(out reminderSwitch)
				);

				reminderSwitch.Behaviors.Add(new SwitchBehavior());

				Children.Add(new BoxView { Color = PresentationTheme.CustomAppTheme.SeparatorLineColor }.RowCol(4, 0, 1, 2));

				Children.Add(new Label
				{
					Padding = new Thickness(4, 0),
					Text = ResourceName.FORM_DateToRemember_RepeatYearly.ToLocalized(),
					TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
					FontSize = 16,
					VerticalOptions = LayoutOptions.Center
				}.RowCol(5, 0));

				Children.Add(
					new Switch
					{
						ThumbColor = PresentationTheme.CustomAppTheme.AccentColor,
						HorizontalOptions = LayoutOptions.End,
					}.Bind(Switch.IsToggledProperty, ".", BindingMode.Default, convert: (EntityFieldSubvalue entityFieldSubvalue) => ConvertEntityFieldSubvalue(entityFieldSubvalue))
					.RowCol(5, 1)
					.Assign(out repeatYearlySwitch)
				);

				repeatYearlySwitch.Behaviors.Add(new SwitchBehavior());

				Children.Add(new BoxView { Color = PresentationTheme.CustomAppTheme.SeparatorLineColor }.RowCol(6, 0, 1, 2));
			}
		}

		/// <summary>
		/// Picks one of two image files for true and false. Both the binding converter and the tap
		/// command use it, so the two always agree on which image means which value.
		/// </summary>
		private ImageSource GetImageButtonSource(bool value)
		{
			return value ? ImageSource.FromFile("TaskCheckboxes-c-0@2x.png") :
			ImageSource.FromFile("TaskCheckboxes-i-0@2x.png");
		}

		/// <summary>
		/// Passes the button as its own command parameter so the command can read that button's
		/// BindingContext. ModifiedCommand runs after every tap, even when the context is not an
		/// EntityFieldSubvalue.
		/// </summary>
		private void InitButtonCommand(ImageButton imageButton)
		{
			imageButton.CommandParameter = imageButton;
			imageButton.Command = new Command<ImageButton>(x =>
			{
				if (x.BindingContext is EntityFieldSubvalue entityFieldSubvalue)
				{
					// A null value counts as false. A first tap on null gives true, and a tap on
					// true gives false.
					entityFieldSubvalue.BOOLEAN_VALUE = !entityFieldSubvalue.BOOLEAN_VALUE.GetValueOrDefault();
					// Sets the image directly after the toggle rather than waiting for the binding
					// to refresh the checkbox.
					x.Source = GetImageButtonSource(entityFieldSubvalue.BOOLEAN_VALUE.Value);
				}
				ModifiedCommand?.Execute(null);
			});
		}

		/// <summary>
		/// Gives false for a null subvalue and for a null BOOLEAN_VALUE, so only an explicit true
		/// turns the switch on.
		/// </summary>
		private bool ConvertEntityFieldSubvalue(EntityFieldSubvalue entityFieldSubvalue) => entityFieldSubvalue?.BOOLEAN_VALUE == true;

		public Entry OccasionEntry => occasionNameEntry;
		public ImageButton RemoveButton => removeButton;
		/// <summary>
		/// Only one branch of the constructor creates each control, so the field for the other
		/// platform stays null. These two properties return whichever control was built.
		/// </summary>
		public View ReminderView => Device.RuntimePlatform == Device.iOS ? (View)reminderButton : reminderSwitch;
		public View RepeatYearlyView => Device.RuntimePlatform == Device.iOS ? (View)repeatYearlyButton : repeatYearlySwitch;

		/// <summary>
		/// Whitespace counts as content here: a name of one space is not empty.
		/// </summary>
		public bool IsContentEmpty => string.IsNullOrEmpty(occasionNameEntry?.Text);

		public int MaxLength { get; set; }

		/// <summary>
		/// A bindable property, so the owning page can bind its own command. It defaults to null,
		/// and every caller uses ?. so nothing runs while it is unset.
		/// </summary>
		public static readonly BindableProperty ModifiedCommandProperty =
			BindableProperty.Create(nameof(ModifiedCommand), typeof(ICommand), typeof(DateToRememberInputView), default(ICommand), BindingMode.OneWay);

		public ICommand ModifiedCommand
		{
			get => (ICommand)GetValue(ModifiedCommandProperty);
			set => SetValue(ModifiedCommandProperty, value);
		}

		/// <summary>
		/// Copies each text change into STRING_VALUE, but only when the entry's binding context is
		/// an EntityField. It notifies only when the entry's direct parent is a
		/// DateToRememberInputView, as it is for the entry added by the constructor.
		/// </summary>
		public class TextChangedBehavior : Behavior<Entry>
		{
			protected override void OnAttachedTo(Entry bindable)
			{
				base.OnAttachedTo(bindable);
				bindable.TextChanged += Bindable_TextChanged;
			}

			private void Bindable_TextChanged(object sender, TextChangedEventArgs e)
			{
				if (sender is Entry entry)
				{
					if (entry.BindingContext is EntityField entityField)
					{
						entityField.STRING_VALUE = e.NewTextValue;
						if (entry.Parent is DateToRememberInputView dateToRememberInputView)
						{
							dateToRememberInputView.ModifiedCommand?.Execute(null);
						}
					}
				}
			}

			/// <summary>
			/// Removes the handler that OnAttachedTo added, so a detached entry no longer writes to
			/// its old binding context.
			/// </summary>
			protected override void OnDetachingFrom(Entry bindable)
			{
				base.OnDetachingFrom(bindable);
				bindable.TextChanged -= Bindable_TextChanged;
			}
		}

		/// <summary>
		/// Reacts to DateSelected, which fires once a date is picked, and stores the new date in
		/// DATE_VALUE of the bound EntityField.
		/// </summary>
		public class DateChangedBehavior : Behavior<DatePicker>
		{
			protected override void OnAttachedTo(DatePicker bindable)
			{
				base.OnAttachedTo(bindable);
				bindable.DateSelected += Bindable_DateSelected;
			}

			private void Bindable_DateSelected(object sender, DateChangedEventArgs e)
			{
				if (sender is DatePicker datePicker)
				{
					if (datePicker.BindingContext is EntityField entityField)
					{
						entityField.DATE_VALUE = e.NewDate;
						if (datePicker.Parent is DateToRememberInputView dateToRememberInputView)
						{
							dateToRememberInputView.ModifiedCommand?.Execute(null);
							// Runs after the owner is notified and forces the grid to lay out its
							// children again, so the picker's new text can change the size of its
							// column.
							dateToRememberInputView.ForceLayout();
						}
					}
				}
			}

			protected override void OnDetachingFrom(DatePicker bindable)
			{
				base.OnDetachingFrom(bindable);
				bindable.DateSelected -= Bindable_DateSelected;
			}
		}

		/// <summary>
		/// Copies the switch state into BOOLEAN_VALUE of the bound EntityFieldSubvalue, then
		/// notifies the parent view in the same way as the other behaviors.
		/// </summary>
		public class SwitchBehavior : Behavior<Switch>
		{
			protected override void OnAttachedTo(Switch bindable)
			{
				base.OnAttachedTo(bindable);
				bindable.Toggled += Bindable_Toggled;
			}

			private void Bindable_Toggled(object sender, ToggledEventArgs e)
			{
				if (sender is Switch switchControl)
				{
					if (switchControl.BindingContext is EntityFieldSubvalue entityFieldSubvalue)
					{
						entityFieldSubvalue.BOOLEAN_VALUE = switchControl.IsToggled;
						if (switchControl.Parent is DateToRememberInputView dateToRememberInputView)
						{
							dateToRememberInputView.ModifiedCommand?.Execute(null);
						}
					}
				}
			}

			/// <summary>
			/// Removes the Toggled handler added when the behavior was attached.
			/// </summary>
			protected override void OnDetachingFrom(Switch bindable)
			{
				base.OnDetachingFrom(bindable);
				bindable.Toggled -= Bindable_Toggled;
			}
		}

		/// <summary>
		/// The constructor sets all of these fields. On iOS it sets only the two image buttons and
		/// leaves the switches null, and on other platforms it does the reverse.
		/// </summary>
		private Entry occasionNameEntry;
		private ImageButton removeButton;
		private DatePicker occasionDatePicker;
		private ImageButton reminderButton;
		private ImageButton repeatYearlyButton;
		private Switch reminderSwitch;
		private Switch repeatYearlySwitch;
	}
}
