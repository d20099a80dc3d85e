/*
 * A WebView that passes notifications from the page or platform code on to subscribers through
 * events, and carries the URL and HTTP headers to load with. Platform or script handlers call the
 * Invoke methods, which raise InitFinished, RequestNavigation, RequestUpdateLoading or
 * ShowLinkRequest. The Js constants are string names for those channels. SetAlrivanHeaders
 * replaces Headers with an authorization header, a client version and, when it is known, the
 * culture.
 */
using System;
using System.Collections.Generic;
using NorvoNo.Glider;
using Xamarin.Forms;

namespace NorvoNo
{
    public class AlrivanWebView : WebView, ICleanable
    {
        public event Action InitFinished;
        public event Action<string> RequestNavigation;
        public event Action<bool> RequestUpdateLoading;
        public event Func<Uri, bool> ShowLinkRequest;

        public const string JsInitFinished = "JsInitFinished";
        public const string JsRequestNavigation = "JsRequestNavigation";
        public const string JsRequestUpdateLoading = "JsRequestUpdateLoading";

        public static readonly BindableProperty ReachedBottomProperty =
            BindableProperty.Create(nameof(ReachedBottom), typeof(bool), typeof(AlrivanWebView));

        public static readonly BindableProperty HeadersProperty = 
            BindableProperty.Create(nameof(Headers), typeof(Dictionary<string, string>), typeof(AlrivanWebView), 
                new Dictionary<string, string>());


        private string url;


        public void Cleanup()
        {
            InitFinished = null;
            // Only these two events are cleared; RequestNavigation and RequestUpdateLoading keep
            // their subscribers.
            ShowLinkRequest = null;
        }

        public Dictionary<string,string> Headers
        {
            get => (Dictionary<string,string>)GetValue(HeadersProperty);
            set => SetValue(HeadersProperty, value);
        }

        public string Url
        {
            get => url;
            set
            {
                url = value;
                // Assigning the string uses Xamarin.Forms' implicit conversion from string to a
                // URL web view source.
                Source = value;
            }
        }

        public void InvokeInitFinished()
        {
            InitFinished?.Invoke();
            Console.WriteLine("finished");
        }

        public void InvokeRequestNavigation(string json)
        {
            RequestNavigation?.Invoke(json);
        }

        public void InvokeRequestUpdateLoading(bool show)
        {
            RequestUpdateLoading?.Invoke(show);
        }

        public bool InvokeShowLinkRequest(Uri uri)
        {
            // Returns false when nobody has subscribed. With several subscribers, the result of
            // the last handler is returned.
            return ShowLinkRequest?.Invoke(uri) ?? false;
        }

        public void SetAlrivanHeaders()
        {
            var headers = new Dictionary<string, string>()
            {
                {"Authorization","Basic " + AlrivanServices.UserSettings.ApiKey.ToBase64EncodedAuthString(true)},
                {"X-Client-Version", API.ApiUserAgent}
            };

            var cultureString = AlrivanServices.CultureProvider.GetCultureName();
            // Accept-Language is left out when the culture name is null or empty, so only the
            // other two headers are set.
            if (!string.IsNullOrEmpty(cultureString))
            {
                headers["Accept-Language"] = cultureString;
            }

            Headers = headers;
        }

        public bool ReachedBottom
        {
            get => (bool)GetValue(ReachedBottomProperty);
            set => SetValue(ReachedBottomProperty, value);
        }
    }
}
