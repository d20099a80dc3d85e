/*
 * Android renderer for the floating action button view. It wraps a Material floating action button
 * in a frame and places it at the bottom-end corner with a margin. When an element is set, its SVG
 * icon is applied and a click handler is attached. The handler is detached when the element is
 * replaced or the renderer is disposed. With one toolbar item, a click runs that item's command
 * directly. With several, it shows a menu of the items and runs the chosen one. The element's own
 * command, if any, is then run as well.
 */
using System;
using System.Linq;
using AndroidX.AppCompat.App;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Google.Android.Material.FloatingActionButton;
using Android.Graphics.Drawables;
using NorvoNo.ViewModels;
using AndroidX.Fragment.App;
using Context = Android.Content.Context;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.FloatingActionButtonView), typeof(NorvoNo.Shared.Droid.FloatingActionButtonViewRenderer))]

namespace NorvoNo.Shared.Droid
{
	public class FloatingActionButtonViewRenderer : ViewRenderer<FloatingActionButtonView, Android.Widget.FrameLayout>
	{
		private FloatingActionButton floatingActionButton;
		public FloatingActionButtonViewRenderer(Context context) : base(context) { }

		protected override Android.Widget.FrameLayout CreateNativeControl()
		{
			floatingActionButton = new FloatingActionButton(Context);
			floatingActionButton.SetAutomationId(Element?.AutomationId);
			floatingActionButton.UpdateColorWithTheme();
			floatingActionButton.SetBackgroundColor(PresentationTheme.CustomAppTheme.ToolbarBackgroundColor.ToAndroid());
			// The 16 is in density-independent units and ToPixels converts it, so at density 2 the
			// margin is 32 pixels on each side.
			int margin = (int)Context.ToPixels(16);
			var container = new Android.Widget.FrameLayout(Context);
			var parameters = new Android.Widget.FrameLayout.LayoutParams(Android.Views.ViewGroup.LayoutParams.WrapContent, Android.Views.ViewGroup.LayoutParams.WrapContent);
			parameters.SetMargins(margin, margin, margin, margin);
			parameters.Gravity = Android.Views.GravityFlags.End | Android.Views.GravityFlags.Bottom;
			container.AddView(floatingActionButton, parameters);
			return container;
		}

		protected override void OnElementChanged(ElementChangedEventArgs<FloatingActionButtonView> e)
		{
			base.OnElementChanged(e);
			if (e.OldElement != null && floatingActionButton != null)
			{
				floatingActionButton.Click -= Control_Click;
			}

			// CreateNativeControl also assigns the floatingActionButton field, so the button is
			// created only when there is no control yet and is reused on later element changes.
			if (Control == null)
			{
				SetNativeControl(CreateNativeControl());
			}
			if (e.NewElement != null)
			{
				if (e.NewElement.IconImageSource is SvgImageSource imageSource && !string.IsNullOrEmpty(imageSource.SvgName))
				{
					floatingActionButton.SetImageDrawable(imageSource.GetDrawableFromFile(Context));
				}
				floatingActionButton.Click += Control_Click;
			}
		}

		/// <summary>
		/// Routes the id to the inner button once it exists. Before that, the base behaviour
		/// applies.
		/// </summary>
		protected override void SetAutomationId(string id)
		{
			if (floatingActionButton != null)
			{
				floatingActionButton.SetAutomationId(id);
			}
			else
			{
				base.SetAutomationId(id);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && Control != null)
			{
				floatingActionButton.Click -= Control_Click;
				floatingActionButton = null;
			}
			base.Dispose(disposing);
		}

		private async void Control_Click(object sender, EventArgs e)
		{
			if (Context is FormsAppCompatActivity activity)
			{
				// Only an array is accepted. An empty array, or any other collection type, skips
				// the toolbar items and goes straight to the element's command.
				if (Element?.ToolbarItems is ToolbarItem[] toolbarItems && toolbarItems.Any())
				{
					if (toolbarItems.Length == 1)
					{
						toolbarItems[0].Command?.Execute(null);
					}
					else
					{
						// The lambda captures index and increments it, so the options get 0, 1, 2
						// and so on in toolbar order. ToList runs this exactly once, and those
						// positions are later used to index back into toolbarItems.
						int index = 0;
						var actionItems = toolbarItems.Select(x => new ActionOption(index++, x.Text)
						{
							AutomationId = Element?.AutomationId,
						}).ToList();
						// Drawables stay aligned with the toolbar items by position, and an item
						// without an icon gives a null entry.
						var drawables = toolbarItems.Select(x =>
						{
							return x.IconImageSource?.GetDrawableFromFile(Context);
						}).ToArray();

						// A non-null result is one of the indexes assigned above, so 1 selects
						// toolbarItems[1]. A null result runs no toolbar command.
						var selected = await FloatingActionButtonHelper.ShowFloatingActionMenu(activity.SupportFragmentManager, floatingActionButton, actionItems, drawables);
						if (selected != null)
						{
							var selectedToolbarItem = toolbarItems[selected.Value];
							selectedToolbarItem.Command?.Execute(null);
						}
					}
				}
			}
			Element?.Command?.Execute(null);
		}
	}
}
