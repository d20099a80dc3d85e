/*
 * Hosts the RedactorHtmlEditorView editor in an Android WebView. The page editor.html loads from
 * the app assets with placeholder and cleaning flags in its query string. A JavaScript interface
 * named Renderer lets the page report toolbar state, HTML edits, selected links, focus, content
 * height and readiness back to the element. A TaskCompletionSource created for each new element
 * makes UpdateHtml wait until the page calls RedactorInitialized, so Html set before the editor is
 * ready is applied afterwards. The WebViewClient cancels all navigation and, once the page
 * finishes, pushes the HTML and disables the editor if the element is disabled.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

using Android.Content;
using Android.Graphics;
using Android.Webkit;

using Newtonsoft.Json;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.RedactorHtmlEditorView), typeof(NorvoNo.Shared.Droid.RedactorHtmlEditorViewRenderer))]

namespace NorvoNo.Shared.Droid
{
    public class RedactorHtmlEditorViewRenderer : WebViewRenderer
    {
		/// <summary>
		/// Created when a new element is assigned, completed and cleared when the page reports it
		/// is initialized; while it is null, UpdateHtml proceeds at once.
		/// </summary>
		private TaskCompletionSource<bool> redactorInitTaskCompletionSource;

		public RedactorHtmlEditorViewRenderer(Context context) : base(context)
		{
		}

        protected override void Dispose(bool disposing)
		{
            // Base disposal is posted to the main thread, so it runs after this call has returned.
            Device.BeginInvokeOnMainThread(() => base.Dispose(disposing));
        }

		/// <summary>
		/// Android calls JavaScript interface methods on a WebView background thread, which is why
		/// the methods below that touch the element hop to the main thread.
		/// </summary>
		private class RendererJsCallbackInterface : Java.Lang.Object
		{
			private RedactorHtmlEditorViewRenderer redactorHtmlEditorViewRenderer;

			public RendererJsCallbackInterface(RedactorHtmlEditorViewRenderer redactorHtmlEditorViewRenderer)
			{
				this.redactorHtmlEditorViewRenderer = redactorHtmlEditorViewRenderer;
			}

			[Android.Webkit.JavascriptInterface]
			[Java.Interop.Export]
			public void UpdateToolbar(String items)
			{
				if ( redactorHtmlEditorViewRenderer?.Element is RedactorHtmlEditorView redactorHtmlEditorView )
				{
					// Unlike the other callbacks, the toolbar update reaches the controller
					// directly on the calling thread.
					redactorHtmlEditorView.Controller?.UpdateToolbar(redactorHtmlEditorView, items);
				}
			}

			[Android.Webkit.JavascriptInterface]
			[Java.Interop.Export]
			public void OnHtmlChanged(String html)
			{
				Device.InvokeOnMainThreadAsync(() => 
				{
					if ( redactorHtmlEditorViewRenderer.Element is RedactorHtmlEditorView redactorHtmlEditorView)
					{
						redactorHtmlEditorView.InvokeHtmlChanged(html);
					}
				});
			}

			[Android.Webkit.JavascriptInterface]
			[Java.Interop.Export]
			public void UpdateSelectedLink(String json)
			{
				RedactorHtmlEditorView.HyperlinkInfo hyperlinkInfo = new RedactorHtmlEditorView.HyperlinkInfo();

				// A null or empty payload leaves a default HyperlinkInfo; deserialization happens
				// on the JavaScript thread, before the hop to the main thread.
				if ( String.IsNullOrEmpty(json) == false)
				{
					hyperlinkInfo = JsonConvert.DeserializeObject<RedactorHtmlEditorView.HyperlinkInfo>(json);
				}

				Device.InvokeOnMainThreadAsync(() => 
				{
					if ( redactorHtmlEditorViewRenderer.Element is RedactorHtmlEditorView redactorHtmlEditorView)
					{
						redactorHtmlEditorView.ShowInsertHyperlink(hyperlinkInfo);
					}
				});
			}

			[Android.Webkit.JavascriptInterface]
			[Java.Interop.Export]
			public void Focus()
			{
				Device.InvokeOnMainThreadAsync(() => 
				{
                    redactorHtmlEditorViewRenderer.SetEditorMode(true);
				});
			}

			[Android.Webkit.JavascriptInterface]
			[Java.Interop.Export]
			public void Blur()
			{
				Device.InvokeOnMainThreadAsync(() => 
				{
                    redactorHtmlEditorViewRenderer.SetEditorMode(false);
				});
			}

            [Android.Webkit.JavascriptInterface]
			[Java.Interop.Export]
			public void OnContentHeightChanged(float contentHeight)
			{
				Device.InvokeOnMainThreadAsync(() => 
				{
					if ( redactorHtmlEditorViewRenderer.Element is RedactorHtmlEditorView redactorHtmlEditorView)
					{
						redactorHtmlEditorView.ContentHeight = contentHeight;
					}
				});
			}

			[Android.Webkit.JavascriptInterface]
			[Java.Interop.Export]
			public void RedactorInitialized()
			{
				Device.InvokeOnMainThreadAsync(() =>
				{
                    // TrySetResult does not throw if the source is already done, and the null
                    // check covers a repeated call after it is cleared; with it null, the
                    // following UpdateHtml runs immediately.
                    redactorHtmlEditorViewRenderer.redactorInitTaskCompletionSource?.TrySetResult(true);
                    redactorHtmlEditorViewRenderer.redactorInitTaskCompletionSource = null;
					redactorHtmlEditorViewRenderer.UpdateHtml();
				});
			}

		}

		private class EditorWebViewClient : WebViewClient
		{
			private RedactorHtmlEditorViewRenderer redactorHtmlEditorViewRenderer;

			public EditorWebViewClient(RedactorHtmlEditorViewRenderer redactorHtmlEditorViewRenderer)
			{
				this.redactorHtmlEditorViewRenderer = redactorHtmlEditorViewRenderer;
			}

			public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, string url)
			{
				// Returning true cancels every navigation, so links in the content never replace
				// the editor page.
				return true;
			}

			public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request)
			{
				return true;
			}

			public override void OnPageFinished(Android.Webkit.WebView view, string url)
			{
				base.OnPageFinished(view, url);

				// If the editor has not yet reported it is initialized, this call waits on the
				// pending task, so the editor may be updated twice once it is ready.
				redactorHtmlEditorViewRenderer.UpdateHtml();

                if ( redactorHtmlEditorViewRenderer.Element is RedactorHtmlEditorView redactorHtmlEditorView && 
					redactorHtmlEditorView.IsEnabled == false)
				{
					// Started without awaiting, after the HTML update has been requested.
					redactorHtmlEditorView.EvaluateJavaScriptAsync("editor.disableEditor()");
				}
			}
		}

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
		{
			base.OnElementChanged(e);

            if (e.NewElement is RedactorHtmlEditorView element)
            {
                redactorInitTaskCompletionSource = new TaskCompletionSource<bool>();
                // Example: placeholder "Type here" becomes Type%20here and ShouldCleanHtml formats
                // as True or False; a null placeholder is sent as an empty value.
                Control.LoadUrl(string.Format("file:///android_asset/redactor/editor.html?placeholder={0}&shouldCleanHtml={1}", Uri.EscapeDataString(element.Placeholder ?? String.Empty), element.ShouldCleanHtml));
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);

			// Only Html changes are pushed to the editor here; other properties go through the
			// base renderer.
			if (e.PropertyName == RedactorHtmlEditorView.HtmlProperty.PropertyName)
			{
				UpdateHtml();
			}
		}

		protected override Android.Webkit.WebView CreateNativeControl()
		{
			Android.Webkit.WebView control = new Android.Webkit.WebView(Context);

            // The page's scripts reach the callbacks through a global object named Renderer,
            // registered before any page loads.
            control.AddJavascriptInterface(new RendererJsCallbackInterface(this), "Renderer");
			control.VerticalScrollBarEnabled = true;
			control.Settings.SetSupportZoom(false);
			control.SetLayerType(Android.Views.LayerType.None, null);
			control.Settings.CacheMode = Android.Webkit.CacheModes.NoCache;
			control.Settings.JavaScriptEnabled = true;
			control.Settings.DefaultTextEncodingName = "utf-8";
			control.Settings.SetLayoutAlgorithm(WebSettings.LayoutAlgorithm.Normal);
			control.UpdateColorWithTheme(true);

			control.SetWebViewClient(new EditorWebViewClient(this));

			// The transparent background is set on the renderer view, not on the WebView itself.
			SetBackgroundColor(Android.Graphics.Color.Transparent);

			return control;
		}

        /// <summary>
        /// Records focus on the element and tells its controller, if one is set, to switch editor
        /// mode.
        /// </summary>
        private void SetEditorMode(bool hasFocus)
        {
			if ( Element is RedactorHtmlEditorView redactorHtmlEditorView )
            {
                redactorHtmlEditorView.EditorHasFocus = hasFocus;
				redactorHtmlEditorView.Controller?.SetEditorMode(redactorHtmlEditorView, hasFocus);
            }
        }

		private async void UpdateHtml()
		{
			// In case the html changed too early that redactor editor was also not initialized
            await (redactorInitTaskCompletionSource?.Task ?? Task.CompletedTask);

			if (Element is RedactorHtmlEditorView redactorHtmlEditorView)
			{
				redactorHtmlEditorView.UpdateEditor();
			}
		}
    }
}
