/*
 * Hosts the Froala HTML editor page from the app's assets in an Android WebView and bridges it to
 * FroalaHtmlEditorView. CreateNativeControl registers the JavaScript bridge as "Renderer" and
 * installs a client that blocks navigation. OnElementChanged arms a completion source and loads
 * the page with the element's placeholder. Pushing HTML into the editor waits on that completion
 * source until the page reports FroalaInitialized; after that, updates run at once. Page callbacks
 * for HTML, links, focus and height are forwarded to the element, most of them on the main thread.
 */
using Android.Content;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Webkit;
using Android.Views;
using Android.Graphics;
using WebView = Android.Webkit.WebView;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.FroalaHtmlEditorView), typeof(NorvoNo.Shared.Droid.FroalaHtmlEditorViewRenderer))]

namespace NorvoNo.Shared.Droid
{
    public class FroalaHtmlEditorViewRenderer : WebViewRenderer
    {
        /// <summary>
        /// Methods marked JavascriptInterface can be called from the page as
        /// Renderer.&lt;method&gt;. The WebView invokes them on its own background thread, which is
        /// why most of them hop to the main thread.
        /// </summary>
        private class RendererJsCallbackInterface : Java.Lang.Object
        {
            private FroalaHtmlEditorViewRenderer froalaHtmlEditorViewRenderer;

            public RendererJsCallbackInterface(FroalaHtmlEditorViewRenderer froalaHtmlEditorViewRenderer) 
            {
                this.froalaHtmlEditorViewRenderer = froalaHtmlEditorViewRenderer;
            }

            [Java.Interop.Export]
            [JavascriptInterface]
            public void UpdateToolbar(string items) 
            {
                var element = froalaHtmlEditorViewRenderer.Element as FroalaHtmlEditorView;
                element?.Controller?.UpdateToolbar(element, items);
            }

            [Java.Interop.Export]
            [JavascriptInterface]
            public void OnHtmlChanged(string html) 
            {
                Device.InvokeOnMainThreadAsync(() => 
                {
                    var element = froalaHtmlEditorViewRenderer.Element as FroalaHtmlEditorView;
                    element?.InvokeHtmlChanged(html);
                });
            }

            [Java.Interop.Export]
            [JavascriptInterface]
            public void UpdateSelectedLink(string json) 
            {
                var hyperlinkInfo = new FroalaHtmlEditorView.HyperlinkInfo();
                // Deserializing happens on the bridge thread. A null or empty payload shows the
                // insert-hyperlink view with a default HyperlinkInfo.
                if(!string.IsNullOrEmpty(json)) 
                {
                    hyperlinkInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<FroalaHtmlEditorView.HyperlinkInfo>(json);
                }

                Device.InvokeOnMainThreadAsync(() => 
                {
                    var element = froalaHtmlEditorViewRenderer.Element as FroalaHtmlEditorView;
                    element?.ShowInsertHyperlink(hyperlinkInfo);
                });
            }

            [Java.Interop.Export]
            [JavascriptInterface]
            public void FocusIn() 
            {
                Device.InvokeOnMainThreadAsync(() => 
                {
                    froalaHtmlEditorViewRenderer.SetEditorMode(hasFocus: true);
                });
            }

            [Java.Interop.Export]
            [JavascriptInterface]
            public void FocusOut() 
            {
                Device.InvokeOnMainThreadAsync(() => 
                {
                    froalaHtmlEditorViewRenderer.SetEditorMode(hasFocus: false);
                });
            }

            [Java.Interop.Export]
            [JavascriptInterface]
            public void OnContentHeightChanged(float contentHeight) 
            {
                Device.InvokeOnMainThreadAsync(() => 
                {
                    var element = froalaHtmlEditorViewRenderer.Element as FroalaHtmlEditorView;
                    if(element != null) 
                    {
                        element.ContentHeight = contentHeight;
                    }
                });
            }

            [Java.Interop.Export]
            [JavascriptInterface]
            public void FroalaInitialized() 
            {
                Device.InvokeOnMainThreadAsync(() => 
                {
                    // TrySetResult releases every UpdateHtml still awaiting. Clearing the field
                    // afterwards makes later UpdateHtml calls skip the wait, and a repeated init
                    // callback finds null and does nothing.
                    froalaHtmlEditorViewRenderer.froalaInitTaskCompletionSource?.TrySetResult(true);
                    froalaHtmlEditorViewRenderer.froalaInitTaskCompletionSource = null;
                    froalaHtmlEditorViewRenderer.UpdateHtml();

                    // FocusOnLoad is reset first so that a request fires only once. A synthetic
                    // tap then reaches the page.
                    if(froalaHtmlEditorViewRenderer.Element is FroalaHtmlEditorView element && element.FocusOnLoad) 
                    {
                        element.FocusOnLoad = false;
                        froalaHtmlEditorViewRenderer.SimulateTap();
                    }
                });                
            }
        }

        private class EditorWebViewClient : WebViewClient
        {
            private FroalaHtmlEditorViewRenderer froalaHtmlEditorViewRenderer;

            public EditorWebViewClient(FroalaHtmlEditorViewRenderer froalaHtmlEditorViewRenderer) 
            {
                this.froalaHtmlEditorViewRenderer = froalaHtmlEditorViewRenderer;
            }

            /// <summary>
            /// Both overloads return true, so the WebView never leaves the editor page whatever
            /// link is clicked. The obsolete overload covers Android versions that call only the
            /// string form.
            /// </summary>
            [System.Obsolete]
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
                => true;

            public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) 
            {
                return true;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);

                // UpdateHtml awaits Froala's init signal, so this call applies the HTML only after
                // FroalaInitialized, even though the page has finished loading.
                froalaHtmlEditorViewRenderer.UpdateHtml();

                // A disabled element is mirrored in the page by calling the editor's disableEditor
                // script once loading ends.
                if(froalaHtmlEditorViewRenderer.Element is FroalaHtmlEditorView element && !element.IsEnabled) 
                {
                    element.EvaluateJavaScriptAsync("editor.disableEditor()");
                }
            }
        }

        /// <summary>
        /// Non-null from element attach until FroalaInitialized; while it is set, UpdateHtml waits
        /// on it.
        /// </summary>
        private TaskCompletionSource<bool> froalaInitTaskCompletionSource;

        public FroalaHtmlEditorViewRenderer(Context context) : base(context) { }

        //---------------------------------------------------------------------------------------------------

        protected override void Dispose(bool disposing)
        {
            // Base disposal is posted to the main thread; the disposing flag is passed on.
            Device.BeginInvokeOnMainThread(() => 
            {
                base.Dispose(disposing);
            });
        }

        //---------------------------------------------------------------------------------------------------

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            var element = e.NewElement as FroalaHtmlEditorView;
            if(element != null)
            {
                Control.VerticalScrollBarEnabled = true;

                // Created before LoadUrl so that any UpdateHtml triggered by property changes or
                // OnPageFinished waits for Froala to initialize.
                froalaInitTaskCompletionSource = new TaskCompletionSource<bool>();

                // The placeholder travels in the query string, escaped by EscapeDataString, and a
                // null placeholder becomes an empty value. For example, "Add note" becomes
                // placeholderText=Add%20note.
                Control.LoadUrl("file:///android_asset/froala/froala-editor.html?placeholderText=" + System.Uri.EscapeDataString(element.Placeholder ?? string.Empty));
            }
        }

        //---------------------------------------------------------------------------------------------------

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == FroalaHtmlEditorView.HtmlProperty.PropertyName)
            {
                UpdateHtml();
            }
        }

        //---------------------------------------------------------------------------------------------------

        protected override WebView CreateNativeControl()
        {
            WebView webView = new WebView(Context);

            // Registered before any page loads, so the editor page's script can reach the callback
            // methods as Renderer.<method>.
            webView.AddJavascriptInterface(new RendererJsCallbackInterface(this), "Renderer");

            webView.Settings.SetSupportZoom(false);
            webView.SetLayerType(LayerType.None, null);

            // https://developer.android.com/guide/topics/ui/webapps/webview.html#BackForward
            webView.Settings.CacheMode = CacheModes.NoCache;
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DefaultTextEncodingName = "utf-8";
            webView.Settings.SetLayoutAlgorithm(WebSettings.LayoutAlgorithm.Normal);
            webView.UpdateColorWithTheme(true);

            webView.SetWebViewClient(new EditorWebViewClient(this));

            // The renderer's own background is transparent so content behind the WebView shows
            // through.
            SetBackgroundColor(Android.Graphics.Color.Transparent);

            return webView;
        }

        //---------------------------------------------------------------------------------------------------

        #region Private

        private void SetEditorMode(bool hasFocus)
        {
            var element = Element as FroalaHtmlEditorView;
            if(element != null) 
            {
                // Both the element's flag and the controller receive the focus state. A missing
                // controller only skips the second.
                element.EditorHasFocus = hasFocus;
                element.Controller?.SetEditorMode(element, hasFocus);
            }
        }

        private async void UpdateHtml()
        {
            // When no init is pending, the completion source is null and the await finishes at
            // once. Because this is async void, exceptions from UpdateEditor are not returned to
            // any caller.
            await (froalaInitTaskCompletionSource?.Task ?? Task.CompletedTask);

            var element = Element as FroalaHtmlEditorView;
            element?.UpdateEditor();
        }

        private void SimulateTap()
        {
            // A down event and an up event at point 10,10 with zero times act as a tap near the
            // page's top-left corner, as if the user touched it.
            Control.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 10, 10, MetaKeyStates.None));
            Control.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 10, 10, MetaKeyStates.None));
        }
        #endregion
    }
}
