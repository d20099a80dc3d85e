/*
 * Base for settings screens. The constructor places a single zero-spacing vertical StackLayout
 * inside a ScrollView as the page content, and subclasses build their screen by appending headers
 * and rows to it in display order. Each header is also kept in a list so UpdateColors can recolour
 * it on iOS. The row factories fix a child order that callers index into, such as label then
 * switch.
 */
using NorvoNo.Reference;
using System.Collections.Generic;
using Xamarin.Forms;
using CSharpForMarkup;
using System;

namespace NorvoNo
{
    public abstract class SettingsPageBase : ContentPage, ICleanable
    {
        /// <summary>
        /// Protected so subclasses can clear its children to rebuild the whole screen.
        /// </summary>
        protected StackLayout stackLayout;
        /// <summary>
        /// Filled by AddHeader and read only by UpdateColors.
        /// </summary>
        List<Label> headers;

        public SettingsPageBase()
        {
            headers = new List<Label>();

            this.SetSafeAreas();
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;

            var scrollView = new ScrollView
            {
                Content = new StackLayout {
                    Spacing = 0,
                    Margin = 0
                }.Assign(out stackLayout)
            };
            scrollView.Margin = 0;
            ((Layout)scrollView.Content).Padding = 0;
            Content = scrollView;
        }

        /// <summary>
        /// Does nothing here; subclasses may override it.
        /// </summary>
        public virtual void Cleanup()
        {
        }

        protected bool IsIOS => Device.RuntimePlatform == Device.iOS;
        protected bool IsAndroid => Device.RuntimePlatform == Device.Android;
        public IDialogPresenter DialogPresenter => AlrivanServices.DialogPresenter;

        /// <summary>
        /// On platforms other than iOS, headers keep the transparent background that AddHeader gave
        /// them, so only the page background changes.
        /// </summary>
        public virtual void UpdateColors()
        {
            BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor;

            if (IsIOS)
            {
                headers.ForEach(x => x.BackgroundColor = PresentationTheme.CustomAppTheme.SectionHeaderBackgroundColor);
            }
        }

        protected void AddElement(View view)
        {
            stackLayout.Children.Add(view);
        }

        protected void AddHeader(ResourceName title)
        {
            AddHeader(title.ToLocalized());
        }

        /// <summary>
        /// iOS headers get a section background and normal weight, while other platforms get a
        /// transparent background and bold text. Both use the accent text colour.
        /// </summary>
        protected void AddHeader(string title)
        {
            var headerElement = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = IsIOS ? PresentationTheme.CustomAppTheme.SectionHeaderBackgroundColor : Color.Transparent,
                FontAttributes = IsIOS ? FontAttributes.None : FontAttributes.Bold,
                TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                FontSize = 16,
                Padding = FormThemes.SettingsHeaderThickness,
                Text = title
            };

            this.headers.Add(headerElement);
            AddElement(headerElement);
        }

        /// <summary>
        /// Adds one label per string in list order; an empty list gives an empty padded group.
        /// </summary>
        protected View CreateTextGroupElement(List<string> items, string automationId = null)
        {
            var groupElement = new StackLayout { Children = { }, Spacing = 0 };
            groupElement.AutomationId = automationId;
            groupElement.Margin = 0;
            groupElement.Padding = FormThemes.SettingsViewThickness;
            foreach (var text in items)
            {
                groupElement.Children.Add(new Label { TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary, Text = text });
            }
            return groupElement;
        }

        /// <summary>
        /// The label sits at Children[0] and the Switch at Children[1], and callers cast by these
        /// indices. The callback fires on each Toggled event, and a null callback is skipped.
        /// </summary>
        protected StackLayout CreateBooleanInputElement(string title, bool isChecked, Action<bool> valueChanged, string automationId = null)
        {
            var element = new StackLayout { Orientation = StackOrientation.Horizontal };
            element.Padding = FormThemes.SettingsViewThickness;
            element.AutomationId = automationId;
            element.Children.Add(new Label {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Text = title,
                TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
            });
            element.Children.Add(new Switch { IsToggled = isChecked }.Assign(out var toggle));

            // On Android only, the thumb uses the accent colour and the on-track uses a more
            // transparent accent.
            if (IsAndroid)
            {
                toggle.ThumbColor = PresentationTheme.CustomAppTheme.AccentColor;
                toggle.OnColor = PresentationTheme.CustomAppTheme.AccentColor.WithTransparency(128);
            }

            toggle.Toggled += (s, e) =>
            {
                valueChanged?.Invoke(e.Value);
            };
            return element;
        }
    }
}
