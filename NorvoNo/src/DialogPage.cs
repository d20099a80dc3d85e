/*
 * Presents content as a centered dialog over a page-wide backdrop. The page's own Content and
 * BackgroundColor are hidden by members that forward to an inner ContentView, which leaves the
 * page-level background free to act as the shadow. ShowBackgroundShadow and HideBackgroundShadow
 * animate that backdrop between initialColor and shadowColor. LayoutChildren sizes and centers the
 * inner view using DialogPadding and KeyboardOffset.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using CSharpForMarkup;
using NorvoNo.Reference;

namespace NorvoNo
{
	public class DialogPage : ContentPage
	{
		const int animationDuration = 100;

		const int maxWidth = 400;

		static readonly Color initialColor = Color.FromHex("#01000000");

		static readonly Color shadowColor = Color.FromHex("#80000000");

		public static readonly BindableProperty DialogPaddingProperty =
			BindableProperty.Create(nameof(DialogPadding), typeof(Thickness), typeof(DialogPage), null, BindingMode.TwoWay);

		public static readonly BindableProperty KeyboardOffsetProperty = BindableProperty.Create(nameof(KeyboardOffset), typeof(double), typeof(DialogPage), null, BindingMode.TwoWay);

		ContentView innerContent;

		public DialogPage()
		{
			AutomationId = AutomationIds.FormsPageDialog;

			base.Content = new ContentView
			{
				AutomationId = AutomationIds.FormsPageDialog,
				VerticalOptions = LayoutOptions.Center
			}.Assign(out innerContent);

			base.BackgroundColor = initialColor;
		}

		public LayoutOptions VerticalOptions {
			get { return innerContent.VerticalOptions; }
			set { innerContent.VerticalOptions = value; }
		}

		new public View Content {
			get { return innerContent.Content; }
			set { innerContent.Content = value; }
		}

		new public Color BackgroundColor {
			get { return innerContent.BackgroundColor; }
			set { innerContent.BackgroundColor = value; }
		}

		public Thickness DialogPadding {
			get { return (Thickness)GetValue(DialogPaddingProperty); }
			set { SetValue(DialogPaddingProperty, value); }
		}

		public double KeyboardOffset {
			get { return (double)GetValue(KeyboardOffsetProperty); }
			set { SetValue(KeyboardOffsetProperty, value); }
		}

		public Task ShowBackgroundShadow()
		{
			// The setter writes base.BackgroundColor, which is the backdrop, and not the inner
			// view's color that the hiding BackgroundColor property exposes.
			return this.ColorTo(initialColor, shadowColor, c => base.BackgroundColor = c, length: animationDuration);
		}

		public Task HideBackgroundShadow()
		{
			return this.ColorTo(shadowColor, initialColor, c => base.BackgroundColor = c, length: animationDuration);
		}

		protected override void LayoutChildren(double x, double y, double width, double height)
		{
			Thickness padding = DialogPadding;

			double centerX = width / 2;
			// Subtracting KeyboardOffset lifts the center above the keyboard; for example, a
			// height of 600 with an offset of 100 gives a centerY of 250.
			double centerY = (height - KeyboardOffset) / 2;

			width -= padding.Left + padding.Right;
			// Width is capped at maxWidth after the padding is removed, so a width of 800 with 20
			// on each side becomes 760 and then 400.
			width = Math.Min(width, maxWidth);

			if (Device.RuntimePlatform == Device.Android)
			{
				// Android  uses pan because it resizes window when keyboard shows.
				height -= padding.Top + padding.Bottom; 
			} else {
				height -= padding.Top + padding.Bottom + KeyboardOffset;
			}

			x = centerX - (width / 2);
			// With padding of 20 on every side and an offset of 100, the non-Android height is 460
			// and y is 20. On Android the height is 560 and y is -30.
			y = centerY - (height / 2);

			base.LayoutChildren(x, y, width, height);
		}
	}
}
