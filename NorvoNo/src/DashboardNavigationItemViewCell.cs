/*
 * Builds the dashboard row of a navigation drawer as a Xamarin.Forms cell: a three-column grid
 * holding a home icon, a bold localized label and a notifications button with a small accent dot.
 * Label color, button visibility and command, and dot visibility come from bindings on the cell's
 * binding context. The two icon images are set in code, tinted with the theme's drawer item color,
 * each time that context changes.
 */
using NorvoNo.Reference;

using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Shapes;

using CSharpForMarkup;

namespace NorvoNo
{
    public class DashboardNavigationItemViewCell : ViewCell
    {
        /// <summary>
        /// Captured through Assign during construction so OnBindingContextChanged can replace their
        /// image sources later.
        /// </summary>
        Image homeIcon;
        ImageButton notificationsButton;

        public DashboardNavigationItemViewCell()
        {
            // Icon and action columns size to their content and the text column takes the
            // remaining width. The RelativeLayout lets the 10x10 dot overlap the button: its x is
            // parent width minus 12, so at the requested width of 24 it sits at x 12, y 2,
            // covering the button's top right corner.
            View = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                ColumnDefinitions = DictRowHelpers.ToColumnDefinitions(new Dictionary<NavigationDrawerItemDataTemplate.ItemCol, GridLength> {
                    { NavigationDrawerItemDataTemplate.ItemCol.Icon, GridLength.Auto },
                    { NavigationDrawerItemDataTemplate.ItemCol.Text, GridLength.Star },
                    { NavigationDrawerItemDataTemplate.ItemCol.Action, GridLength.Auto }
                    }),
                Children =
                {
                    new Image { WidthRequest = 24, HeightRequest = 24 }
                        .Assign(out homeIcon)
                        .Margins(left: 10, right: 10)
                        .Col(NavigationDrawerItemDataTemplate.ItemCol.Icon)
                        .CenterExpandV(),
                    new Label {
                        FontSize = 16,
                        Text = ResourceName.Dashboard.ToLocalized(),
                        FontAttributes = FontAttributes.Bold,
                        LineBreakMode = LineBreakMode.TailTruncation,
                    }
                        .Bind(Label.TextColorProperty, nameof(NavigationDrawerItemViewModel.TextColor))
                        .Col(NavigationDrawerItemDataTemplate.ItemCol.Text)
                        .Margins(left: 10)
                        .CenterExpandV()
                        .LeftExpand(),
                    new RelativeLayout { WidthRequest = 24, HeightRequest = 24, Padding = 0, Margin = 0 }
                        .Col(NavigationDrawerItemDataTemplate.ItemCol.Action)
                        .AddChild (
                            new ImageButton { Source = SvgImageSource.FromSvgFile("notifications_black_24dp.svg", new Size(24, 24), tint: PresentationTheme.CustomAppTheme.DrawerItemColor), WidthRequest = 24, HeightRequest = 24, BackgroundColor = Color.Transparent, AutomationId = AutomationIds.NavigationElement_NotificationsIcon }
                                .Assign(out notificationsButton)
                                .Bind(VisualElement.IsVisibleProperty, nameof(NavigationDrawerItemViewModel.ShowRightActionButton))
                                .Bind(ImageButton.CommandProperty, nameof(NavigationDrawerItemViewModel.RightActionCommand))
                            )
                        .AddChild(
                            new Ellipse { WidthRequest = 10, HeightRequest = 10, Fill = new SolidColorBrush(PresentationTheme.CustomAppTheme.AccentColor) }
                                .Bind(VisualElement.IsVisibleProperty, nameof(NavigationDrawerDashboardItemViewModel.HasNewNotifications)),
                            Constraint.RelativeToParent(p => p.Width - 12),
                            Constraint.Constant(2),
                            Constraint.Constant(10),
                            Constraint.Constant(10)
                        )
                }
            }.Paddings(20, 5, 15, 5).FillExpandH().CenterExpandV();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Android receives a resource name without an extension, while other platforms receive
            // a png file name. The tint color is read from the theme at the time of this call.
            homeIcon.Source = TintedImageSource.FromFile(Device.RuntimePlatform == Device.Android ? "ic_home_white_24dp" : "ic_home_white.png", PresentationTheme.CustomAppTheme.DrawerItemColor);
            // Rebuilds the button image with the drawer item color read now, replacing the source
            // set in the constructor.
            notificationsButton.Source = SvgImageSource.FromSvgFile("notifications_black_24dp.svg", new Size(24, 24), tint: PresentationTheme.CustomAppTheme.DrawerItemColor);
        }

    }
}
