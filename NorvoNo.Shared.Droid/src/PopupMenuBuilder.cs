/*
 * Builds a PopupMenu from menu metadata and uses each item's list index as its Android item id, so
 * a click maps straight back to the metadata. Separators are skipped. A click toggles a checkable
 * item and is then reported through the metadata. The handlers detach when the menu is dismissed.
 * The builder keeps only the last menu it built, so one builder should serve one popup at a time.
 */
using AndroidX.AppCompat.Widget;
using NorvoNo.Presentation;

namespace NorvoNo.Shared.Droid
{
	public class PopupMenuBuilder
	{
		MenuMetadata menu;

		public PopupMenu Create(MenuMetadata menu, Android.Content.Context context, Android.Views.View anchorView)
		{
			this.menu = menu;

			PopupMenu popup = new PopupMenu(context, anchorView);

			var androidMenu = popup.Menu;
			for (int i = 0; i < menu.Items.Count; i++)
			{
				var item = menu.Items[i];

				if (item.Kind == MenuItemKind.Separator)
					continue;

				if (item.Kind == MenuItemKind.Regular)
				{
					// The item id is the index i. Skipping separators leaves gaps in the ids but
					// keeps each id aligned with its metadata position.
					androidMenu.Add(0, i, 0, item.Text);
				}
				else if (item.Kind == MenuItemKind.Checkable)
				{
					androidMenu.Add(0, i, 0, item.Text).SetCheckable(true).SetChecked(item.IsChecked);
				}
			}

			popup.MenuItemClick += Menu_MenuItemClick;
			popup.DismissEvent += Menu_DismissEvent;

			return popup;
		}

		private void Menu_MenuItemClick(object sender, PopupMenu.MenuItemClickEventArgs e)
		{
			// The ItemId is the metadata index assigned in Create.
			var item = menu.Items[e.Item.ItemId];
			if (item.Kind == MenuItemKind.Checkable)
			{
				item.IsChecked = !item.IsChecked;
			}

			menu.InvokeItemClicked(item);
		}

		private void Menu_DismissEvent(object sender, PopupMenu.DismissEventArgs e)
		{
			e.Menu.MenuItemClick -= Menu_MenuItemClick;
			e.Menu.DismissEvent -= Menu_DismissEvent;
		}
	}
}
