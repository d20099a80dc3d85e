/*
 * A list row that shows a task's checkbox icon, title, subtitle and a side date, all bound by name
 * to the ListHeader set as its BindingContext. A RelativeLayout centres the icon vertically and
 * places the text grid just to its right. Tapping the icon asks the server to flip the task's
 * completion. Only after that call succeeds is the ICON value changed locally and a change
 * notification raised, so the binding reruns ConvertIconToSource and swaps the image.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL;
using Xamarin.Forms;
using CSharpForMarkup;
using NorvoNo.SAL;
using NorvoNo.SAL.RecordEditors;


namespace NorvoNo
{
	public class TaskEntityItemViewCell : ViewCell
	{
		public TaskEntityItemViewCell()
		{
			FormsViewExtensions.FixIosListViewCellTapHighlight(this);
			Height = FormThemes.TitleCardHeightTall;

			// The icon's Y is half the leftover height: a 72-high row with a 40 AvatarSize gives
			// (72 - 40) / 2 = 16. The grid's Y is worked out the same way from its own measured
			// height.
			View =
				new RelativeLayout()
				{
					VerticalOptions = LayoutOptions.Fill
				}
					.Margin(15, 0, 0, 0)
					.HorizontalFillAndExpand()
					.AddChild(new Image()
						  .Margin(Device.RuntimePlatform == Device.iOS ? 13 : 5)
						  .Height(FormThemes.AvatarSize)
						  .Width(FormThemes.AvatarSize)
						  .Aspect(Aspect.AspectFit)
						  .Assign(out Image taskIconImage)
						  .Bind(Image.SourceProperty, $"{nameof(ListHeader.ICON)}", BindingMode.OneWay, new Func<IconValue, ImageSource>(ConvertIconToSource)), null,
						Constraint.RelativeToParent(parent=> (parent.Height - FormThemes.AvatarSize) / 2),
						Constraint.Constant(FormThemes.AvatarSize),
						Constraint.Constant(FormThemes.AvatarSize))
					.AddChild(
						new Grid()
							.Margin(0)
							.Padding(0)
							.RowSpacing(0)
							.ColumnSpacing(5)
							.VerticalCenter()
							.RowDefinitions(new Dictionary<int, GridLength> {
								{0, GridLength.Auto},
								{1, GridLength.Auto}
							})
							.ColumnDefinitions(new Dictionary<int, GridLength> {
								{0, GridLength.Star},
								{1, GridLength.Auto}
							})
							.Children(new View[] {
								new Label(){
									// The title fills both columns of row 0, while row 1 splits a
									// star-width subtitle from an auto-width date. The IsVisible
									// converters hide empty title and subtitle labels, which lets
									// their auto rows collapse.
									FontSize = FormThemes.ListItemTitleSize,
									TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary,
									LineBreakMode = LineBreakMode.TailTruncation,
								}
								.RowCol(0, 0, 1, 2)
								.Bind(Label.TextProperty, $"{nameof(ListHeader.TITLE)}", converter: new FieldValueToStringConverter())
								.Bind(VisualElement.IsVisibleProperty, $"{nameof(ListHeader.TITLE)}", converter: new FieldValueIsVisibleConverter()),

								new Label(){
									FontSize = FormThemes.ListItemSubTitleSize,
									TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
									LineBreakMode = LineBreakMode.TailTruncation,
								}
								.RowCol(1, 0, 1, 1)
								.Bind(Label.TextProperty, $"{nameof(ListHeader.SUBTITLE)}", converter: new FieldValueToStringConverter())
								.Bind(VisualElement.IsVisibleProperty, $"{nameof(ListHeader.SUBTITLE)}", converter: new FieldValueIsVisibleConverter()),

								new Label()
								{
									Padding = new Thickness(0,0,5,0),
									FontSize = FormThemes.ListItemSubTitleSize,
									TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
									LineBreakMode = LineBreakMode.TailTruncation,
									HorizontalOptions = LayoutOptions.End
								}
								.RowCol(1, 1, 1, 1)
								.Bind(Label.TextProperty, $"{nameof(ListHeader.SIDE_DETAIL)}", BindingMode.Default, new Func<FieldValue, string>(x => x?.DATE_VALUE?.ToListDateString()))
							})
							.Assign(out Grid itemsGrid),
					Constraint.RelativeToView(taskIconImage, (parent, sibling) => sibling.X + FormThemes.AvatarSize + 5),
					Constraint.RelativeToParent((parent) => (parent.Height - itemsGrid.Measure(parent.Width, parent.Height).Request.Height) / 2),
					Constraint.RelativeToView(taskIconImage,
						(parent, sibling) => parent.Width -sibling.X - sibling.Width - sibling.Margin.Left - sibling.Margin.Right - (Device.RuntimePlatform == Device.iOS ? 30 : 5)),
					null);

			// Only the icon carries the tap recognizer, so taps elsewhere on the row are left to
			// the list's own item handling.
			taskIconImage.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command(OnTaskTapped)
			});
		}

		async void OnTaskTapped()
		{
			// A row may have no ListHeader context, or a different type, and then a tap does
			// nothing.
			var listHeader = BindingContext as ListHeader;
			if (listHeader != null) 
			{
				// The requested state is the inverse of the current one, so both false and null
				// become true.
				var completed = listHeader.ICON.ACTIVITY_COMPLETED != true;
				var success = false;

				// The delegate may run more than once on retry; each run sends the same inverse of
				// the original state.
				await AlrivanServices.DialogPresenter.ExecuteWithRetry(null, delegate
				{
					// Change online
					success = TaskRecordEditor.SetTaskCompletedOnline(listHeader.ID, completed);
				});

				// If the online change never reports success, the local state stays as it was and
				// the icon does not change.
				if (success) 
				{ 
					listHeader.ICON.ACTIVITY_COMPLETED = completed;
					// ICON is changed in place, so the binding does not pick it up on its own;
					// this notification makes it read ICON again.
					listHeader.NotifyPropertyChanged(nameof(listHeader.ICON));
				}
			}
		}

		/// <summary>
		/// A null icon value or a null completion flag shows the unchecked image. iOS uses bundled
		/// PNG files, while other platforms use a named image tinted with the primary text colour.
		/// </summary>
		ImageSource ConvertIconToSource(IconValue iconValue)
		{
			if (iconValue?.ACTIVITY_COMPLETED == true) {
				return Device.RuntimePlatform == Device.iOS ? 
					ImageSource.FromFile("TaskCheckboxes-c-0.png") : 
					TintedImageSource.FromFile("btn_check_on_holo_light", PresentationTheme.CustomAppTheme.TextColorPrimary);
			}
			else
			{
				return Device.RuntimePlatform == Device.iOS ?
					ImageSource.FromFile("TaskCheckboxes-i-0.png") :
					TintedImageSource.FromFile("btn_check_off_holo_light", PresentationTheme.CustomAppTheme.TextColorPrimary);
			}
		}
	}
}
