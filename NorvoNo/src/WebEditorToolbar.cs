/*
 * Builds a horizontal formatting toolbar whose buttons sit in a horizontally scrolling row.
 * Subclasses create buttons with CreateButton, add them to optionsStackLayout, and may append a
 * fixed Done button. Named buttons are remembered so UpdateToolbar can highlight the ones whose
 * names appear in a status string. Done hides the keyboard, then runs the bindable DoneCommand.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using CSharpForMarkup;
using static NorvoNo.AlrivanServices;
using Xamarin.Forms;

namespace NorvoNo
{
	public class WebEditorToolbar : StackLayout
	{
		/// <summary>
		/// Maps a button name to its button, used only for highlighting.
		/// </summary>
		private Dictionary<String, ImageButton> buttonsMap;
		public static readonly BindableProperty DoneCommandProperty =
			BindableProperty.Create("DoneCommand", typeof(ICommand), typeof(WebEditorToolbar));

		/// <summary>
		/// CreateButton only builds a button, so subclasses add each returned view here themselves.
		/// </summary>
		protected StackLayout optionsStackLayout;

		public WebEditorToolbar ()
		{
			buttonsMap = new Dictionary<string, ImageButton> ();

			Padding = 0;
			Margin = 0;
			Spacing = 0;

			this.BackgroundColor = PresentationTheme.CustomAppTheme.SectionHeaderBackgroundColor;
			this.Orientation = StackOrientation.Horizontal;
			this.Children.Add (
					new ScrollView {
						Margin = new Thickness(FormThemes.FroalaToolbarHorizontalPadding,0,0,0),
						Padding = 0,
						Orientation = ScrollOrientation.Horizontal,
						HorizontalOptions = LayoutOptions.FillAndExpand,
						Content = new StackLayout{
							Padding = 0,
							Margin = 0,
							Spacing = 0,
                            Orientation = StackOrientation.Horizontal,									
						}.Assign(out optionsStackLayout)
					});
		}

		protected View CreateButton(String name,Action action,String svgFileName = null, String iconName = null, String fileName = null, string automationId = null)
		{
			// Later sources win: fileName overrides iconName, which overrides svgFileName; with
			// none given, the button has no image.
			ImageSource iconSource = null;

			if (!string.IsNullOrEmpty(svgFileName)) {
				iconSource = SvgImageSource.FromSvgFile (svgFileName, renderSize: new Size(24, 24), tint: PresentationTheme.CustomAppTheme.RichTextToolbarIconColor);
			}
			if (!string.IsNullOrWhiteSpace (iconName)) {
				iconSource = SvgImageSource.FromSvgIcon (iconName, renderSize: new Size(24, 24), tint: PresentationTheme.CustomAppTheme.RichTextToolbarIconColor);
			}
			if (!string.IsNullOrEmpty (fileName))
			{
				iconSource = TintedImageSource.FromFile(fileName, PresentationTheme.CustomAppTheme.RichTextToolbarIconColor);
			}

            var item = new ImageButton () {
                Command = new Command (action),
                Padding = FormThemes.FroalaToolbarButtonPadding,
                Source = iconSource,
                AutomationId = automationId
			};		

			// Unnamed buttons are never highlighted, and a repeated name keeps only the newest
			// button.
			if (!string.IsNullOrEmpty (name)) {
				buttonsMap[name] = item;

			}

			return item;
		}

		protected void AddDoneButton()
		{
			// Added to the outer stack after the scroll view, so Done stays at the right edge
			// while the options scroll.
			Children.Add (
					new Button {
						Margin = new Thickness(0,0,FormThemes.FroalaToolbarHorizontalPadding,0),
						FontAttributes = Device.RuntimePlatform == "iOS" ? FontAttributes.Bold : FontAttributes.None,
						Text = ResourceName.DONE.ToLocalized(),
						Command = new Command(DismissKeyboard)
					});
		}

		private void DismissKeyboard()
		{
			KeyboardHelper.HideKeyboard ();
			// Skipped when no command is bound; the keyboard is hidden either way.
			DoneCommand?.Execute (null);
		}

		public void UpdateToolbar(String items)
		{
			foreach (var o in buttonsMap) {
				// A substring test: with items "bold,italic", buttons named "bold" and "italic"
				// get the touch colour, and any key contained in the text, such as "old", matches
				// too.
				o.Value.BackgroundColor = items.Contains (o.Key) ? PresentationTheme.CustomAppTheme.TouchEffectColor : Color.Default;
			}
		}

		public ICommand DoneCommand { 
			get{
				return (ICommand) GetValue(DoneCommandProperty);
			}
			set{
				SetValue (DoneCommandProperty, value);
			}
		}
	}
}
