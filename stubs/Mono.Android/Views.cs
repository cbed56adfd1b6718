// Stand-in of the Android framework (Android.Views, .Widget, .Webkit): views, the window, and a WebView that
// keeps its URL and history and reports progress, but renders nothing. No Android workload or device exists here.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Views
{
    public class View
    {
        public Context Context { get; internal set; }
        public int Id { get; set; }

        public event EventHandler Click;
        public event EventHandler FocusChange;

        // the view that loses the focus and the one that gains it are told
        public bool RequestFocus()
        {
            var activity = (Activity)Context;
            var lost = activity.CurrentFocus;
            if (lost != this)
            {
                activity.CurrentFocus = this;
                lost?.FocusChange?.Invoke(lost, EventArgs.Empty);
                FocusChange?.Invoke(this, EventArgs.Empty);
            }
            // Android refuses the focus and returns false for a view that can't take it; this stub
            // hands the focus to any view and always returns true.
            return true;
        }

        public bool RequestFocusFromTouch() => RequestFocus();

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }
    }

    public enum WindowFeatures { Progress = 2 }

    public class Window
    {
        internal readonly HashSet<WindowFeatures> features = new();
        internal int Progress;

        public bool RequestFeature(WindowFeatures featureId)
        {
            features.Add(featureId);
            return true;
        }
    }
}

namespace Android.Widget
{
    public class TextView : View
    {
        public string Text { get; set; } = "";
        public Color TextColor { get; private set; }

        public void SetText(int resid) => Text = Context.Resources.GetString(resid);

        public void SetTextColor(Color color) => TextColor = color;

        public override string ToString() => $"{GetType().Name} \"{Text}\"";
    }

    public class Button : TextView { }

    public class EditText : TextView { }

    public class ImageView : View
    {
        public string Drawable { get; private set; }

        public void SetImageResource(int resId) => Drawable = Context.Resources.Drawable(resId);

        public override string ToString() => "ImageView @drawable/" + Drawable;
    }
}

namespace Android.Webkit
{
    public class WebView : View
    {
        readonly Stack<string> history = new();
        WebChromeClient chrome;

        public WebSettings Settings { get; } = new();
        public WebViewClient WebViewClient { get; private set; }
        public string Url { get; private set; }

        public void SetWebViewClient(WebViewClient client) => WebViewClient = client;

        public void SetWebChromeClient(WebChromeClient client) => chrome = client;

        public void LoadUrl(string url)
        {
            if (Url != null)
                history.Push(Url);
            Show(url);
        }

        public bool CanGoBack() => history.Count > 0;

        public void GoBack() => Show(history.Pop());

        void Show(string url)
        {
            Url = url;
            // Android reports progress in steps as a page loads and calls the WebViewClient's
            // callbacks; this stub fetches nothing, reports 100 once and never calls the
            // WebViewClient.
            chrome?.OnProgressChanged(this, 100);
        }

        public override string ToString() => "WebView " + Url;
    }

    public class WebSettings
    {
        public bool JavaScriptCanOpenWindowsAutomatically { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool JavaScriptEnabled { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 4.4; Phone) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Mobile Safari/537.36";

        // nothing is drawn, so there is nothing to zoom
        public void SetSupportZoom(bool support) { }
    }

    public class WebViewClient { }

    public class WebChromeClient
    {
        public virtual void OnProgressChanged(WebView view, int newProgress) { }
    }
}
