/*
 * Builds a vertical list of file attachments under a title label. Each field gets one padded row
 * showing its string value beside a file-type icon. Rows whose field refers to a record with a
 * positive ID open that file's details when tapped; all other rows do nothing on tap.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL;
using Xamarin.Forms;
using NorvoNo.Reference;
using CSharpForMarkup;

namespace NorvoNo
{
    public class TitleFileAttachmentsView : EntityRenderItemView
    {
        public TitleFileAttachmentsView(EntityRenderItem entityRenderItem)
        {
            // One file object type serves every row, both for drawing the icon and as the type
            // passed to navigation.
            var fullObjectType = new FullObjectType(ObjectType.File);

            var labelAndValuesLayout = new StackLayout
            {
                Padding = new Thickness(0, FormThemes.DetailViewThickness.Top, 0, 0),
                Spacing = 0,
                Children = {
                    new Label {TextColor = PresentationTheme.CustomAppTheme.TextColorSecondary,  Text = entityRenderItem.RENDER_ITEM_LABEL, Padding = new Thickness(FormThemes.DetailViewThickness.Left, 0, FormThemes.DetailViewThickness.Right, 0) }.Font(14).Row(0, 1).Col(0,1)
                }
            };

            // An empty FIELDS list leaves only the title label.
            for (int j = 0; j < entityRenderItem.FIELDS.Count; j++)
            {
                var field = entityRenderItem.FIELDS[j];
                // Each row gets half of the theme's top and bottom padding, so adjacent rows are
                // separated by the sum of those halves.
                labelAndValuesLayout.Children.Add(new ContentView
                {
                    Padding = new Thickness(FormThemes.DetailViewThickness.Left, (FormThemes.DetailViewThickness.Top / 2), FormThemes.DetailViewThickness.Right, FormThemes.DetailViewThickness.Bottom / 2),
                    Content = new Grid
                    {
                        ColumnDefinitions = new Dictionary<int, GridLength> { { 0, GridLength.Star }, { 1, GridLength.Auto } }.ToColumnDefinitions(),
                        Children = {
                        new Label { TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary, FontSize = 14, Text = field.STRING_VALUE }.RowCol(0,0,1,1),
                        new Image { WidthRequest=30, HeightRequest=30, Source = fullObjectType.ToIconImageSource(PresentationTheme.CustomAppTheme.TextColorSecondary) }.RowCol(0,1,1,1)
                    }
                    }
                }.ConditionalTap(field.RECORD_VALUE?.RECORD_ID > 0, new Command(async () =>
                {
                    // A missing RECORD_VALUE makes the tap condition compare null with 0, which is
                    // false. So RECORD_VALUE is never null when this runs.
                    await Navigation.NavigateToDetails(fullObjectType, field.RECORD_VALUE.RECORD_ID);
                })));
            }

            Content = labelAndValuesLayout;

        }
    }
}
