/*
 * Base page for searchable screens. The constructor adds a search toolbar item tagged with a
 * per-instance GUID as its automation name. Subclasses override empty virtual search hooks, and
 * the page tracks an action-mode flag, raising ActionModeChanged only while it is the top page of
 * its navigation stack.
 */
using System;
using Xamarin.Forms;
using System.Linq;

namespace NorvoNo
{
	public class SearchContentPage : ContentPage, IToolbarColorOptions
	{
		/// <summary>
		/// Marks the toolbar item (by its automation name) that the Android renderer turns into its search view.
		/// </summary>
		public string AndroidSearchItemHack { get; private set; }

		public SearchContentPage()
		{
			// A new GUID per page keeps the tag unique, so the marked item can be told apart from
			// other toolbar items.
			AndroidSearchItemHack = Guid.NewGuid().ToString();
			var searchItem = new ToolbarItem { Text = ResourceName.SearchTitle.ToLocalized(), Order = ToolbarItemOrder.Primary };
			AutomationProperties.SetName(searchItem, AndroidSearchItemHack);
			ToolbarItems.Add(searchItem);
		}

		public event Action<bool> ActionModeChanged;

		public bool ActionModeActive { get; private set; }

		public ActionModeToolbar ActionModeToolbar { get; set; }

		public Color ToolbarItemTintColor { get; set; }

		public virtual void InvokeActionModeChanged(bool value)
		{
			ActionModeActive = value;
			// The flag is always updated, but listeners are notified only when this page is last
			// in the navigation stack.
			if(Navigation.NavigationStack.LastOrDefault() == this)
				ActionModeChanged?.Invoke(value);
		}

		public virtual void InvokeCancelActionToolbar()
		{
			InvokeActionModeChanged(false);
		}

		public virtual void OnSearchBarTextChanged(string text)
		{
		}

		public virtual void OnSearchBegan()
		{
		}

		public virtual void OnSearchEnded()
		{
		}

		public virtual void OnSearchResume(string preservedQuery)
		{
		}

		public virtual void RequestPreserveSearchQuery()
		{
			// On platforms other than Android this does nothing.
			if (Device.RuntimePlatform == Device.Android)
			{
				MessagingCenter.Send<object>(this, "Messaging_RequestPerserveSearchQuery");
			}
		}

	}
}
