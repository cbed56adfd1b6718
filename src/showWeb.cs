using Android.App;
using Android.Content.PM;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using System.Net;

namespace eu.oblavia.apps.lorlabex
{
    // With the ConfigurationChanges we tell Android not to restart the
    // activity on rotation
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class showWeb : Activity
    {
        // global web container
        WebView webview;

        /// <summary>
        /// async void: exceptions from the redirect lookup are not caught here. If "url" is empty,
        /// "urlAnmeldung" is loaded directly. If only "url" is set, its redirect is resolved first.
        /// If both are set, nothing is loaded. RequestFeature must come before SetContentView,
        /// otherwise Android throws.
        /// </summary>
        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            string aufrufurl = Intent.GetStringExtra("url") ?? "";
            string manuellURL = Intent.GetStringExtra("urlAnmeldung") ?? "";
            string fertigurl = "";

            //aktiviert den Ladebalken
            Window.RequestFeature(WindowFeatures.Progress);

            // Aufruf der HTMLview
            SetContentView(Resource.Layout.webView);

            //definition des HTMLview
            webview = FindViewById<WebView>(Resource.Id.webView1);

            // damit wird gewaehrleistet, dass npch auf der Seite verlinkungen aufgerufen werden, zb. Domainnamen in Images oder Cookies
            webview.SetWebViewClient(new WebViewClient());

            // alles wird grundsätzlich in der HTMLview geöffnet
            webview.Settings.JavaScriptCanOpenWindowsAutomatically = true;
            webview.Settings.LoadWithOverviewMode = true;
            webview.Settings.UseWideViewPort = true;
            webview.Settings.JavaScriptEnabled = true;
            webview.Settings.BuiltInZoomControls = true;
            webview.Settings.SetSupportZoom(true);

            // user agent wird ausgelesen
            string useragent = webview.Settings.UserAgentString;
            // user agent wird um eigenen zeilker erweitert
            webview.Settings.UserAgentString = useragent + "/LorlabexApp:Android";

            // der Ladebalken
            webview.SetWebChromeClient(new MyWebChromeClient(this));

            // wenn manuel URL hinterlegt werden soll, dann erfolgt Abfrage, die dann einmalig weitergeleitet wird
            if (aufrufurl == "")
            {
                // die Neuanmeldungsseite und Seite fuer die aenderung der Zugangsdaten werden in den holzweg eingebunden
                // die fuehrt u.U. zu Konfusionen in den Seiten, da beschriebene Elemente nicht sichtbar sind
                webview.LoadUrl(manuellURL);
            }
            else if (manuellURL == "")
            {
                // aufbereitung der URL mit parameter
                WebRequest request = WebRequest.Create(aufrufurl);
                request.Method = "GET";
                using (WebResponse response = await request.GetResponseAsync())
                {
                    // The URL after following all redirects, loaded in place of the requested one.
                    fertigurl = response.ResponseUri.ToString();
                }

                // Appended with "&", which assumes the final URL already has a query. "...?a=1"
                // becomes "...?a=1&no_top_frame=true&app=true".
                webview.LoadUrl(fertigurl+"&no_top_frame=true&app=true");
            }
        }

        public override void OnBackPressed()
        {
            // wenn man innerhalb des Portals zurueck kann, dann ein "ZURUECK" in den HTML-Log
            if (webview.CanGoBack())
            {
                webview.GoBack();
            }
            else
            {
                // wenn nicht, dann zurueck zum Portal
                var portalname = Intent.GetStringExtra("portal") ?? "lorlabex.com";
                // Once the WebView history is used up, back returns to the portal screen.
                Intent nextActivity = new Intent(this, typeof(MainActivity));
                nextActivity.PutExtra("portal", portalname);
                StartActivity(nextActivity);
            }
        }

    }

    /// <summary>
    /// Passes WebView load progress to the activity's window progress bar.
    /// </summary>
    public class MyWebChromeClient : WebChromeClient
    {
        private Activity _context;

        public MyWebChromeClient(Activity context)
        {
            _context = context;
        }

        public override void OnProgressChanged(WebView view, int newProgress)
        {
            base.OnProgressChanged(view, newProgress);

            // WebView reports 0 to 100, while the window progress bar expects 0 to 10000. 100
            // becomes 10000, which ends and hides the bar.
            _context.SetProgress(newProgress * 100);
        }
    }
}
