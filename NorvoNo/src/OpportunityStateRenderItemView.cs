/*
 * Shows an opportunity's title above a coloured state badge, followed by a fixed localized help
 * label. Setting State stores the raw value and looks it up in the custom resources'
 * opportunity-state table. When a description is found, it is shown with colours picked by
 * matching the raw value case-insensitively in the two colour helpers. Otherwise the raw value is
 * shown as-is, in white on black.
 */
using System;
using CSharpForMarkup;
using Xamarin.Forms;
using NorvoNo.BL;
using NorvoNo.Presentation;

namespace NorvoNo
{
    /// <summary>
    /// Renders the title and the state of an opportunity.
    /// </summary>
    public class OpportunityStateRenderItemView: EntityRenderItemView
    {
        /// <summary>
        /// Assigned once in the constructor through Assign; Title reads and writes its Text
        /// directly.
        /// </summary>
        private readonly Label titleLabel;
        /// <summary>
        /// The state badge: every State set rewrites its text, background colour and text colour
        /// together, so no colour is left over from an earlier state.
        /// </summary>
        private readonly Label valueLabel;

        /// <summary>
        /// Constructor
        /// </summary>
        public OpportunityStateRenderItemView()
        {
            // A vertical stack with the title first, then a column flex layout holding the badge
            // and the help label; PaddingsForDetailView pads the whole stack.
            Content = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children =
                {
                    new Label
                    {
                        TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,
                        HorizontalOptions = LayoutOptions.Start,
                    }.Font(size: 14)
                    .Assign(out titleLabel),

                    new FlexLayout
                    {

                        FlowDirection = FlowDirection.LeftToRight,
                        AlignContent = FlexAlignContent.Start,
                        Direction = FlexDirection.Column,
                        Children =
                        {
                            new Label
                            {
                                // Padding keeps the badge background wider than its text, so the
                                // colour reads as a badge rather than a highlight.
                                HorizontalOptions = LayoutOptions.Start,
                                TextColor = Color.White,
                                Padding = new Thickness(5, 2)
                            }.Font(size: 14)
                            .Margins(0,0,5,0)
                            .Assign(out valueLabel),
                            new Label {
                                TextColor = PresentationTheme.CustomAppTheme.AccentColor,
                                Text = NorvoNo.ResourceName.HELP.ToLocalized()
                            }.Font(size: 14).Margin(2)

                        }
                    }
                }
            }.PaddingsForDetailView();
        }

        /// <summary>
        /// Title of the view
        /// </summary>
        public string Title { get => titleLabel.Text; set => titleLabel.Text = value; }

        // Cache of the state value.
        private string state;
        /// <summary>
        /// State value as found in the object.
        /// When a description exists for the state, it is shown with the state's background and text colors;
        /// otherwise the raw value is shown in white on black.
        /// </summary>
        public string State
        {
            get => state;
            set
            {
                // Cached before the lookup, so the getter returns the raw value, not the shown
                // description.
                state = value;

                // The lookup uses the raw value, while the colour helpers upper-case it. For
                // example, "won" with its own description entry still gets the WON colours.
                if (AlrivanServices.CustomResources.OpportunityState.TryGetValue(value, out string description))
                {
                    valueLabel.BackgroundColor = GetStateBackgroundColor(value);
                    valueLabel.TextColor = GetStateTextColor(value);
                    valueLabel.Text = description;
                }
                else
                {
                    valueLabel.Text = value;
                    valueLabel.BackgroundColor = Color.Black;
                    valueLabel.TextColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Only SUSPENDED gets black text; every other value, including null and unknown states,
        /// falls to white, so the listed white cases match the default.
        /// </summary>
        private Color GetStateTextColor(string value)
        {
            switch (value?.ToUpperInvariant())
            {
                case "OPEN":
                case "WON":
                case "LOST":
                case "ABANDONED":
                    return Color.White;
                case "SUSPENDED":
                    return Color.Black;
                default:
                    return Color.White;
            }
        }

        private Color GetStateBackgroundColor(string value)
        {
            switch (value?.ToUpperInvariant())
            {
                case "OPEN":
                    return Color.FromHex("#167ef9"); // Blue
                case "WON":
                    return Color.FromHex("0BB325"); // Green
                case "LOST":
                case "ABANDONED":
                    return Color.FromHex("fd3d3d"); // red
                case "SUSPENDED":
                    return Color.FromHex("fada79"); // yellow
                default:
                    // A state that has a description but is none of the five listed names shows
                    // white text with no background fill.
                    return Color.Transparent;
            }
        }
    }
}
