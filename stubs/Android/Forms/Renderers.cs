// Stand-in of Xamarin.Forms.Platform.Android (renderer base classes): they hold their element and native control
// so that the app's renderers compile and run; nothing is measured or drawn.
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Xamarin.Forms.Internals;
using AView = Android.Views.View;

[assembly: Xamarin.Forms.ExportRenderer (typeof (Xamarin.Forms.WebView), typeof (Xamarin.Forms.Platform.Android.WebViewRenderer))]

namespace Xamarin.Forms.Platform.Android
{
	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs (TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
		public TElement NewElement { get; }
		public TElement OldElement { get; }
	}

	public class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement>
	{
		public VisualElementChangedEventArgs (VisualElement oldElement, VisualElement newElement) : base (oldElement, newElement) { }
	}

	public interface IVisualElementRenderer : IRegisterable, IDisposable
	{
		VisualElement Element { get; }
		VisualElementTracker Tracker { get; }
		ViewGroup ViewGroup { get; }
		AView View { get; }
		event EventHandler<VisualElementChangedEventArgs> ElementChanged;
		event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;
		SizeRequest GetDesiredSize (int widthConstraint, int heightConstraint);
		void SetElement (VisualElement element);
		void SetLabelFor (int? id);
		void UpdateLayout ();
	}

	public interface IViewRenderer
	{
		void MeasureExactly ();
	}

	public class VisualElementTracker : IDisposable
	{
		/// <summary>
		/// The tracker does nothing here; in Xamarin.Forms it keeps the native view's position,
		/// size, opacity and transforms in step with the element.
		/// </summary>
		public VisualElementTracker (IVisualElementRenderer renderer) { }
		public void UpdateLayout () { }
		public void Dispose () { }
	}

	public static class ElevationHelper
	{
		public static void SetElevation (AView view, VisualElement element) { }
	}

	public class FormsViewGroup : ViewGroup
	{
		public FormsViewGroup (Context context) : base (context) { }
		/// <summary>
		/// Layout does nothing, so no child, the native control included, is ever positioned;
		/// Forms' ViewRenderer lays its control out to fill the renderer.
		/// </summary>
		protected override void OnLayout (bool changed, int l, int t, int r, int b) { }
	}

	public abstract class VisualElementRenderer<TElement> : FormsViewGroup, IVisualElementRenderer where TElement : VisualElement
	{
		protected VisualElementRenderer (Context context) : base (context) { }

		public TElement Element { get; private set; }
		public VisualElementTracker Tracker { get; private set; }
		public ViewGroup ViewGroup => this;
		public AView View => this;
		VisualElement IVisualElementRenderer.Element => Element;

		public event EventHandler<VisualElementChangedEventArgs> ElementChanged;
		public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;

		/// <summary>
		/// Always reports a zero size, whatever the constraints; Forms measures the native view.
		/// </summary>
		public virtual SizeRequest GetDesiredSize (int widthConstraint, int heightConstraint) => new SizeRequest (new Size (0, 0));
		/// <summary>
		/// The id is ignored; Forms sets it as the view's LabelFor.
		/// </summary>
		public void SetLabelFor (int? id) { }
		public void UpdateLayout () => Tracker?.UpdateLayout ();
		void IVisualElementRenderer.SetElement (VisualElement element) => SetElement ((TElement) element);

		public void SetElement (TElement element)
		{
			var old = Element;
			if (old != null)
				old.PropertyChanged -= OnElementPropertyChanged;
			Element = element;
			if (element != null) {
				Platform.SetRenderer (element, this);
				element.PropertyChanged += OnElementPropertyChanged;
				if (Tracker == null)
					Tracker = new VisualElementTracker (this);
			}
			OnElementChanged (new ElementChangedEventArgs<TElement> (old, element));
			if (element?.AutomationId != null)
				SetAutomationId (element.AutomationId);
		}

		protected virtual void OnElementChanged (ElementChangedEventArgs<TElement> e)
		{
			ElementChanged?.Invoke (this, new VisualElementChangedEventArgs (e.OldElement, e.NewElement));
		}

		protected virtual void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == VisualElement.BackgroundColorProperty.PropertyName)
				UpdateBackgroundColor ();
			ElementPropertyChanged?.Invoke (this, e);
		}

		/// <summary>
		/// Empty, so a background color change reaches this method but sets nothing; Forms paints
		/// the element's background color.
		/// </summary>
		protected virtual void UpdateBackgroundColor () { }
		protected virtual void SetAutomationId (string id) => ContentDescription = id;

		protected override void Dispose (bool disposing)
		{
			if (disposing && Element != null) {
				Element.PropertyChanged -= OnElementPropertyChanged;
				if (Platform.GetRenderer (Element) == this)
					Platform.SetRenderer (Element, null);
				Tracker?.Dispose ();
				Tracker = null;
			}
			base.Dispose (disposing);
		}
	}

	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView>, IViewRenderer where TView : View where TNativeView : AView
	{
		readonly bool createsControl; // the platform's own renderers make their native control; the app's make theirs
		protected ViewRenderer (Context context) : base (context) { }
		private protected ViewRenderer (Context context, bool createsControl) : base (context) { this.createsControl = createsControl; }

		public TNativeView Control { get; private set; }

		protected virtual TNativeView CreateNativeControl () => default;

		protected void SetNativeControl (TNativeView control)
		{
			if (Control != null)
				RemoveView (Control);
			Control = control;
			if (control != null)
				AddView (control);
		}

		protected override void OnElementChanged (ElementChangedEventArgs<TView> e)
		{
			if (createsControl && e.NewElement != null && Control == null) {
				var control = CreateNativeControl ();
				if (control != null)
					SetNativeControl (control);
			}
			base.OnElementChanged (e);
		}

		/// <summary>
		/// Does nothing; in Forms it measures the control with exact width and height specs.
		/// </summary>
		void IViewRenderer.MeasureExactly () { }

		protected override void Dispose (bool disposing)
		{
			if (disposing && Control != null) {
				Control.Dispose ();
				Control = null;
			}
			base.Dispose (disposing);
		}
	}

	public abstract class ViewRenderer : ViewRenderer<View, AView>
	{
		protected ViewRenderer (Context context) : base (context) { }
	}

	public class PageRenderer : VisualElementRenderer<Page>
	{
		public PageRenderer (Context context) : base (context) { }
	}

	public class ScrollViewRenderer : VisualElementRenderer<ScrollView>
	{
		public ScrollViewRenderer (Context context) : base (context) { }
	}

	public class ButtonRenderer : ViewRenderer<Button, AppCompatButton>
	{
		public ButtonRenderer (Context context) : base (context, true) { }
		protected override AppCompatButton CreateNativeControl () => new AppCompatButton (Context);
	}

	public class ImageButtonRenderer : ViewRenderer<ImageButton, AppCompatImageButton>
	{
		public ImageButtonRenderer (Context context) : base (context, true) { }
		protected override AppCompatImageButton CreateNativeControl () => new AppCompatImageButton (Context);
	}

	public class FormsEditText : AppCompatEditText
	{
		public FormsEditText (Context context) : base (context) { }
	}

	public abstract class EntryRendererBase<TControl> : ViewRenderer<Entry, TControl> where TControl : AView
	{
		protected EntryRendererBase (Context context) : base (context, true) { }
	}

	public class EntryRenderer : EntryRendererBase<FormsEditText>
	{
		public EntryRenderer (Context context) : base (context) { }
		protected override FormsEditText CreateNativeControl () => new FormsEditText (Context);
	}

	public abstract class EditorRendererBase<TControl> : ViewRenderer<Editor, TControl> where TControl : AView
	{
		protected EditorRendererBase (Context context) : base (context, true) { }
	}

	public class EditorRenderer : EditorRendererBase<FormsEditText>
	{
		public EditorRenderer (Context context) : base (context) { }
		protected override FormsEditText CreateNativeControl () => new FormsEditText (Context);
	}

	public abstract class DatePickerRendererBase<TControl> : ViewRenderer<DatePicker, TControl> where TControl : AView
	{
		protected DatePickerRendererBase (Context context) : base (context, true) { }
	}

	/// <summary>A touch on the field opens the date dialog at the element's date; its OK sets the element's date, as Forms' renderer does.</summary>
	public class DatePickerRenderer : DatePickerRendererBase<EditText>
	{
		public DatePickerRenderer (Context context) : base (context) { }
		protected override EditText CreateNativeControl () => new EditText (Context);

		protected override void OnElementChanged (ElementChangedEventArgs<DatePicker> e)
		{
			base.OnElementChanged (e);
			if (e.OldElement == null && Control != null)
				Control.Click += (s, a) => new global::Android.App.DatePickerDialog (Context, (d, x) => Element.Date = x.Date, Element.Date.Year, Element.Date.Month - 1, Element.Date.Day).Show ();
		}
	}

	/// <summary>Loads the element's source into the native web view, at first and whenever the source changes.</summary>
	public class WebViewRenderer : ViewRenderer<WebView, global::Android.Webkit.WebView>, IWebViewDelegate
	{
		public WebViewRenderer (Context context) : base (context, true) { }
		protected override global::Android.Webkit.WebView CreateNativeControl () => new global::Android.Webkit.WebView (Context);

		protected override void OnElementChanged (ElementChangedEventArgs<WebView> e)
		{
			base.OnElementChanged (e);
			e.NewElement?.Source?.Load (this);
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
			if (e.PropertyName == WebView.SourceProperty.PropertyName)
				Element.Source?.Load (this);
		}

		public void LoadHtml (string html, string baseUrl) => Control?.LoadDataWithBaseURL (baseUrl ?? "file:///android_asset/", html, "text/html", "UTF-8", null);
		public void LoadUrl (string url) => Control?.LoadUrl (url);
	}

	public class CellRenderer : IRegisterable
	{
		public View ParentView { get; set; }
		/// <summary>
		/// Hands back the recycled view or an empty LinearLayout; Forms builds the cell's own view.
		/// </summary>
		public AView GetCell (Cell item, AView convertView, ViewGroup parent, Context context) => convertView ?? new LinearLayout (context);
	}

	public interface IImageSourceHandler : IRegisterable
	{
		Task<Bitmap> LoadImageAsync (ImageSource imagesource, Context context, CancellationToken cancelationToken = default);
	}

	public sealed class FileImageSourceHandler : IImageSourceHandler
	{
		public Task<Bitmap> LoadImageAsync (ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
		{
			var file = (imagesource as FileImageSource)?.File;
			// Only an existing file path is decoded; a name that is not a file gives null here,
			// while Forms falls back to a drawable resource of that name.
			return Task.FromResult (string.IsNullOrEmpty (file) || !System.IO.File.Exists (file) ? null : BitmapFactory.DecodeFile (file));
		}
	}
}
