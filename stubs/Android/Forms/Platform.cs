// Stand-in of Xamarin.Forms.Platform.Android (Platform): keeps the page on show and the modal stack, and sends
// Appearing/Disappearing to the pages on show as their renderers would when they are attached/detached. Each element
// of a page on show gets the renderer the app registered for its type (ExportRenderer), which is disposed when the
// element leaves its page or the page is popped.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
	public class Platform : INavigation
	{
		public static readonly BindableProperty RendererProperty = BindableProperty.CreateAttached ("Renderer", typeof (IVisualElementRenderer), typeof (Platform), null);

		public static IVisualElementRenderer GetRenderer (VisualElement bindable) => (IVisualElementRenderer) bindable?.GetValue (RendererProperty);
		public static void SetRenderer (VisualElement bindable, IVisualElementRenderer value) => bindable.SetValue (RendererProperty, value);

		/// <summary>The platform of the activity that loaded the application last.</summary>
		public static Platform Current { get; private set; }

		readonly List<Page> modals = new List<Page> ();
		List<Page> shown = new List<Page> ();
		readonly HashSet<NavigationPage> watched = new HashSet<NavigationPage> ();
		readonly Dictionary<VisualElement, IVisualElementRenderer> renderers = new Dictionary<VisualElement, IVisualElementRenderer> ();
		readonly HashSet<Page> tracked = new HashSet<Page> ();
		bool refreshPosted;
		static bool registered;

		public Platform (Context context)
		{
			Context = context;
			Current = this;
			if (registered)
				return;
			registered = true; // as Forms.Init does: the renderers the loaded assemblies export
			Internals.Registrar.RegisterRenderers (AppDomain.CurrentDomain.GetAssemblies ().SelectMany (a => a.GetCustomAttributes<ExportRendererAttribute> ()).ToArray ());
		}

		public Context Context { get; }
		public Page Page { get; private set; }

		/// <summary>The page on top: the last modal page, else the main page.</summary>
		public Page TopPage => modals.Count > 0 ? modals[modals.Count - 1] : Page;

		/// <summary>The innermost page on show (down through navigation, tabbed and flyout detail pages).</summary>
		public Page CurrentPage
		{
			get {
				var page = TopPage;
				while (true) {
					var inner = page is FlyoutPage flyout ? (flyout.IsPresented ? flyout.Flyout : flyout.Detail) : (page as IPageContainer<Page>)?.CurrentPage;
					if (inner == null)
						return page;
					page = inner;
				}
			}
		}

		/// <summary>Every page on show now, outer pages first (flyout pages show their flyout and their detail).</summary>
		public IReadOnlyList<Page> ShownPages => shown;

		public void SetPage (Page page)
		{
			if (Page == page)
				return;
			Dispose (Page);
			foreach (var modal in modals)
				Dispose (modal);
			Page = page;
			modals.Clear ();
			if (page?.RealParent is Application application)
				application.NavigationProxy.Inner = this;
			PostRefresh ();
		}

		/// <summary>Sends the back button to the page on top as the activity does; false when nothing took it.</summary>
		public bool SendBackButtonPressed () => TopPage?.SendBackButtonPressed () ?? false;

		void PostRefresh ()
		{
			if (refreshPosted)
				return;
			refreshPosted = true;
			UiThread.Post (Refresh);
		}

		/// <summary>Works out the pages on show and sends Disappearing to those gone and Appearing to those new.</summary>
		public void Refresh ()
		{
			refreshPosted = false;
			var now = new List<Page> ();
			Collect (TopPage, now);
			for (int i = shown.Count - 1; i >= 0; i--)
				if (!now.Contains (shown[i])) {
					shown[i].PropertyChanged -= OnPagePropertyChanged;
					((IPageController) shown[i]).SendDisappearing ();
				}
			var before = shown;
			shown = now;
			foreach (var page in now)
				if (!before.Contains (page)) {
					page.PropertyChanged += OnPagePropertyChanged;
					if (page is NavigationPage navigation && watched.Add (navigation))
						((INavigationPageController) navigation).PopRequested += OnPopRequested;
					Attach (page);
					// A page's Appearing may already have navigated away from the pages after it.
					var current = new List<Page> ();
					Collect (TopPage, current);
					if (current.Contains (page))
						((IPageController) page).SendAppearing ();
				}
			var after = new List<Page> ();
			Collect (TopPage, after);
			if (!after.SequenceEqual (shown))
				PostRefresh ();
		}

		static void Collect (Page page, List<Page> list)
		{
			if (page == null || list.Contains (page))
				return;
			list.Add (page);
			if (page is FlyoutPage flyout) {
				Collect (flyout.Flyout, list);
				Collect (flyout.Detail, list);
			} else if (page is IPageContainer<Page> container)
				Collect (container.CurrentPage, list);
		}

		/// <summary>The renderer takes a popped page off the screen (Disappearing) before the navigation page removes it.</summary>
		void OnPopRequested (object sender, Internals.NavigationRequestedEventArgs e)
		{
			var leaving = new List<Page> ();
			Collect (e.Page, leaving);
			foreach (var page in leaving.Where (shown.Contains).Reverse ().ToList ()) {
				shown.Remove (page);
				page.PropertyChanged -= OnPagePropertyChanged;
				((IPageController) page).SendDisappearing ();
			}
		}

		void OnPagePropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentPage" || e.PropertyName == nameof (FlyoutPage.Detail) || e.PropertyName == nameof (FlyoutPage.Flyout))
				PostRefresh ();
		}

		/// <summary>Creates the renderers of the element and what it holds that have none yet and keeps them up to date
		/// as children come and go; a renderer that fails on the headless host is left out and its error written.</summary>
		void Attach (Element element)
		{
			if (element is Page page && tracked.Add (page)) {
				page.DescendantAdded += OnDescendantAdded;
				page.DescendantRemoved += OnDescendantRemoved;
			}
			if (element is VisualElement visual && !renderers.ContainsKey (visual) && GetRenderer (visual) == null
				&& Internals.Registrar.Registered.GetHandlerTypeForObject (visual) is Type type && typeof (IVisualElementRenderer).IsAssignableFrom (type)) {
				try {
					var renderer = (IVisualElementRenderer) Activator.CreateInstance (type, Context);
					renderers[visual] = renderer;
					renderer.SetElement (visual);
					if (GetRenderer (visual) == null)
						SetRenderer (visual, renderer);
					if (renderer.View?.IsAttachedToWindow == false) // its page's view is in the activity's window
						renderer.View.DispatchAttached (true);
				} catch (Exception ex) {
					Console.Error.WriteLine ("The renderer " + type.Name + " of " + visual.GetType ().Name + " failed: " + (ex.InnerException ?? ex));
				}
			}
			foreach (var child in ((IElementController) element).LogicalChildren.ToList ())
				Attach (child);
		}

		void OnDescendantAdded (object sender, ElementEventArgs e) => Attach (e.Element);
		void OnDescendantRemoved (object sender, ElementEventArgs e) => Dispose (e.Element);

		/// <summary>Disposes the renderers this platform made for the element and what it holds.</summary>
		void Dispose (Element element)
		{
			if (element == null)
				return;
			foreach (var child in ((IElementController) element).LogicalChildren.ToList ())
				Dispose (child);
			if (element is Page page && tracked.Remove (page)) {
				page.DescendantAdded -= OnDescendantAdded;
				page.DescendantRemoved -= OnDescendantRemoved;
			}
			if (element is VisualElement visual && renderers.Remove (visual, out var renderer))
				try {
					if (GetRenderer (visual) == renderer)
						SetRenderer (visual, null);
					if (renderer.View?.IsAttachedToWindow == true)
						renderer.View.DispatchAttached (false);
					renderer.Dispose ();
				} catch (Exception ex) {
					Console.Error.WriteLine ("The renderer " + renderer.GetType ().Name + " of " + visual.GetType ().Name + " failed to dispose: " + ex);
				}
		}

		public IReadOnlyList<Page> ModalStack => modals.ToList ();
		public IReadOnlyList<Page> NavigationStack => new List<Page> ();

		public Task PushModalAsync (Page modal, bool animated)
		{
			if (!UiThread.IsCurrent)
				return UiThread.InvokeAsync (() => { modals.Add (modal); Refresh (); });
			modals.Add (modal); // at once, as the platform's navigation model takes it: a page whose Appearing pushes it hides what is under it
			return UiThread.InvokeAsync (Refresh);
		}

		public Task<Page> PopModalAsync (bool animated)
		{
			if (!UiThread.IsCurrent)
				return UiThread.InvokeAsync (() => PopModalAsync (animated)).Unwrap ();
			if (modals.Count == 0)
				return Task.FromException<Page> (new InvalidOperationException ("The modal stack is empty."));
			var modal = modals[modals.Count - 1];
			modals.RemoveAt (modals.Count - 1); // at once, as the platform's navigation model takes it: a modal pushed right after goes on the page under it
			return UiThread.InvokeAsync (() => { Refresh (); Dispose (modal); return modal; });
		}

		public Task PushModalAsync (Page modal) => PushModalAsync (modal, true);
		public Task<Page> PopModalAsync () => PopModalAsync (true);

		static Exception NeedsNavigationPage (string name) => new InvalidOperationException (name + " is not supported globally on Android, please use a NavigationPage.");
		public void InsertPageBefore (Page page, Page before) => throw NeedsNavigationPage ("InsertPageBefore");
		public void RemovePage (Page page) => throw NeedsNavigationPage ("RemovePage");
		public Task<Page> PopAsync () => throw NeedsNavigationPage ("PopAsync");
		public Task<Page> PopAsync (bool animated) => throw NeedsNavigationPage ("PopAsync");
		public Task PopToRootAsync () => throw NeedsNavigationPage ("PopToRootAsync");
		public Task PopToRootAsync (bool animated) => throw NeedsNavigationPage ("PopToRootAsync");
		public Task PushAsync (Page root) => throw NeedsNavigationPage ("PushAsync");
		public Task PushAsync (Page root, bool animated) => throw NeedsNavigationPage ("PushAsync");
	}
}
