/*
 * Routes page navigations and top-level GET requests of an AlrivanWebView through the element's
 * custom headers. Link clicks first go to the renderer's ShowLinkRequest, which can claim them.
 * Otherwise the URL is reloaded with the request headers merged with the element's headers.
 * Resource requests that are AJAX, not GET, or on cloudfront.net pass through untouched; the rest
 * are fetched with HttpWebRequest so the custom headers reach the server. Page finishes, and loads
 * of the current URL, are reported back to the element as Navigated events.
 */
using Android.Webkit;
using Android.Net.Http;
using Xamarin.Forms.Platform.Android;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Uri = Android.Net.Uri;

namespace NorvoNo.Shared.Droid
{
    public class AlrivanWebViewClient : WebViewClient
    {
        /// <summary>
        /// Set once in the constructor and used for all element access, so a null renderer means no
        /// custom headers, no link claims and no Navigated events.
        /// </summary>
        AlrivanWebViewRenderer renderer;

        /// <summary>
        /// Read fresh from the element on every call and never cached, so header changes on the
        /// element apply to the next request. It is never null: an element without headers yields a
        /// new empty dictionary.
        /// </summary>
        Dictionary<string, string> headers
            => ((renderer?.Element as AlrivanWebView)?.Headers) ?? new Dictionary<string, string>();

        public AlrivanWebViewClient(AlrivanWebViewRenderer renderer)
        {
            this.renderer = renderer;
        }

        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request)
        {
            // When the element claims the link, returning true without calling LoadUrl leaves the
            // current page in place.
            bool isShowUrl = renderer?.ShowLinkRequest(request) ?? false;
            if (isShowUrl)
            {
                return true;
            }

            // The method always returns true, so the WebView never follows a link by itself; the
            // link is reloaded through LoadUrl, which is where the headers get attached.
            if (headers?.Any() == true)
            {
                var combinedHeaders = GetCombinedHeaders(request);
                view.LoadUrl(request.Url.ToString(), combinedHeaders);
            }
            else
            {
                view.LoadUrl(request.Url.ToString(), request.RequestHeaders);
            }

            return true;
        }

        private bool IsAjaxRequest(IWebResourceRequest request)
        {
            // The key match is exact and case-sensitive, so a lowercase x-requested-with header is
            // not treated as AJAX.
            return request.RequestHeaders.Keys.Contains("X-Requested-With");
        }


        public override WebResourceResponse ShouldInterceptRequest(Android.Webkit.WebView view, IWebResourceRequest request)
        {

            string url = request.Url.ToString();
            bool isCDN = url.Contains("cloudfront.net");

            // IWebResourceRequest exposes no request body, so only GET requests can be reproduced
            // with HttpWebRequest here.
            if (!IsAjaxRequest(request) && headers?.Any() == true && !isCDN
                && string.Equals(request.Method, "GET", System.StringComparison.OrdinalIgnoreCase))
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(new System.Uri(url));

                WebHeaderCollection headers = new WebHeaderCollection();

                // User-Agent, Accept and Referer have to be set through their HttpWebRequest
                // properties rather than the header collection; every other header is copied as
                // is.
                foreach (var header in GetCombinedHeaders(request))
                {
                    if (header.Key.Matches("User-Agent", true))
                        webRequest.UserAgent = header.Value;
                    else if (header.Key.Matches("Accept", true))
                        webRequest.Accept = header.Value;
                    else if (header.Key.Matches("Referer", true))
                        webRequest.Referer = header.Value;
                    else if (header.Key.Matches("Content-Type", true))
                        webRequest.ContentType = "text/html";
                    else
                        headers.Set(header.Key, header.Value);
                }

                webRequest.Headers = headers;

                try
                {
                    var webResponse = webRequest.GetResponse() as HttpWebResponse;
                    var stream = webResponse.GetResponseStream();
                    // For example, "text/html; charset=utf-8" becomes "text/html", while
                    // "image/png" is passed through whole.
                    var mimeType = webResponse.ContentType.StartsWith("text/html", System.StringComparison.OrdinalIgnoreCase) ? "text/html" : webResponse.ContentType;
                    var encoding = string.IsNullOrEmpty(webResponse.ContentEncoding) ? "utf-8" : webResponse.ContentEncoding;

                    // The WebView reads from this stream, so returning it replaces the WebView's
                    // own network load for this URL.
                    return new WebResourceResponse(mimeType, encoding, stream);
                }
                catch (System.Exception)
                {

                }
            }

            // Reached both for skipped requests and when the fetch throws, so any failure falls
            // back to the WebView's normal loading.
            return base.ShouldInterceptRequest(view, request);
        }

        private IDictionary<string, string> GetCombinedHeaders(IWebResourceRequest request)
        {
            // Without element headers, the request's own dictionary is returned as is, not a copy.
            if (headers?.Any() != true)
                return request.RequestHeaders;

            // The copy uses the default case-sensitive comparer, so element values overwrite
            // request values only on exact key matches. For example, request Accept: a plus
            // element Accept: b gives Accept: b, but an element key of accept adds a second entry.
            var combinedHeaders = request.RequestHeaders?.Any() == true ? new Dictionary<string, string>(request.RequestHeaders) : new Dictionary<string, string>();

            foreach (var header in headers)
            {
                combinedHeaders[header.Key] = header.Value;
            }
            return combinedHeaders;
        }

        public override void OnLoadResource(Android.Webkit.WebView view, string url)
        {
            base.OnLoadResource(view, url);
            // Only the load of the page's own URL counts as a navigation; together with
            // OnPageFinished, one page can raise Navigated more than once.
            if (url == view?.Url)
                SendNavigated(url);
        }

        public override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            base.OnPageFinished(view, url);
            SendNavigated(url);
        }

        void SendNavigated(string url)
        {
            if (renderer?.Element != null)
            {
                // Always reported as a successful NewPage navigation, carrying the element's
                // current Source and the loaded url.
                var args = new Xamarin.Forms.WebNavigatedEventArgs(Xamarin.Forms.WebNavigationEvent.NewPage, renderer.Element.Source, url, Xamarin.Forms.WebNavigationResult.Success);
                renderer.Element.SendNavigated(args);
            }
        }
    }
}
