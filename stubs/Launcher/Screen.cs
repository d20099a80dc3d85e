// The start of the program, standing in for the Android OS: reads the pages and dialogs on show as a person sees them
// (one line per visible label, entry, button, switch, toolbar item and list row) and does what a finger does to them.
// Runs on the UI thread only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using NorvoNo.Screens;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using PopupMenu = AndroidX.AppCompat.Widget.PopupMenu;

namespace NorvoNo.Start
{
	sealed class Screen
	{
		const int MaxRows = 50;
		readonly StringBuilder text = new StringBuilder ();
		string pad = "";
		readonly List<(string id, string text, Element element, Action tap)> targets = new List<(string, string, Element, Action)> ();
		readonly List<Element> inputs = new List<Element> ();
		readonly Dictionary<Element, Action> rows = new Dictionary<Element, Action> ();
		readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>> ();
		readonly ConditionalWeakTable<ListView, Dictionary<object, Cell>> cells = new ConditionalWeakTable<ListView, Dictionary<object, Cell>> ();
		readonly ConditionalWeakTable<Cell, object> appeared = new ConditionalWeakTable<Cell, object> ();
		readonly ConditionalWeakTable<SearchContentPage, string[]> searches = new ConditionalWeakTable<SearchContentPage, string[]> ();
		readonly ConditionalWeakTable<ListView, int[]> tops = new ConditionalWeakTable<ListView, int[]> (); // the first row on show, once scrolled
		readonly ConditionalWeakTable<NorvoNo.RedactorHtmlEditorView, object> editorPages = new ConditionalWeakTable<NorvoNo.RedactorHtmlEditorView, object> ();
		readonly List<(ListView list, int top, int total)> lists = new List<(ListView, int, int)> ();
		readonly List<(string id, int line, Android.Views.View view)> surfaces = new List<(string, int, Android.Views.View)> (); // the native views on show, in order, with where their lines start
		(SearchContentPage page, string[] query) searchInput;
		bool busy;

		/// <summary>True while a progress dialog, a busy page, a running activity indicator or a refreshing list is on show.</summary>
		public bool Busy ()
		{
			Render ();
			return busy;
		}

		public string Render ()
		{
			text.Clear ();
			busy = false;
			targets.Clear ();
			inputs.Clear ();
			rows.Clear ();
			lists.Clear ();
			surfaces.Clear ();
			searchInput = default;
			var platform = Platform.Current;
			if (platform?.TopPage == null)
				return "(nothing on show)";
			ShowPage (platform.TopPage);
			var dialogs = AlertDialog.Shown;
			var popups = PopupMenu.Shown;
			var pickers = Android.App.AlertDialog.Shown;
			if (dialogs.Count + popups.Count + pickers.Count > 0) {
				targets.Clear (); // a dialog takes every touch
				inputs.Clear ();
				lists.Clear ();
				surfaces.Clear ();
			}
			foreach (var dialog in dialogs) {
				Line ("[dialog] " + Q (dialog.Title));
				if (!string.IsNullOrEmpty (dialog.Message))
					Line ("  " + Q (dialog.Message));
				for (int i = 0; dialog.Items != null && i < dialog.Items.Length; i++) {
					int which = i;
					Target ("  item", null, dialog.Items[i] + (dialog.CheckedItem == i ? " (checked)" : ""), null, () => dialog.PerformClick (which), dialog.Items[i]);
				}
				if (dialog.View != null)
					Line ("  (a view of its own)");
				NativeView (dialog.View);
				busy |= ShownViews (dialog.View).Any (v => v is Android.Widget.ProgressBar);
				Buttons (dialog.ButtonTexts, dialog.PerformClick);
			}
			foreach (var picker in pickers) { // the date and time dialogs: type a date or time, then OK
				Line ("[dialog] " + (picker is Android.App.DatePickerDialog date ? "date " + Q (date.DatePicker.DateTime.ToString ("yyyy-MM-dd"))
					: picker is Android.App.TimePickerDialog time ? "time " + Q (time.TimePicker.Hour.ToString ("00") + ":" + time.TimePicker.Minute.ToString ("00")) : ""));
				NativeView (picker.View);
				Buttons (picker.ButtonTexts, picker.PerformClick);
			}
			foreach (var popup in popups) {
				Line ("[menu]");
				for (int i = 0; i < popup.Menu.Size (); i++) {
					var item = popup.Menu.GetItem (i);
					if (item.IsVisible)
						Target ("  item", null, item.TitleFormatted?.ToString (), null, () => popup.PerformItemClick (item));
				}
			}
			return text.ToString ().TrimEnd ();
		}

		public string Tap (string what)
		{
			Render ();
			var target = Find (what, targets.Where (t => t.tap != null || t.element != null).ToList ());
			if (target.text == null && target.id == null)
				return "nothing to tap: " + what;
			var tap = NativeClick (target.element) ?? target.tap ?? FindTap (target.element);
			if (tap == null) { // a caption that does nothing: the field of that name that does something
				var live = Find (what, targets.Where (t => (t.tap ?? (t.element == null ? null : FindTap (t.element))) != null).ToList ());
				tap = live.tap ?? (live.element == null ? null : FindTap (live.element));
			}
			if (tap == null)
				return "tapped " + what + ": nothing happens";
			tap ();
			return null;
		}

		/// <summary>The search item in the bar, as the platform's search view: a tap opens it, then it takes text; back closes it.</summary>
		void SearchItem (SearchContentPage page, ToolbarItem item)
		{
			if (searches.TryGetValue (page, out var query)) {
				Line ("search #search " + Q (query[0]));
				searchInput = (page, query);
			} else
				Target ("toolbar", "search", item.Text, null, () => { searches.Add (page, new[] { "" }); page.OnSearchBegan (); });
		}

		/// <summary>Closes the open search of the page on show; false when there is none.</summary>
		public bool CloseSearch ()
		{
			if (!(Platform.Current?.CurrentPage is SearchContentPage page) || !searches.TryGetValue (page, out _))
				return false;
			searches.Remove (page);
			page.OnSearchEnded ();
			return true;
		}

		public string Type (string id, string value)
		{
			Render ();
			if (id == "search" && searchInput.page != null) {
				searchInput.query[0] = value;
				searchInput.page.OnSearchBarTextChanged (value);
				return null;
			}
			if (Android.App.AlertDialog.Shown.LastOrDefault () is Android.App.AlertDialog picker) { // a date or time dialog takes what is typed
				var typed = (id + " " + value).Trim ();
				if (picker is Android.App.DatePickerDialog date && DateTime.TryParse (typed, out var day)) {
					long ms = new DateTimeOffset (day).ToUnixTimeMilliseconds (), min = date.DatePicker.MinDate, max = date.DatePicker.MaxDate; // kept within the picker's minimum and maximum (0 while not set), as a phone's picker keeps it
					if (min != 0 && ms < min || max != 0 && ms > max)
						day = DateTimeOffset.FromUnixTimeMilliseconds (ms < min ? min : max).LocalDateTime;
					date.DatePicker.Year = day.Year;
					date.DatePicker.Month = day.Month - 1;
					date.DatePicker.DayOfMonth = day.Day;
				} else if (picker is Android.App.TimePickerDialog time && DateTime.TryParse (typed, out var clock)) {
					time.TimePicker.Hour = clock.Hour;
					time.TimePicker.Minute = clock.Minute;
				} else
					return "not a " + (picker is Android.App.TimePickerDialog ? "time" : "date") + ": " + typed;
				return null;
			}
			var (skip, named) = Ordinal (id + " " + value); // "2nd <what>": the second input of that id or name, as tap takes it
			if (named != id + " " + value) {
				var parts = named.Split (' ', 2);
				(id, value) = (parts[0], parts.Length > 1 ? parts[1] : "");
			}
			var input = inputs.Where (e => e.AutomationId == id).Skip (skip).FirstOrDefault ();
			if (input == null) { // by the name a person reads it by, which may have several words; the longest that fits
				string typed = value.Length == 0 ? id : id + " " + value;
				input = inputs.Where (e => Name (e) is string name && name.Length > 0 && (typed.Equals (name, StringComparison.OrdinalIgnoreCase) || typed.StartsWith (name + " ", StringComparison.OrdinalIgnoreCase)))
					.OrderByDescending (e => Name (e).Length).Skip (skip).FirstOrDefault ();
				if (input != null)
					value = typed.Substring (Math.Min (typed.Length, Name (input).Length + 1));
			}
			if (input == null)
				return "no entry to type in: " + id;
			if (input is TagsInputView tags) { // as the keyboard does: the field's native input takes the focus, then the text
				var field = TagsField (tags);
				if (!field.HasFocus)
					field.RequestFocus ();
				field.Text = value;
			} else if (input is NorvoNo.FroalaHtmlEditorView rich) { // as its renderer does when the editor's text changes
				rich.Html = EditorHtml (value);
				rich.InvokeHtmlChanged (rich.Html);
			} else if (input is NorvoNo.RedactorHtmlEditorView redactor) { // the same, for the other rich text editor
				redactor.Html = EditorHtml (value);
				redactor.InvokeHtmlChanged (redactor.Html);
			} else if (input is Slider slider) { // as its renderer does when the thumb moves
				if (!double.TryParse (value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var to))
					return "not a number: " + value;
				((IElementController) slider).SetValueFromRenderer (Slider.ValueProperty, to);
			} else
				((IElementController) input).SetValueFromRenderer (InputView.TextProperty, value);
			return null;
		}

		/// <summary>What a rich text editor holds once the text is typed in it: a paragraph, or no HTML once emptied.</summary>
		static string EditorHtml (string typed) => typed.Length == 0 ? "" : "<p>" + System.Net.WebUtility.HtmlEncode (typed) + "</p>";

		/// <summary>The text input inside a tags view's native view.</summary>
		static Android.Widget.AutoCompleteTextView TagsField (TagsInputView tags) => ((NorvoNo.Shared.Droid.TagsInputViewRenderer) tags.GetRenderer ()).Control.AutoCompleteTextView;

		/// <summary>What is named, by AutomationId or text; "2nd <what>" (any ordinal) is the second of its matches on show, top down.</summary>
		static (string id, string text, Element element, Action tap) Find (string what, List<(string id, string text, Element element, Action tap)> list)
		{
			(int skip, what) = Ordinal (what);
			var matches = list.Where (t => t.id == what).ToList ();
			if (matches.Count == 0)
				matches = list.Where (t => string.Equals (t.text?.Trim (), what, StringComparison.OrdinalIgnoreCase)).ToList ();
			if (matches.Count == 0)
				matches = list.Where (t => t.text != null && t.text.IndexOf (what, StringComparison.OrdinalIgnoreCase) >= 0).ToList ();
			if (matches.Count == 0)
				matches = list.Where (t => t.id != null && t.id.EndsWith ("_" + what, StringComparison.OrdinalIgnoreCase)).ToList ();
			return matches.ElementAtOrDefault (skip);
		}

		/// <summary>"2nd <what>" (any ordinal): how many matches to pass over, and what is named; else none, and all of it.</summary>
		static (int skip, string what) Ordinal (string what)
		{
			var nth = System.Text.RegularExpressions.Regex.Match (what, @"^(\d+)(?:st|nd|rd|th) (.+)$");
			return nth.Success ? (int.Parse (nth.Groups[1].Value) - 1, nth.Groups[2].Value) : (0, what);
		}

		/// <summary>The page and the pages on show inside it: flyout (when open) or detail, navigation and tab current pages.</summary>
		public static List<Page> Chain (Page page)
		{
			var chain = new List<Page> ();
			for (var p = page; p != null;) {
				chain.Add (p);
				p = p is FlyoutPage flyout ? (flyout.IsPresented ? flyout.Flyout : flyout.Detail) : (p as IPageContainer<Page>)?.CurrentPage;
			}
			return chain;
		}

		void ShowPage (Page page)
		{
			var chain = Chain (page);
			var inner = chain[chain.Count - 1];
			Line ("== " + string.Join (" > ", chain.Select (p => p.GetType ().Name)) + (string.IsNullOrEmpty (inner.Title) ? "" : " " + Q (inner.Title)));
			if (inner.IsBusy)
				Busy ("(busy)");
			foreach (var p in chain) {
				if (p is FlyoutPage flyout)
					Target ("bar", "menu", flyout.IsPresented ? "close menu" : "open menu", null, () => flyout.IsPresented = !flyout.IsPresented);
				else if (p is NavigationPage navigation && NavigationPage.GetTitleView (navigation.CurrentPage) is View title && title.IsVisible) { // the bar's title view, then the tappable parts inside it
					Target ("bar", "title", VisibleText (title), title, null);
					foreach (var part in ((IElementController) title).LogicalChildren.ToList ())
						Controls (part as View);
				}
				else if (p is TabbedPage tabs)
					foreach (var child in tabs.Children)
						Target ("tab", child.AutomationId, child.Title + (child == tabs.CurrentPage ? " (selected)" : ""), null, () => tabs.CurrentPage = child, child.Title);
				foreach (var item in p.ToolbarItems)
					if (p is SearchContentPage searchPage && AutomationProperties.GetName (item) == searchPage.AndroidSearchItemHack)
						SearchItem (searchPage, item);
					else
						Target (item.Order == ToolbarItemOrder.Secondary ? "toolbar (more)" : "toolbar", item.AutomationId, item.Text ?? Source (item.IconImageSource), null,
							item.IsEnabled ? () => ((IMenuItemController) item).Activate () : (Action) null);
				if (p is SearchContentPage { ActionModeActive: true, ActionModeToolbar: ActionModeToolbar mode }) { // the contextual action bar
					Line ("action mode " + Q (mode.Title));
					foreach (var item in mode.ToolbarItems.ToList ())
						Target (item.Order == ToolbarItemOrder.Secondary ? "action (more)" : "action", item.AutomationId, item.Text ?? Source (item.IconImageSource), null, () => item.Command?.Execute (null));
				}
			}
			if (inner is ContentPage content)
				Walk (content.Content);
			else
				foreach (var child in ((IElementController) inner).LogicalChildren.ToList ())
					Walk (child);
		}

		void Walk (Element e, bool inRow = false)
		{
			if (e == null || e is VisualElement ve && !ve.IsVisible)
				return;
			string id = e.AutomationId;
			if ((e as VisualElement)?.GetRenderer ()?.View is Android.Views.View native)
				surfaces.Add ((id, text.Length, native));
			switch (e) {
			case Label label:
				var s = LabelText (label);
				if (!inRow && !string.IsNullOrWhiteSpace (s))
					Target ("Label", id, s, e, null);
				return;
			case InputView input when input is Entry || input is Editor || input is SearchBar:
				var value = input is Entry entry && entry.IsPassword && !string.IsNullOrEmpty (input.Text) ? new string ('*', input.Text.Length) : input.Text ?? "";
				if (input is EditLabel { Command: not null } pick) { // a read-only field whose renderer runs Command on a touch (opens a selector)
					string owner = null;
					for (Element x = pick; x != null && !(x is Page) && owner == null; x = x.Parent)
						owner = string.IsNullOrEmpty (x.AutomationId) ? null : x.AutomationId;
					Line ("Pick" + Id (owner) + " " + Q (value) + (string.IsNullOrEmpty (pick.Placeholder) ? "" : " (" + pick.Placeholder + ")"));
					targets.Add ((owner, string.IsNullOrEmpty (value) ? pick.Placeholder ?? "" : value, pick, Enabled (pick) ? () => pick.Command.Execute (null) : (Action) null));
					return;
				}
				Line ((input is Entry ? "Entry" : input.GetType ().Name) + Id (id) + " " + Q (value) + (string.IsNullOrEmpty (Placeholder (input)) ? "" : " (" + Placeholder (input) + ")"));
				inputs.Add (input);
				return;
			case TagsInputView tags:
				Line ("Tags" + Id (id) + " " + Q (string.Join (", ", tags.Tags ?? Enumerable.Empty<string> ())) + (string.IsNullOrEmpty (tags.Placeholder) ? "" : " (" + tags.Placeholder + ")"));
				inputs.Add (tags);
				var tagsField = TagsField (tags);
				targets.Add ((id, tags.Placeholder ?? "", null, () => tagsField.RequestFocus ())); // a touch gives its input the focus
				foreach (var label in ShownViews (((NorvoNo.Shared.Droid.TagsInputViewRenderer) tags.GetRenderer ()).Control).Where (v => v != tagsField && v.HasOnClickListeners ()).ToList ()) // each tag's label: a touch opens its menu
					Target ("  tag", null, string.Join (" | ", NativeTexts (label)), null, () => label.PerformClick ());
				for (int i = 0; tagsField.IsPopupShowing && i < tagsField.Adapter.Count; i++) { // the input's dropdown of suggestions
					int at = i;
					Target ("  suggestion", null, string.Join (" | ", NativeTexts (tagsField.Adapter.GetView (i, null, null))), null, () => tagsField.PerformItemClick (at));
				}
				return;
			case Button button:
				Target ("Button", id, string.IsNullOrEmpty (button.Text) ? Source (button.ImageSource) : button.Text, e, button.IsEnabled ? () => ((IButtonController) button).SendClicked () : (Action) null);
				return;
			case ImageButton imageButton:
				Target ("ImageButton", id, Source (imageButton.Source) ?? (e.GetType () == typeof (ImageButton) ? null : e.GetType ().Name), e, imageButton.IsEnabled ? () => ((IButtonController) imageButton).SendClicked () : (Action) null);
				return;
			case FloatingActionButtonView fab: // its renderer runs the only item, or offers the items in a menu
				var fabItems = fab.ToolbarItems ?? new ToolbarItem [0];
				Target ("FloatingButton", id, Source (fab.IconImageSource), e, fabItems.Length == 1 ? () => fabItems[0].Command?.Execute (null) : fabItems.Length == 0 ? () => fab.Command?.Execute (null) : (Action) null);
				if (fabItems.Length > 1)
					foreach (var item in fabItems)
						Target ("  item", item.AutomationId, item.Text, null, () => item.Command?.Execute (null));
				return;
			case Switch toggle:
				Target ("Switch", id, toggle.IsToggled ? "on" : "off", e, toggle.IsEnabled ? () => toggle.IsToggled = !toggle.IsToggled : (Action) null);
				return;
			case CheckBox box:
				var caption = (box.Parent as Layout<View>)?.Children.SkipWhile (c => c != box).Skip (1).FirstOrDefault () as Label; // the text beside it
				Target ("CheckBox", id, box.IsChecked ? "checked" : "unchecked", e, box.IsEnabled ? () => box.IsChecked = !box.IsChecked : (Action) null,
					caption == null ? null : (box.IsChecked ? "checked " : "unchecked ") + LabelText (caption));
				return;
			case Picker picker:
				Target ("Picker", id, picker.SelectedItem != null ? picker.ItemDisplayBinding == null ? picker.SelectedItem.ToString () : picker.Items.ElementAtOrDefault (picker.SelectedIndex) : picker.Title, e, null);
				return;
			case DatePicker date:
				Target ("DatePicker", id, date.Date.ToString (date.Format ?? "d"), e, null);
				return;
			case TimePicker time:
				Target ("TimePicker", id, DateTime.Today.Add (time.Time).ToString (time.Format ?? "t"), e, null);
				return;
			case Slider slider: // a finger drags its thumb to a value, which the slider keeps within its range
				Line ("Slider" + Id (id) + " " + Q (slider.Value.ToString (System.Globalization.CultureInfo.InvariantCulture)) + " (" + slider.Minimum + " to " + slider.Maximum + (Name (slider) is string named ? ", " + named : "") + ")");
				inputs.Add (slider);
				return;
			case ActivityIndicator indicator:
				if (indicator.IsRunning)
					Busy ("(busy)");
				return;
			case NorvoNo.FroalaHtmlEditorView rich: // the rich text editors inside their web views take typed text
				RichText (id, rich, rich.Html, rich.Placeholder);
				return;
			case NorvoNo.RedactorHtmlEditorView redactor:
				RichText (id, redactor, redactor.Html, redactor.Placeholder);
				EditorPage (id, redactor);
				return;
			case NorvoNo.FroalaView shown: // a web view that shows HTML, as its text
				Line ("WebView" + Id (id) + " " + Q (System.Net.WebUtility.HtmlDecode (System.Text.RegularExpressions.Regex.Replace (shown.Html ?? "", "<[^>]*>", " ")).Trim ()));
				return;
			case WebView web:
				Line ("WebView" + Id (id) + " " + Q ((web.Source as UrlWebViewSource)?.Url ?? "(html)"));
				if ((web.GetRenderer () as WebViewRenderer)?.Control?.PageText is string page) // what the page shows, as text
					Line ("  " + Q (System.Text.RegularExpressions.Regex.Replace (System.Net.WebUtility.HtmlDecode (System.Text.RegularExpressions.Regex.Replace (page, "<(style|script)[^>]*>.*?</\\1>|<[^>]*>", " ", System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase)), @"\s+", " ").Trim ()));
				return;
			case ThemedRadioButton radio: // "2nd radio" is the page's second radio button; its renderer's click listener takes the touch
				Target ("Radio", id, radio.IsChecked ? "checked" : "unchecked", e, null, "radio");
				return;
			case RadioButton radio: // a touch checks it, as the native radio button does
				Target ("Radio", id, radio.IsChecked ? "checked" : "unchecked", e, radio.IsEnabled ? () => radio.IsChecked = true : (Action) null, "radio");
				return;
			case TabBarView bar:
				for (int i = 0; i < bar.Tabs.Count; i++) {
					int at = i;
					Target ("tab", id, bar.Tabs[i] + (i == bar.Selection ? " (selected)" : ""), null, () => { bar.Selection = at; bar.SelectionCommand?.Execute (at); }, bar.Tabs[i]);
				}
				return;
			case NorvoNo.CalendarView calendar: // its renderer's native grid of days, a week a line; a tap on a day touches the grid there
				ShowCalendar (calendar);
				return;
			case CalendarHorizontalScrollView days: // its renderer shows the selected day's list (the days beside it slide in)
				Walk (days.ListView, inRow);
				if ((days.ListView?.GetRenderer () as NorvoNo.Shared.Droid.AlrivanListViewRenderer)?.ListView is Android.Widget.ListView dayList
					&& dayList.Adapter?.Count == 0 && dayList.EmptyView is Android.Widget.TextView nothing) // the list's empty view
					Line ("Label " + Q (nothing.Text));
				return;
			case AlrivanListView modelList:
				ShowModelList (modelList);
				return;
			case ListView list:
				ShowList (list);
				return;
			case ItemsView items:
				ShowItems (items);
				return;
			}
			foreach (var error in ShownViews ((e as VisualElement)?.GetRenderer ()?.View).OfType<Android.Widget.TextView> ().Where (t => !string.IsNullOrEmpty (t.Error)))
				Line ("Error" + Id (id) + " " + Q (error.Error)); // the error its renderer set on a native view (its marker, and the message on a touch)
			if (e is MoreOptionsView more && Platform.GetRenderer (more) == null) // its renderer gives the "more" icon its touch (a popup menu)
				new NorvoNo.Shared.Droid.MoreOptionsRenderer (Android.App.Application.Context).SetElement (more);
			var icon = e as Image ?? (e as ContentView)?.Content as Image; // an icon, or an icon in a tappable frame
			if (e is View view && view.GestureRecognizers.OfType<TapGestureRecognizer> ().Any () && (!string.IsNullOrEmpty (id) || inRow || icon != null))
				Target ("Tap", id, icon != null ? Source (icon.Source) : inRow ? VisibleText (e) : null, e, null,
					e is MoreOptionsView && icon != null ? Source (icon.Source) + " " + VisibleText (e.Parent) : null); // "more" of which item
			foreach (var child in ((IElementController) e).LogicalChildren.ToList ())
				Walk (child, inRow);
		}

		void ShowList (ListView list)
		{
			Line ("List" + Id (list.AutomationId) + (list.IsRefreshing ? " (refreshing)" : ""));
			busy |= list.IsRefreshing;
			if (list.Header is View header)
				Walk (header);
			var items = ((ITemplatedItemsView<Cell>) list).TemplatedItems;
			int total = 0, top = Top (list, list.IsGroupingEnabled ? Enumerable.Range (0, items.Count).Sum (g => items.GetGroup (g).Count) : items.Count);
			bool OnShow (int row) => row >= top && row < top + MaxRows;
			if (list.IsGroupingEnabled)
				for (int g = 0; g < items.Count; g++) {
					var group = items.GetGroup (g);
					if (group.HeaderContent != null && OnShow (total))
						Line ("  group: " + CellText (group.HeaderContent));
					for (int i = 0; i < group.Count; i++, total++)
						if (OnShow (total))
							Row (list, group[i], g, i);
				}
			else
				for (int i = 0; i < items.Count; i++, total++)
					if (OnShow (total))
						Row (list, items[i], 0, i);
			Below (top, total);
			if (list.Footer is View footer)
				Walk (footer);
		}

		void Row (ListView list, Cell cell, int group, int index)
		{
			rows[cell] = () => list.NotifyRowTapped (group, index, cell);
			Target ("  row", cell.AutomationId ?? (cell as ViewCell)?.View?.AutomationId, CellText (cell), cell, null);
			if (cell is ViewCell viewCell)
				Controls (viewCell.View);
			if (!appeared.TryGetValue (cell, out _)) {
				appeared.Add (cell, null);
				list.SendCellAppearing (cell);
			}
		}

		/// <summary>The app's own list, as its renderer draws it: a wildcard row and an add-new row when asked for, then
		/// the list model's items through the item template (group headers as headers); a tap goes to SelectListItem.</summary>
		void ShowModelList (AlrivanListView list)
		{
			Line ("List" + Id (list.AutomationId) + (list.IsRefreshing ? " (refreshing)" : ""));
			busy |= list.IsRefreshing;
			var model = list.ListViewModel;
			int count = model?.GetItemCount () ?? 0, top = Top (list, count);
			int position = top == 0 ? 0 : top + (list.IncludeWildcardOption != WildcardOption.NoWildcard ? 1 : 0) + (list.ShowAddNewCell ? 1 : 0); // those rows scroll away above
			if (top == 0 && list.IncludeWildcardOption != WildcardOption.NoWildcard) {
				ModelRow (new WildcardCell { BindingContext = list.IncludeWildcardOption }, () => list.SelectListItem (list.IncludeWildcardOption, -1));
				position++;
			}
			if (top == 0 && list.ShowAddNewCell) {
				var addNew = new AddNewCell { BindingContext = list };
				addNew.BindAlrivanListView ();
				ModelRow (addNew, list.SelectAddNew);
				position++;
			}
			var made = cells.GetOrCreateValue (list);
			for (int i = top; i < count && i < top + MaxRows; i++, position++) {
				var item = model.GetItem (i);
				if (item is NorvoNo.BL.ListHeaderGroup header) {
					if (header.GROUP_NAME != null) // an unnamed one is a divider within the group
						Line ("  group: " + Q (header.GROUP_NAME));
					continue;
				}
				if (item != null && made.TryGetValue (item, out var cell)) {
					if (!ReferenceEquals (cell.BindingContext, item)) // an equal item of a reloaded list: the row shows its values
						cell.BindingContext = item;
				} else {
					var template = list.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate (item, list) : list.ItemTemplate;
					cell = template?.CreateContent () as Cell ?? new TextCell { Text = item?.ToString () };
					cell.BindingContext = item;
					cell.Parent = list;
					if (item != null)
						made[item] = cell;
				}
				int at = position;
				ModelRow (cell, cell.IsEnabled ? () => list.SelectListItem (item, at) : (Action) null);
			}
			Below (top, count);
		}

		/// <summary>The first row on show of a list of total rows: where it was scrolled to, at most the last screenful; says the rows above.</summary>
		int Top (ListView list, int total)
		{
			int top = tops.TryGetValue (list, out var at) ? Math.Max (0, Math.Min (at[0], total - MaxRows)) : 0;
			lists.Add ((list, top, total));
			if (top > 0)
				Line ("  (" + top + " rows above)");
			return top;
		}

		void Below (int top, int total)
		{
			if (total > top + MaxRows)
				Line ("  (" + (total - top - MaxRows) + " more rows below)");
		}

		void RichText (string id, Element editor, string html, string placeholder)
		{
			Line ("RichText" + Id (id) + " " + Q (html ?? "") + (string.IsNullOrEmpty (placeholder) ? "" : " (" + placeholder + ")"));
			inputs.Add (editor);
		}

		/// <summary>What the editor's page does, whose script does not run here: a touch on it focuses the editor, as the page
		/// tells its renderer (the app then shows its toolbar), and a merge field the app inserts (editor.insertTag(title, name))
		/// goes in at the caret, after the text, as its name, and the page reports the new HTML.</summary>
		void EditorPage (string id, NorvoNo.RedactorHtmlEditorView redactor)
		{
			if (!editorPages.TryGetValue (redactor, out _)) {
				editorPages.Add (redactor, null);
				redactor.EvaluateJavaScriptRequested += script => {
					var tag = System.Text.RegularExpressions.Regex.Match (script, @"editor\.insertTag\(""(?:[^""\\]|\\.)*"",\s*(""(?:[^""\\]|\\.)*"")\)");
					if (tag.Success) {
						var name = System.Net.WebUtility.HtmlEncode (Newtonsoft.Json.JsonConvert.DeserializeObject<string> (tag.Groups[1].Value));
						var html = redactor.Html ?? "";
						redactor.Html = html.EndsWith ("</p>", StringComparison.Ordinal) ? html.Substring (0, html.Length - 4) + name + "</p>" : html + "<p>" + name + "</p>";
						redactor.InvokeHtmlChanged (redactor.Html);
					}
					return System.Threading.Tasks.Task.FromResult<string> (null);
				};
			}
			targets.Add ((string.IsNullOrEmpty (id) ? null : id, redactor.Placeholder ?? "", redactor, () => redactor.EditorHasFocus = true));
		}

		/// <summary>A finger swipes the first list on show that can move so: a screenful of rows down (or up); the rows that
		/// come into view appear (as the renderer draws them) and the list tells of the scroll.</summary>
		public string Scroll (bool up)
		{
			Render ();
			foreach (var (list, top, total) in lists) {
				int next = up ? Math.Max (0, top - MaxRows) : Math.Max (0, Math.Min (top + MaxRows, total - MaxRows));
				if (next == top)
					continue;
				tops.AddOrUpdate (list, new[] { next });
				if (list is AlrivanListView modelList)
					modelList.InvokeScrolled (0, next);
				else
					list.SendScrolled (new ScrolledEventArgs (0, next));
				Render ();
				return null;
			}
			return "nothing to scroll";
		}

		void ModelRow (Cell cell, Action tap)
		{
			rows[cell] = tap;
			Target ("  row", cell.AutomationId ?? (cell as ViewCell)?.View?.AutomationId, CellText (cell), cell, null);
			if (cell is ViewCell viewCell)
				Controls (viewCell.View);
		}

		void ShowItems (ItemsView view)
		{
			Line (view.GetType ().Name + Id (view.AutomationId));
			var list = (view.ItemsSource as IEnumerable)?.Cast<object> ().ToList () ?? new List<object> ();
			if (list.Count == 0) {
				if (view.EmptyView is View empty)
					Walk (empty);
				else if (view.EmptyView != null)
					Line ("  " + Q (view.EmptyView.ToString ()));
				return;
			}
			if (view is CarouselView carousel && carousel.Position >= 0 && carousel.Position < list.Count) {
				Line ("  (" + (carousel.Position + 1) + " of " + list.Count + ")");
				list = new List<object> { list[carousel.Position] };
			}
			bool grouped = view is GroupableItemsView g && g.IsGrouped;
			var made = itemViews.GetOrCreateValue (view);
			int shown = 0;
			foreach (var entry in list) {
				foreach (var item in grouped ? ((entry as IEnumerable)?.Cast<object> () ?? Enumerable.Empty<object> ()) : new[] { entry }) {
					if (shown++ >= MaxRows)
						break;
					if (made.TryGetValue (item, out var itemView)) {
						if (!ReferenceEquals (itemView.BindingContext, item))
							itemView.BindingContext = item;
					} else {
						var template = view.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate (item, view) : view.ItemTemplate;
						itemView = template?.CreateContent () as View ?? new Label { Text = item?.ToString () };
						itemView.BindingContext = item;
						itemView.Parent = view;
						made[item] = itemView;
					}
					var selectable = view as SelectableItemsView;
					if (selectable != null && selectable.SelectionMode != SelectionMode.None)
						rows[itemView] = () => {
							if (selectable.SelectionMode == SelectionMode.Single)
								selectable.SelectedItem = item;
							else if (!selectable.SelectedItems.Remove (item))
								selectable.SelectedItems.Add (item);
						};
					Target ("  item", itemView.AutomationId, VisibleText (itemView), itemView, null);
					Controls (itemView);
				}
			}
			if (shown > MaxRows)
				Line ("  (" + (shown - MaxRows) + " more items below)");
		}

		/// <summary>What a row holds besides its text: buttons, switches, entries and tappable parts with an id.</summary>
		void Controls (View view)
		{
			pad = "      ";
			Walk (view, true);
			pad = "";
		}

		/// <summary>What a finger on the element sets off: the nearest button, tap gesture, row or switch under it.</summary>
		Action FindTap (Element e)
		{
			for (var x = e; x != null && !(x is Page); x = x.Parent) {
				if (x is VisualElement v && (!v.IsEnabled || v.InputTransparent && x != e))
					return null;
				if (x is Button button)
					return () => ((IButtonController) button).SendClicked ();
				if (x is View view && view.GestureRecognizers.OfType<TapGestureRecognizer> ().FirstOrDefault (t => t.NumberOfTapsRequired <= 1) is TapGestureRecognizer tap)
					return () => tap.SendTapped (view);
				if (Xamarin.CommunityToolkit.Effects.TouchEffect.GetCommand (x) is System.Windows.Input.ICommand touched) // the touch effect's command
					return () => touched.Execute (null);
				if (rows.TryGetValue (x, out var row))
					return row;
			}
			return null;
		}

		/// <summary>Whether the element and the views it is in are enabled: a disabled view takes no touch, nor does anything inside it.</summary>
		static bool Enabled (Element e)
		{
			for (var x = e; x != null && !(x is Page); x = x.Parent)
				if (x is VisualElement v && !v.IsEnabled)
					return false;
			return true;
		}

		void ShowCalendar (NorvoNo.CalendarView calendar)
		{
			if (!((calendar.GetRenderer () as Android.Views.ViewGroup)?.GetChildAt (0) is NorvoNo.Shared.Droid.CalendarView grid))
				return;
			var spec = Android.Views.View.MeasureSpec.MakeMeasureSpec (1080, Android.Views.MeasureSpecMode.Exactly); // laid out across the screen
			grid.Measure (spec, Android.Views.View.MeasureSpec.MakeMeasureSpec (0, Android.Views.MeasureSpecMode.Unspecified));
			grid.Layout (0, 0, grid.MeasuredWidth, grid.MeasuredHeight);
			var days = ShownViews (grid).OfType<Android.Widget.TextView> ().Where (d => d.ContentDescription == NorvoNo.Reference.AutomationIds.Calendar_CalendarDay
				&& d.GetX () + d.Width > 0 && d.GetX () < grid.Width).ToList (); // not the days slid off the grid's sides
			Line ("Calendar" + Id (calendar.AutomationId) + " " + Q (calendar.SelectedDate.ToString ("yyyy-MM-dd")));
			foreach (var week in days.GroupBy (d => (int) d.GetY ()).OrderBy (w => w.Key)) {
				Line ("  " + string.Join (" ", week.OrderBy (d => d.GetX ()).Select (d => d.Text)));
				foreach (var day in week.OrderBy (d => d.GetX ())) {
					float x = day.GetX () + day.Width / 2f, y = day.GetY () + day.Height / 2f;
					targets.Add ((null, day.Text, null, () => {
						foreach (var action in new[] { Android.Views.MotionEventActions.Down, Android.Views.MotionEventActions.Up })
							grid.DispatchTouchEvent (Android.Views.MotionEvent.Obtain (0, 0, action, x, y, 0));
					}));
				}
			}
		}

		/// <summary>A finger swipes (left, right, up or down) across the middle of the first view on show whose native view
		/// takes its touch, or of the first one whose AutomationId or line holds what is named: a down there, as on Android
		/// offered first to the views inside it, then within 100 ms moves over half the screen's width or height and an up,
		/// to the view that took the down.</summary>
		public string Swipe (string direction, string what)
		{
			int dx = direction == "left" ? -1 : direction == "right" ? 1 : 0, dy = direction == "up" ? -1 : direction == "down" ? 1 : 0;
			if (dx == 0 && dy == 0)
				return "swipe left, right, up or down";
			Render ();
			var shown = text + "\n";
			float width = (float) Device.Info.PixelScreenSize.Width, height = (float) Device.Info.PixelScreenSize.Height;
			long time = Environment.TickCount64;
			Android.Views.MotionEvent At (Android.Views.View v, int step, Android.Views.MotionEventActions action) => // the finger at step 0 to 10: from a quarter of the screen before the view's middle to a quarter past it
				Android.Views.MotionEvent.Obtain (time, time + step * 10, action, (v.Width > 0 ? v.Width : width) / 2 + dx * width * (step - 5) / 20, (v.Height > 0 ? v.Height : height) / 2 + dy * height * (step - 5) / 20, 0);
			Android.Views.View Taker (Android.Views.View v)
			{
				if (v == null || !v.IsShown)
					return null;
				for (int i = (v as Android.Views.ViewGroup)?.ChildCount - 1 ?? -1; i >= 0; i--)
					if (Taker (((Android.Views.ViewGroup) v).GetChildAt (i)) is Android.Views.View inside)
						return inside;
				return v.DispatchTouchEvent (At (v, 0, Android.Views.MotionEventActions.Down)) ? v : null;
			}
			foreach (var (id, line, view) in surfaces) {
				if (what.Length > 0 && id != what && shown.Substring (line, shown.IndexOf ('\n', line) - line).IndexOf (what, StringComparison.OrdinalIgnoreCase) < 0)
					continue;
				var taker = Taker (view);
				if (taker == null)
					continue;
				for (int step = 1; step <= 10; step++)
					taker.DispatchTouchEvent (At (taker, step, Android.Views.MotionEventActions.Move));
				taker.DispatchTouchEvent (At (taker, 10, Android.Views.MotionEventActions.Up));
				return null;
			}
			return "nothing to swipe" + (what.Length > 0 ? ": " + what : "");
		}

		/// <summary>A click listener that the element's renderer set on its native view (or a view inside it): a tap goes there.</summary>
		static Action NativeClick (Element e)
		{
			Android.Views.View Clickable (Android.Views.View view)
			{
				if (view == null || view.HasOnClickListeners ())
					return view;
				for (int i = 0; view is Android.Views.ViewGroup group && i < group.ChildCount; i++)
					if (Clickable (group.GetChildAt (i)) is Android.Views.View found)
						return found;
				return null;
			}
			var clickable = Enabled (e) ? Clickable ((e as VisualElement)?.GetRenderer ()?.View) : null;
			return clickable == null ? null : () => clickable.PerformClick ();
		}

		void Target (string kind, string id, string label, Element element, Action tap, string matchText = null)
		{
			label = Glyphs (label);
			Line (kind + Id (id) + (string.IsNullOrEmpty (label) ? "" : " " + Q (label)));
			targets.Add ((string.IsNullOrEmpty (id) ? null : id, Glyphs (matchText) ?? label ?? "", element, tap));
		}

		void Line (string line) => text.Append (pad).Append (line).Append ('\n');
		void Busy (string line) { busy = true; Line (line); }
		/// <summary>A dialog's own native view: its visible texts, and the parts with a click listener as targets.</summary>
		void NativeView (Android.Views.View view)
		{
			if (view == null || !view.IsShown)
				return;
			if (view.HasOnClickListeners ())
				Target ("  view", null, string.Join (" | ", NativeTexts (view)), null, () => view.PerformClick ());
			else if (view is Android.Widget.TextView t && !string.IsNullOrWhiteSpace (t.Text))
				Line ("    " + Q (t.Text.Trim ()));
			else
				for (int i = 0; view is Android.Views.ViewGroup group && i < group.ChildCount; i++)
					NativeView (group.GetChildAt (i));
		}

		/// <summary>The texts of the visible text views in a native view.</summary>
		static IEnumerable<string> NativeTexts (Android.Views.View view) =>
			ShownViews (view).OfType<Android.Widget.TextView> ().Where (t => !string.IsNullOrWhiteSpace (t.Text)).Select (t => t.Text.Trim ());

		/// <summary>A native view and the views inside it that are on show, depth first.</summary>
		static IEnumerable<Android.Views.View> ShownViews (Android.Views.View view) =>
			view == null || !view.IsShown ? Enumerable.Empty<Android.Views.View> ()
			: new[] { view }.Concat (Enumerable.Range (0, (view as Android.Views.ViewGroup)?.ChildCount ?? 0).SelectMany (i => ShownViews (((Android.Views.ViewGroup) view).GetChildAt (i))));

		/// <summary>A dialog's buttons, in the order of their kind; a tap presses one.</summary>
		void Buttons (IReadOnlyDictionary<int, string> texts, Action<int> press)
		{
			foreach (var button in texts.OrderBy (b => b.Key)) {
				int which = button.Key;
				Target ("  button", null, button.Value, null, () => press (which));
			}
		}
		/// <summary>Icon-font glyphs (private use characters) written as \uXXXX.</summary>
		static string Glyphs (string s) => s == null ? null : string.Concat (s.Select (c => c >= '\ue000' && c <= '\uf8ff' ? "\\u" + ((int) c).ToString ("X4") : c.ToString ()));
		static string Id (string id) => string.IsNullOrEmpty (id) ? "" : " #" + id;
		static string Q (string s) => "\"" + (s ?? "").Replace ("\n", " / ") + "\"";
		/// <summary>What a person reads an input by: its placeholder, else (with no AutomationId either) the label just before it.</summary>
		static string Name (Element e) =>
			!string.IsNullOrEmpty (Placeholder (e)) ? Placeholder (e)
			: e is Slider && string.IsNullOrEmpty (e.AutomationId) ? SliderTitle (e)
			: string.IsNullOrEmpty (e.AutomationId) && (e.Parent as Layout<View>)?.Children is IList<View> siblings && siblings.IndexOf (e as View) is int at && at > 0 && siblings[at - 1] is Label label ? LabelText (label)?.Trim ()
			: null;
		/// <summary>A slider goes by its field's title: the first label of the form item it is in.</summary>
		static string SliderTitle (Element e)
		{
			for (var x = e.Parent; x != null && !(x is Page); x = x.Parent)
				if (x is NorvoNo.EntityRenderItemView item)
					return ((IElementController) item).LogicalChildren.SelectMany (Descendants).OfType<Label> ().Select (l => LabelText (l)?.Trim ()).FirstOrDefault (t => !string.IsNullOrEmpty (t));
			return null;
		}

		static IEnumerable<Element> Descendants (Element e) => new[] { e }.Concat (((IElementController) e).LogicalChildren.SelectMany (Descendants));

		static string Placeholder (Element e) => (e as Entry)?.Placeholder ?? (e as Editor)?.Placeholder ?? (e as SearchBar)?.Placeholder ?? (e as TagsInputView)?.Placeholder ?? (e as NorvoNo.FroalaHtmlEditorView)?.Placeholder ?? (e as NorvoNo.RedactorHtmlEditorView)?.Placeholder;

		static string LabelText (Label label) =>
			label.FormattedText != null ? string.Concat (label.FormattedText.Spans.Select (span => span.Text)) : label.Text;

		static string Source (ImageSource source) =>
			(source as FileImageSource)?.File ?? (source as FontImageSource)?.Glyph ?? (source as SvgImageSource)?.SvgName ?? (source as SvgImageSource)?.MaterialIcon ?? (source as UriImageSource)?.Uri?.ToString () ?? source?.GetType ().Name;

		static string CellText (Cell cell)
		{
			switch (cell) {
			case TextCell t: return string.Join (" | ", new[] { t.Text, t.Detail }.Where (s => !string.IsNullOrEmpty (s)));
			case SwitchCell s: return s.Text + " | " + (s.On ? "on" : "off");
			case EntryCell en: return en.Label + " | " + en.Text;
			case ViewCell v: return VisibleText (v.View);
			default: return cell?.ToString ();
			}
		}

		/// <summary>The visible labels in the element, joined.</summary>
		static string VisibleText (Element e)
		{
			var parts = new List<string> ();
			void Collect (Element x)
			{
				if (x == null || x is VisualElement v && !v.IsVisible)
					return;
				if (x is Label label) {
					if (!string.IsNullOrWhiteSpace (LabelText (label)))
						parts.Add (LabelText (label).Trim ());
				} else if (x is Button button && !string.IsNullOrWhiteSpace (button.Text))
					parts.Add (button.Text.Trim ());
				else
					foreach (var child in ((IElementController) x).LogicalChildren.ToList ())
						Collect (child);
			}
			Collect (e);
			return string.Join (" | ", parts);
		}
	}
}
