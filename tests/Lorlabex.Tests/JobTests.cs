using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Android.App;
using Android.Content;
using Android.Webkit;
using Android.Widget;
using eu.oblavia.apps.lorlabex;
using Xunit;

// the host's state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lorlabex.Tests
{
    // each test starts the app as the phone's launcher does, with nothing saved; the portal stand-in runs on a free loopback port
    public class JobTests
    {
        /// <summary>
        /// Id names of the credentials screen's views; Message shows errors, and Action's text
        /// reads Speichern or Einloggen depending on how the screen was opened.
        /// </summary>
        const string Message = "zugangsdatenTextFehlermeldung", Name = "zugangsdatenEditTextName", Password = "zugangsdatenEditTextPass", Action = "zugangsdatenButtonAction";

        static JobTests()
        {
            // Port 0 makes the system pick a free port, which is released again so the portal's
            // HttpListener can bind it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Portal.Start(port, new HashSet<(string, string, string)> { ("www.portal-de.example", "max", "geheim"), ("www.portal-fr.example", "marie", "bonjour") });
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        public JobTests()
        {
            // SharedPreferences loads shared_prefs/<name>.json under the base directory whenever
            // it is created, so deleting the folder drops every earlier test's saves.
            var saved = Path.Combine(AppContext.BaseDirectory, "shared_prefs");
            if (Directory.Exists(saved))
                Directory.Delete(saved, true);
            Host.Launch(typeof(Resource).Assembly);
        }

        static string Text(string id) => ((TextView)Host.View(id)).Text;

        static string Url() => ((WebView)Host.View("webView1")).Url;

        /// <summary>
        /// A fresh SharedPreferences rereads the file, so this shows only committed values; an
        /// unsaved portal gives null.
        /// </summary>
        static string Saved(string portal) => Host.Foreground.GetSharedPreferences("AppData", FileCreationMode.Private).GetString(portal, null);

        static void Enter(string name, string password)
        {
            Host.Type(Name, name);
            Host.Type(Password, password);
            Host.Tap(Action);
        }

        [Fact]
        public void ChoosingAPortalOpensItsScreenWithItsLogo()
        {
            foreach (var (button, brand) in new[] { ("elrenix_fr", "elrenix"), ("sysavik_it", "sysavik"), ("lorlabex_at", "lorlabex") })
            {
                Host.Launch(typeof(Resource).Assembly);
                Host.Tap(button);
                Assert.IsType<MainActivity>(Host.Foreground);
                Assert.Equal(brand, ((ImageView)Host.View("icon")).Drawable);
                Assert.Equal("mit gespeicherten Daten zu " + brand, Text("goToUrl"));
            }
        }

        [Fact]
        public void SavingCredentialsStoresTheLoginUrlUnderThePortal()
        {
            Host.Tap("lorlabex_de");
            Host.Tap("datenAendern");
            Assert.Equal("Speichern", Text(Action));
            Enter("max", "geheim");
            Assert.IsType<MainActivity>(Host.Foreground);
            Assert.Equal("lorlabex.de", Host.Foreground.Intent.GetStringExtra("portal"));
            Assert.Equal(HelperClass.kodierung("max", "geheim", "lorlabex.de"), Saved("lorlabex.de"));
        }

        [Fact]
        public void LoggingInWithSavedCredentialsOpensTheAccountAfterARestart()
        {
            Host.Tap("lorlabex_de");
            Host.Tap("goToUrl");
            Assert.IsType<eingabemaske>(Host.Foreground);
            Assert.Equal("es sind noch keine Zugangsdaten vorhanden", Text(Message));
            Enter("max", "geheim");

            // A second Launch plays a restart: new activities, with the preferences file kept.
            Host.Launch(typeof(Resource).Assembly);
            Host.Tap("lorlabex_de");
            Host.Tap("goToUrl");
            Assert.IsType<showWeb>(Host.Foreground);
            // The portal redirects a known uid to konto.html?kunde=<name>; the no_top_frame and
            // app parameters follow it.
            Assert.Equal("http://www.portal-de.example/shop/konto.html?kunde=max&no_top_frame=true&app=true", Url());
        }

        [Fact]
        public void LoggingInOnceOpensTheShopAndSavesNothing()
        {
            Host.Tap("elrenix_fr");
            Host.Tap("einmaligEinloggen");
            Assert.Equal("Einloggen", Text(Action));
            Enter("marie", "bonjour");
            Assert.IsType<showWeb>(Host.Foreground);
            Assert.Equal("http://www.portal-fr.example/shop/konto.html?kunde=marie&no_top_frame=true&app=true", Url());
            Assert.Null(Saved("elrenix.fr"));
        }

        [Fact]
        public void RegisteringOpensThePortalsRegistrationPage()
        {
            Host.Tap("sysavik_it");
            Host.Tap("neuanmeldung");
            Assert.Equal("http://www.portal-it.example/shop/neuanmeldung.html?app=true", Url());
        }

        [Fact]
        public void TheShopGoesBackInItsPagesThenToThePortalScreen()
        {
            Host.Tap("lorlabex_de");
            Host.Tap("einmaligEinloggen");
            Enter("max", "geheim");
            var account = Url();
            Assert.EndsWith("/LorlabexApp:Android", ((WebView)Host.View("webView1")).Settings.UserAgentString);
            // Screen prints Window.Progress / 100 in integer division, and only once
            // WindowFeatures.Progress was requested, so this holds for a progress of 10000 to
            // 10099.
            Assert.Contains("progress 100%", Host.Screen());

            // Open pushes the account URL onto the WebView's history, so the first Back returns to
            // it and the second leaves the shop.
            Host.Open("http://www.portal-de.example/shop/artikel.html?nr=1");
            Host.Back();
            Assert.Equal(account, Url());
            Host.Back();
            Assert.IsType<MainActivity>(Host.Foreground);
            Assert.Equal("lorlabex.de", Host.Foreground.Intent.GetStringExtra("portal"));
        }

        [Fact]
        public void InputErrorsAreShownAndFocusingAFieldClearsThem()
        {
            Host.Tap("lorlabex_de");
            Host.Tap("datenAendern");
            Host.Tap(Action);
            Assert.Equal("Benutzername fehlt.", Text(Message));
            Host.Type(Name, "max");
            // Type focuses the field before setting its text, and that focus is what must clear
            // the message.
            Assert.Equal("", Text(Message));
            Host.Tap(Action);
            Assert.Equal("Passwort fehlt.", Text(Message));

            // an account of another portal
            Enter("marie", "bonjour");
            // The portal matches host, name and password together, so marie, known only on the fr
            // host, is refused by the de host.
            Assert.IsType<eingabemaske>(Host.Foreground);
            Assert.Equal("Die Zugangsdaten waren falsch.", Text(Message));
            Assert.Null(Saved("lorlabex.de"));
        }

        [Fact]
        public void BackAndZurueckLeadToTheSelectionWhichAsksBeforeLeaving()
        {
            Host.Tap("lorlabex_com");
            Host.Tap("datenAendern");
            Host.Back();
            Assert.Equal("lorlabex.com", Host.Foreground.Intent.GetStringExtra("portal"));
            Host.Tap("einmaligEinloggen");
            Host.Tap("zugangsdatenButtonZurück");
            Assert.IsType<MainActivity>(Host.Foreground);
            Host.Tap("zurueckZurUebersicht");
            Host.Tap("lorlabex_com");
            Host.Back();
            Assert.IsType<portalAuswahlMenue>(Host.Foreground);

            Host.Back();
            // Screen lists the title, the message and the button texts, SetButton's before
            // SetButton2's.
            Assert.Contains("dialog \"App verlassen?\" \"Möchten Sie die App wirklich verlassen?\" [Ja] [Nein]", Host.Screen());
            Host.Tap("Nein");
            // The stub keeps a dialog after a button's handler, so null means the app dismissed
            // it.
            Assert.Null(Host.Dialog);
            Assert.False(Host.InBackground);
            Host.Back();
            Host.Tap("Ja");
            Assert.True(Host.InBackground);
        }

        [Fact]
        public void KodierungBuildsEachPortalsLoginUrl()
        {
            // Only the host depends on the portal; the uid is the same for all five.
            foreach (var (portal, host) in new[] { ("lorlabex.com", "com"), ("lorlabex.de", "de"), ("lorlabex.at", "at"), ("elrenix.fr", "fr"), ("sysavik.it", "it") })
                Assert.Equal($"http://www.portal-{host}.example/shop/index.html?uid=bWF4|Z2VoZWlt&app=true", HelperClass.kodierung("max", "geheim", portal));
            // A portal name differing only in case matches none and gives an empty string.
            Assert.Equal("", HelperClass.kodierung("max", "geheim", "Lorlabex.com"));
        }
    }
}
