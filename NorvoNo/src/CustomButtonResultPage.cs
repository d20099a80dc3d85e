/*
 * Dialog that reports a custom button's request. It shows a title built from the localized
 * custom-button text and the button's LABEL, then the result's MESSAGE text through a binding,
 * then an OK button that dismisses the dialog. Each of the three rows is sized to its content.
 */
using System;
using System.Collections.Generic;
using NorvoNo.BL;
using Xamarin.Forms;
using Newtonsoft.Json;
using CSharpForMarkup;

namespace NorvoNo
{
    //====================================================================================================
    internal class CustomButtonResultPage : DialogPage
    {
        private RequestResult result;
        //----------------------------------------------------------------------------------------------------------------------
        public CustomButtonResultPage(CustomButton customButton, RequestResult result)
        {
            // The result is also the binding context of the message label below.
            this.result = result;
            // Filled by Assign while the markup is built, so the title label can be adjusted after
            // the grid exists.
            Label labelControl;
            // Three auto rows, one each for title, message and button, so each row takes only the
            // height its child needs.
            Content =
                new Grid
                {
                    Padding = 10,
                    BackgroundColor = PresentationTheme.CustomAppTheme.ContentBackgroundColor,
                    RowDefinitions = DictRowHelpers.ToRowDefinitions(new Dictionary<int, GridLength>
                    {
                        { 0, GridLength.Auto },
                        { 1, GridLength.Auto },
                        { 2, GridLength.Auto }
                    }),
                    Children =
                    {
                          FormThemes.CreateDialogTitle($"{ResourceName.Details_CustomButton.ToLocalized()} - {customButton.LABEL}")
                        .Assign(out labelControl)
                        .Row(0),
                        new Label
                        {
                            BindingContext = result,
                            FontSize = 14,
                            HorizontalTextAlignment = TextAlignment.Center,
                            TextColor = PresentationTheme.CustomAppTheme.TextColorPrimary
                        }
                        .Row(1)
                        .Bind(Label.TextProperty, "MESSAGE"),
                        FormThemes.CreateDialogButton(ResourceName.Dialog_OK.ToLocalized())
                            .Tap(new Command(async () => await AlrivanServices.DialogPresenter.DismissFormsPageDialogAsync()))
                        .Row(2)
                    }
                };

            //--------------------------------------------------
            // Workaround re: maximum number of lines allowed for this label.
            // In theory MaxLines should have been set and enforced via markup, but it's not!
            //--------------------------------------------------
            labelControl.MaxLines = -1;
            // With unlimited lines from the previous line, word wrapping lets a long button label
            // spread over several lines instead of being cut off.
            labelControl.LineBreakMode = LineBreakMode.WordWrap;
        }
    }
}
