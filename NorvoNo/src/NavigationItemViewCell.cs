/*
 * Builds one navigation drawer row as a three-column grid holding an icon, a bold title and an
 * optional add button that runs the item's RightActionCommand. The icon binds to IconColor, but
 * its converter reads ObjectName and Icon from the current BindingContext, so the image is rebuilt
 * with the new colour when IconColor changes. The add button's image is set again on every binding
 * context change.
 */
using NorvoNo.BL;
using CSharpForMarkup;
using Xamarin.Forms;
using System;
using Xamarin.Essentials;
using static CSharpForMarkup.DictRowHelpers;
using static NorvoNo.NavigationDrawerItemDataTemplate;
using ColType = System.Collections.Generic.Dictionary<NorvoNo.NavigationDrawerItemDataTemplate.ItemCol, Xamarin.Forms.GridLength>;

namespace NorvoNo
{
	public class NavigationItemViewCell : ViewCell
	{
		/// <summary>
		/// Kept as a field so OnBindingContextChanged can set its source after the grid is built.
		/// </summary>
		ImageButton addButton;
		public NavigationItemViewCell()
		{
			View = new Grid
			{
				RowSpacing = 0,
				ColumnSpacing = 0,
				ColumnDefinitions = new ColType
				{
					{ItemCol.Icon, GridLength.Auto},
					{ItemCol.Text, GridLength.Star},
					{ItemCol.Action, GridLength.Auto}
				}.ToColumnDefinitions(),
				Children = {
				new Image {WidthRequest = 24, HeightRequest = 24}
					.Bind(Image.SourceProperty, nameof(NavigationDrawerItemViewModel.IconColor), BindingMode.OneWay, (Color x) => ConvertIcon(x))
					.Bind(Element.AutomationIdProperty, nameof(NavigationDrawerItemViewModel.AutomationId))
					.Margins(10, 0, 10, 0)
					.Col(ItemCol.Icon)
					.CenterExpandV(),
				new Label
				{
					FontSize = 16, FontAttributes = FontAttributes.Bold, AutomationId = Reference.AutomationIds.NavigationElement_Title,
					LineBreakMode = LineBreakMode.TailTruncation
				}
					.Bind(Label.TextProperty, nameof(NavigationDrawerItemViewModel.LabelText))
					.Bind(Label.TextColorProperty, nameof(NavigationDrawerItemViewModel.TextColor))
					.Margins(10, 0, 0, 0)
					.Col(ItemCol.Text)
					.CenterExpandV()
					.LeftExpand(),
				new ImageButton
				{
					BackgroundColor = Color.Transparent, 
					WidthRequest = 24, 
					HeightRequest = 24, 
					AutomationId = Reference.AutomationIds.NavigationElement_AddButton
				}.Assign(out addButton)
					.Bind(VisualElement.IsVisibleProperty, nameof(NavigationDrawerItemViewModel.ShowRightActionButton))
					.Bind(ImageButton.CommandProperty, nameof(NavigationDrawerItemViewModel.RightActionCommand))
					.Col(ItemCol.Action)
				}
			}.FillExpandH().Paddings(20, 5, 15, 5);
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			// Because the source is rebuilt here, the tint follows the theme's ToolbarItemColor at
			// the time the context changes.
			addButton.Source = SvgImageSource.FromSvgFile("add_black_24dp.svg", new Size(24, 24), tint: PresentationTheme.CustomAppTheme.ToolbarItemColor);
		}

		ImageSource ConvertIcon(Color color)
		{
			// ObjectName wins over Icon. A context of another type, or one with neither value set,
			// gives null and no icon.
			if (BindingContext is NavigationDrawerItemViewModel viewModel)
			{
				if (viewModel.ObjectName != null)
					return new FullObjectType(viewModel.ObjectName).ToIconImageSource(color);
				if (viewModel.Icon != null)
					return SvgImageSource.FromSvgIcon(viewModel.Icon, new Size(24, 24), tint: color);
			}
			return null;
		}
	}
}
