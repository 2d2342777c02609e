// Stand-in for Mono.Android's Android.Webkit (not served by any registry): a WebView keeps its settings, clients and history; loading is a host step (no rendering).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool SupportZoom { get; private set; } = true;
        public void SetSupportZoom(bool support) => SupportZoom = support;
    }
    public interface IValueCallback : IJavaObject { void OnReceiveValue(Java.Lang.Object value); }
    /// <summary>The web views' cookies, shared by every web view of the app.</summary>
    public sealed class CookieManager : Java.Lang.Object
    {
        public static CookieManager Instance { get; } = new CookieManager();
        public System.Net.CookieContainer Cookies { get; private set; } = new System.Net.CookieContainer();
        public void RemoveAllCookies(IValueCallback callback) { Cookies = new System.Net.CookieContainer(); callback?.OnReceiveValue(new Java.Lang.Boolean(true)); }
    }
    public class WebViewClient : Java.Lang.Object
    {
        public WebViewClient() { }
        protected WebViewClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
    }
    public class WebChromeClient : Java.Lang.Object
    {
        public WebChromeClient() { }
        protected WebChromeClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual void OnProgressChanged(WebView view, int newProgress) { }
        public virtual void OnReceivedTitle(WebView view, string title) { }
    }
    /// <summary>Keeps what the app asked to load (URL and headers) and the back/forward history; <see cref="Loader"/> lets a host fetch pages and report to the clients.</summary>
    public class WebView : ViewGroup
    {
        readonly List<string> history = new List<string>();
        int index = -1;
        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public WebView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        /// <summary>Host hook that loads a URL (with headers) into the view; without it the URL is only recorded.</summary>
        public static Action<WebView, string, IDictionary<string, string>> Loader;
        public WebSettings Settings { get; } = new WebSettings();
        public WebViewClient WebViewClient { get; private set; }
        public WebChromeClient WebChromeClient { get; private set; }
        public void SetWebViewClient(WebViewClient client) => WebViewClient = client;
        public void SetWebChromeClient(WebChromeClient client) => WebChromeClient = client;
        public string Url { get; private set; }
        public string Title { get; private set; }
        public int Progress { get; private set; }
        public IDictionary<string, string> LastHeaders { get; private set; }
        public virtual void LoadUrl(string url) => LoadUrl(url, new Dictionary<string, string>());
        public virtual void LoadUrl(string url, IDictionary<string, string> additionalHttpHeaders)
        {
            LastHeaders = additionalHttpHeaders;
            if (Loader != null) Loader(this, url, additionalHttpHeaders); else PageLoaded(url, null);
        }
        /// <summary>Records a loaded page (new history entry) and tells the clients.</summary>
        public void PageLoaded(string url, string title)
        {
            if (index < 0 || history[index] != url) { history.RemoveRange(index + 1, history.Count - index - 1); history.Add(url); index++; }
            Show(url, title);
        }
        void Show(string url, string title)
        {
            Url = url; Title = title ?? url;
            Progress = 100; WebChromeClient?.OnProgressChanged(this, 100);
            WebChromeClient?.OnReceivedTitle(this, Title);
            WebViewClient?.OnPageFinished(this, url);
        }
        public bool CanGoBack() => index > 0;
        public bool CanGoForward() => index >= 0 && index < history.Count - 1;
        public void GoBack() { if (CanGoBack()) Show(history[--index], null); }
        public void GoForward() { if (CanGoForward()) Show(history[++index], null); }
        public void Reload() { if (Url != null) LoadUrl(Url, LastHeaders); }
    }
}
