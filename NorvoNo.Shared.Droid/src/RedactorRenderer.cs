/*
 * Shows the HTML of a RedactorView in a WebView that sizes itself to its content and routes links
 * into the app. Whenever the element is attached or its Html changes, the HTML is wrapped with a
 * viewport, text color and body styles, then base64-encoded and loaded. The nested client catches
 * each link: URLs that parse to a related object open that object's details page, and any other
 * URL goes to StartUriActivity. After each page load, the client asks the page for its body
 * height. The JavaScript bridge then writes that height to the element's HeightRequest on the main
 * thread.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Web;
using Android.Content;
using Android.Graphics;
using Android.Webkit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.RedactorView), typeof(NorvoNo.Shared.Droid.RedactorRenderer))]

namespace NorvoNo.Shared.Droid
{
    /// <summary>
    /// Android WebView renderer for Redactor HTML editor
    /// </summary>
    public class RedactorRenderer : WebViewRenderer
    {
        public RedactorRenderer(Context context) : base (context)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Control?.RemoveJavascriptInterface("RedactorRendererJsInterface");
            }
            base.Dispose(disposing);
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement != null)
            {
                // The same bridge name is added again for the new element below, so the old bridge
                // is removed first.
                Control?.RemoveJavascriptInterface("RedactorRendererJsInterface");
            }

            if (e.NewElement != null)
            {
                var client = new RedactorRendererWebViewClient(this);

                // JavaScript must be on for the height script and the bridge callback to run.
                Control.Settings.JavaScriptEnabled = true;
                Control.UpdateColorWithTheme(false);

                Control.SetWebViewClient(client);
                Control.AddJavascriptInterface(new RedactorRendererJsInterface(this), "RedactorRendererJsInterface");
                Control.VerticalScrollBarEnabled = false;
                
                this.SetBackgroundColor(Android.Graphics.Color.Transparent);

                // Loads the current Html right away, because the property change handler only
                // fires on later changes.
                UpdateHtml();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == RedactorView.HtmlProperty.PropertyName)
            {
                UpdateHtml();
            }
        }

        void UpdateHtml()
        {
            if (Element is RedactorView redactorView)
            {
                // Base64 keeps characters such as # and % in the HTML from being read as URL
                // escapes by LoadData.
                var base64Html = Convert.ToBase64String(Encoding.UTF8.GetBytes(WrapWithBodyTag(redactorView.Html)));
                Control.LoadData(base64Html, "text/html", "base64");
                Control.SetBackgroundColor(Android.Graphics.Color.Transparent);
            }
        }

        // Wrap html with body tag and set the font size.
        // Add some css to make content blend in with the surrounding app.
        private string WrapWithBodyTag(string html)
        {
            var color = PresentationTheme.CustomAppTheme.TextColorPrimary.ToHex();
            // ToHex yields #AARRGGBB; keeping the last six digits drops the alpha for CSS, so
            // #FF336699 becomes #336699.
            color = $"#{color.Substring(color.Length-6)}";
            var extraHead = $"<head><meta name='viewport' content='width=device-width, initial-scale=1.0, maximum-scale=1.0, minimum-scale=1.0, user-scalable=no, shrink-to-fit=no'><style>body{{color: {color};}}</style></head>";
            double fontSize = 14;
            var wrappedHtml = $"<body style='margin:0;padding:0;width:100%;word-wrap:break-word;font-size:{fontSize};'>{html}</body>";
            // Only the body part passes through ReplaceRelativeLinks; the head is prepended
            // afterwards.
            return extraHead + wrappedHtml.ReplaceRelativeLinks();
        }

        public class RedactorRendererWebViewClient : WebViewClient
        {
            RedactorRenderer redactorRenderer;
            /// <summary>
            /// Computed once per client from the app's platform resolver, and compared against
            /// every URL that NavigateToUrl receives.
            /// </summary>
            string baseUrl = StandardAppExtensions.ToAlrivanDeepLinksUrl(AlrivanServices.PlatformResolver.StandardApp);
            public RedactorRendererWebViewClient(RedactorRenderer redactorRenderer)
            {
                this.redactorRenderer = redactorRenderer;
            }

            /// <summary>
            /// Older Android versions call the string overload and newer ones the request overload.
            /// Both route to NavigateToUrl and return true, so the WebView itself never leaves the
            /// loaded HTML.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, string url)
            {
                NavigateToUrl(view, url);
                return true;
            }

            public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request)
            {
                var url = request.Url.ToString();
                NavigateToUrl(view, url);
                return true;
            }

            /// <summary>
            /// Runs as async void, so the override returns true before the awaited navigation
            /// finishes.
            /// </summary>
            async void NavigateToUrl(Android.Webkit.WebView view, string url)
            {
                if (url != baseUrl && !url.StartsWith("about:blank")) //! Don't navigate if html has changed, ios does not do this
                {
                    // URLs that parse as a related object navigate inside the app through the
                    // element's Navigation; all others go to StartUriActivity.
                    if (url.TryParseRelatedObject(out var relatedObject))
                    {
                        if (redactorRenderer?.Element is RedactorView redactorView)
                        {
                            await redactorView.Navigation.NavigateToDetails(relatedObject.ToFullObjectType(), relatedObject.ObjectId);
                        }
                    }
                    else
                    {
                        view.Context.StartUriActivity(url);
                    }
                }
            }

            public override void OnPageStarted(Android.Webkit.WebView view, string url, Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
            }

            public override void OnPageFinished(Android.Webkit.WebView view, string url)
            {
                base.OnPageFinished(view, url);
                // Measures the rendered body inside the page and passes the height to the bridge;
                // the null callback ignores the script's return value.
                view.EvaluateJavascript("RedactorRendererJsInterface.OnPageFinished(document.body.getBoundingClientRect().height)", null);
            }
        }

        class RedactorRendererJsInterface : Java.Lang.Object
        {
            RedactorRenderer redactorRenderer;

            public RedactorRendererJsInterface(RedactorRenderer redactorRenderer)
            {
                this.redactorRenderer = redactorRenderer;
            }

            [Java.Interop.Export]
            [JavascriptInterface]
            public void OnPageFinished(float height)
            {
                // Bridge calls arrive on a background thread, so the element update is posted to
                // the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (redactorRenderer.Element != null)
                    {
                        // Each page load overwrites the previous HeightRequest, so the view grows
                        // or shrinks with its content.
                        redactorRenderer.Element.HeightRequest = height;
                    }
                });
            }
        }
    }
}
