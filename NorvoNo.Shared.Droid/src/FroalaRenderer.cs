/*
 * Shows HTML from FroalaView in an Android WebView that is sized to its content, and turns link
 * taps into app navigation or external intents. UpdateHtml wraps the element's HTML in a head with
 * a fixed viewport and, unless dark mode is ignored, the theme's primary text color, then sets the
 * result as the WebView source. When a page finishes loading, the client measures the body height
 * in script and reports it through the registered JavaScript interface. That interface writes the
 * height to the element's HeightRequest on the main thread. Clicked URLs are never loaded in
 * place.
 */
using System.ComponentModel;
using System.Linq;

using Android.Content;
using Android.Webkit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;
using NorvoNo.BL;
using NorvoNo.Notifications;
using NorvoNo.Reference;
using Bitmap = Android.Graphics.Bitmap;
using WebView = Android.Webkit.WebView;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorvoNo.FroalaView), typeof(NorvoNo.Shared.Droid.FroalaRenderer))]

namespace NorvoNo.Shared.Droid
{
    public class FroalaRenderer : WebViewRenderer
    {
        public FroalaRenderer(Context context) : base(context)
        {
        }

        private class FroalaRendererJsInterface : Java.Lang.Object
        {
            private FroalaRenderer FroalaRenderer;

            public FroalaRendererJsInterface(FroalaRenderer FroalaRenderer)
            {
                this.FroalaRenderer = FroalaRenderer;
            }
            
            [Java.Interop.Export]
            [JavascriptInterface]
            public void OnPageFinished(float height)
            {
                // The bridge runs off the UI thread, so the height is applied on the main thread,
                // and a detached element is skipped.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (this.FroalaRenderer.Element != null)
                    {
                        this.FroalaRenderer.Element.HeightRequest = height;
                    }
                });

            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing the interface on dispose and on element change stops the page from
                // calling into this renderer. The name must match the one passed to
                // AddJavascriptInterface and used in the OnPageFinished script.
                Control?.RemoveJavascriptInterface("FroalaRendererJsInterface");
            }

            base.Dispose(disposing);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                Control?.RemoveJavascriptInterface("FroalaRendererJsInterface");
            }

            if (e.NewElement is FroalaView froalaView)
            {
                var client = new FroalaRendererWebViewClient(this);
                Control.Settings.JavaScriptEnabled = true;
                // IgnoreDarkmode also decides in WrapWithBodyTag whether the theme text color is
                // injected.
                if(!froalaView.IgnoreDarkmode)
                {
                    Control.UpdateColorWithTheme();
                }

                Control.Settings.SetSupportMultipleWindows(false);
                Control.SetWebViewClient(client);
                Control.AddJavascriptInterface(new FroalaRendererJsInterface(this), "FroalaRendererJsInterface");

                SetBackgroundColor(Android.Graphics.Color.Transparent);

                // Scrolling is off because the view grows to the reported content height instead.
                Control.VerticalScrollBarEnabled = false;

                UpdateHtml();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Each change of the property carrying RedactorView.HtmlProperty's name rebuilds the
            // whole source. This reloads the page, which then reports a new height.
            if (e.PropertyName == RedactorView.HtmlProperty.PropertyName)
            {
                UpdateHtml();
            }
        }

        #region Private helper methods

        private void UpdateHtml()
        {
            if (Element is FroalaView froalaView)
            {
                froalaView.Source = new HtmlWebViewSource
                {
                    Html = WrapWithBodyTag(froalaView.Html),
                };

                // The native control's background is reset to transparent each time the source is
                // replaced.
                Control.SetBackgroundColor(Android.Graphics.Color.Transparent);
            }
        }

        /// <summary>In dark mode without this, the text comes black instead of gray</summary>
        private string WrapWithBodyTag(string html)
        {
            var stringBuilder = new Java.Lang.StringBuilder();
            stringBuilder.Append("<head><meta name='viewport' content='width=device-width, initial-scale=1.0, maximum-scale=1.0, minimum-scale=1.0, user-scalable=no, shrink-to-fit=no'>");
            
            if (Element is FroalaView froalaView && !froalaView.IgnoreDarkmode)
            {
                var color = PresentationTheme.CustomAppTheme.TextColorPrimary.ToHex();
                // ToHex yields #AARRGGBB. Keeping the last six characters drops the alpha, so
                // #FF757575 becomes #757575 for the CSS color.
                color = "#" + color.Substring(color.Length - 6);
                stringBuilder.Append("<style>body{color: " + color + ";}</style>");
            }
            stringBuilder.Append("</head>");
            
            // The fixed size 16 fills {0} and the html fills {1}. ReplaceRelativeLinks rewrites
            // only this body part, not the head.
            var formattedHtml = string.Format("<body style='background:transparent;margin:0;padding:0;width:100%;word-wrap:break-word;font-size:{0};'>{1}</body>", 16, html);

            return stringBuilder.ToString() + formattedHtml.ReplaceRelativeLinks();
        }

        #endregion

        public class FroalaRendererWebViewClient : WebViewClient
        {
            private FroalaRenderer froalaRenderer;
            /// <summary>
            /// The app's deep-link base URL; a click on exactly this URL is ignored.
            /// </summary>
            private string baseUrl = AlrivanServices.PlatformResolver.StandardApp.ToAlrivanDeepLinksUrl();

            public FroalaRendererWebViewClient(FroalaRenderer froalaRenderer)
            {
                this.froalaRenderer = froalaRenderer;
            }

            /// <summary>
            /// Both overloads hand the URL to NavigateToUrl and return true, so the WebView itself
            /// never navigates away from the rendered HTML.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                NavigateToUrl(view, url);
                return true;
            }
            public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
            {
                var url = request.Url.ToString();
                NavigateToUrl(view, url);
                return true;
            }

            /// <summary>
            /// Because this is async void, navigation continues after ShouldOverrideUrlLoading has
            /// already returned true, and its exceptions don't reach the WebView.
            /// </summary>
            private async void NavigateToUrl(WebView view, string url) 
            {
                // The base URL and about:blank are ignored. Any other URL is treated either as a
                // related object or as an external link.
                if (url != baseUrl && !url.StartsWith("about:blank"))
                {
                    if (StringExtensions.TryParseRelatedObject(url, out var relatedObject))
                    {
                        if (froalaRenderer?.Element is FroalaView froalaView)
                        {
                            var fullObjectType = relatedObject.ToFullObjectType();

                            // Ticket, matched without regard to case, opens through
                            // NavigateToTicketDetailsByNumber with the parsed ObjectId as the
                            // number. Other types open their details by type and ObjectId.
                            if (string.Equals(fullObjectType.ObjectName, "Ticket", System.StringComparison.OrdinalIgnoreCase))
                            {
                                await froalaView.Navigation.NavigateToTicketDetailsByNumber(relatedObject.ObjectId);
                            }
                            else
                            {
                                await froalaView.Navigation.NavigateToDetails(fullObjectType, relatedObject.ObjectId);
                            }
                        }
                    }
                    else 
                    {
                        // Check to see if there any specific apps that handle this, otherwise go to phone default
                        view.Context.StartUriActivity(url, Android.Content.Intent.ActionView, ResourceName.ErrorNoApplication);
                    }
                }
            }

            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                // The page reports its body height through the bridge once loading ends, and that
                // value drives the element's HeightRequest.
                view.EvaluateJavascript("FroalaRendererJsInterface.OnPageFinished(document.body.getBoundingClientRect().height)", null);
            }
        }
    }
}
