/*
 * Registers the Android renderer for AlrivanWebView and connects its native WebView to the shared
 * element. When an element is attached, it exposes three JavaScript bridge objects that forward
 * page calls for init finished, navigation requests and loading updates to the element. It also
 * installs AlrivanWebViewClient, which calls back into ShowLinkRequest for each link. Dispose
 * removes the same three bridge names.
 */
using Java.Interop;
using Android.Content;
using Android.Webkit;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.AlrivanWebView), typeof(NorvoNo.Shared.Droid.AlrivanWebViewRenderer))]

namespace NorvoNo.Shared.Droid
{
    public class AlrivanWebViewRenderer : WebViewRenderer
    {
        public AlrivanWebViewRenderer(Context context) : base(context)
        {
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // These names must match the ones added in OnElementChanged, or the page keeps
                // reaching the old bridge objects.
                Control?.RemoveJavascriptInterface("JsInitFinished");
                Control?.RemoveJavascriptInterface("JsRequestNavigation");
                Control?.RemoveJavascriptInterface("JsRequestUpdateLoading");
            }
            base.Dispose(disposing);
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            // Bridges and client are set up only for AlrivanWebView elements; any other WebView
            // element keeps the default client.
            if (Control != null && e.NewElement != null && e.NewElement is AlrivanWebView)
            {
                Control.AddJavascriptInterface(new InitFinishedJsCallbackInterface(this), "JsInitFinished");
                Control.AddJavascriptInterface(new RequestNavigationJsCallbackInterface(this), "JsRequestNavigation");
                Control.AddJavascriptInterface(new RequestUpdateLoadingJsCallbackInterface(this), "JsRequestUpdateLoading");
                Control.UpdateColorWithTheme(true);

                // The transparent renderer background lets the themed page background show
                // through.
                this.SetBackgroundColor(Android.Graphics.Color.Transparent);

                // The client holds this renderer, so it reads the current Element and headers on
                // every request.
                Control.SetWebViewClient(new AlrivanWebViewClient(this));
            }
        }

        public bool ShowLinkRequest(IWebResourceRequest request)
        {
            if (Element is AlrivanWebView visualElement)
            {
                // Converts the Android Uri to a System.Uri for the shared element. Returns false,
                // letting the client load the link, when the element is not an AlrivanWebView.
                var uri = new System.Uri(request.Url.ToString());
                return visualElement.InvokeShowLinkRequest(uri);
            }
            return false;
        }

        /// <summary>
        /// Holds the renderer for the bridge objects; Dispose drops the reference so the Java peer
        /// no longer points at the renderer.
        /// </summary>
        class JsCallbackInterfaceBase : Java.Lang.Object
        {
            protected AlrivanWebViewRenderer renderer;

            public JsCallbackInterfaceBase (AlrivanWebViewRenderer renderer)
            {
                this.renderer = renderer;
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    renderer = null;
                }
                base.Dispose(disposing);
            }
        }

        class InitFinishedJsCallbackInterface : JsCallbackInterfaceBase
        {
            public InitFinishedJsCallbackInterface(AlrivanWebViewRenderer renderer) : base(renderer)
            {
                
            }

            /// <summary>
            /// Export gives the Java method the name Invoke, and JavascriptInterface makes it
            /// callable from page script; Android calls these methods from its JavaScript bridge
            /// thread, not the UI thread.
            /// </summary>
            [Export]
            [JavascriptInterface]
            public void Invoke()
            {
                if (renderer.Element is AlrivanWebView visualElement)
                {
                    visualElement.InvokeInitFinished();
                }
            }
        }

        class RequestNavigationJsCallbackInterface : JsCallbackInterfaceBase
        {
            public RequestNavigationJsCallbackInterface(AlrivanWebViewRenderer renderer) : base(renderer)
            {
            }

            [Export]
            [JavascriptInterface]
            public void Invoke(string json)
            {
                // The json string is handed to the element unparsed.
                if (renderer.Element is AlrivanWebView visualElement)
                {
                    visualElement.InvokeRequestNavigation(json);
                }
            }
        }

        class RequestUpdateLoadingJsCallbackInterface : JsCallbackInterfaceBase
        {
            public RequestUpdateLoadingJsCallbackInterface(AlrivanWebViewRenderer renderer) : base(renderer)
            {
            }

            [Export]
            [JavascriptInterface]
            public void Invoke(bool show)
            {
                // show arrives from page script as a JavaScript boolean.
                if (renderer.Element is AlrivanWebView visualElement)
                {
                    visualElement.InvokeRequestUpdateLoading(show);
                }
            }
        }
    }
}
