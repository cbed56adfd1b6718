/*
 * Shows the menu for one portal, chosen by the "portal" extra (default "lorlabex.com"), with
 * buttons to open the shop using the stored login URL, log in once, change the stored credentials,
 * register, or go back. The stored URL is read from the "AppData" preferences under the portal
 * name, which eingabemaske writes after a successful check. The value is read once in OnCreate, so
 * the buttons use whatever was stored when the screen was created. Each navigation starts a new
 * activity and passes the portal name on.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Webkit;
using Android.Runtime;
using Android.Widget;
using Android.Graphics;

namespace eu.oblavia.apps.lorlabex
{
    [Activity]
    public class MainActivity : Android.App.Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Second screen UI
            SetContentView(Resource.Layout.Main);

            // Elemente definieren
            var goToUrl = FindViewById<Android.Widget.Button>(Resource.Id.goToUrl);
            var einmaligEinloggen = FindViewById<Android.Widget.Button>(Resource.Id.einmaligEinloggen);
            var zugangsdatenAendern = FindViewById<Android.Widget.Button>(Resource.Id.datenAendern);
            var neuanmeldung = FindViewById<Android.Widget.Button>(Resource.Id.neuanmeldung);
            var zurueck = FindViewById<Android.Widget.Button>(Resource.Id.zurueckZurUebersicht);
            var lorlabexLogo = FindViewById<Android.Widget.ImageView>(Resource.Id.icon);

            // string des abrufenden Portals wird ausgelesen
            string portalname = Intent.GetStringExtra("portal") ?? "lorlabex.com";
            // User-Einstellung wird ausgelesen
            ISharedPreferences spData = GetSharedPreferences("AppData", FileCreationMode.Private);
            // The default text "Keine Url vorhanden." also marks a missing entry; the goToUrl
            // handler compares against this exact string.
            string urlB64 = spData.GetString(portalname, "Keine Url vorhanden.");

            // anhand des abrufenden Portals wird das Logo und das Wording der Buttons angepasst
            if (portalname == "elrenix.fr")
            {
                // Only elrenix.fr and sysavik.it swap the button text and logo; the three lorlabex
                // portals keep what the layout defines.
                goToUrl.SetText(Resource.String.mit_gespeicherten_daten_zu_elrenix);
                lorlabexLogo.SetImageResource(Resource.Drawable.elrenix);
            }

            if (portalname == "sysavik.it")
            {
                goToUrl.SetText(Resource.String.mit_gespeicherten_daten_zu_sysavik);
                lorlabexLogo.SetImageResource(Resource.Drawable.sysavik);
            }

            einmaligEinloggen.Click += (sender, e) =>
            {
                // fuehrt zu eingabe der Zugangsdaten ueber direkten Intent
                Intent nextActivity = new Intent(this, typeof(eingabemaske));
                // The "flag" carries the localized einloggen text. eingabemaske compares its
                // button text with that resource to skip saving and open showWeb directly.
                nextActivity.PutExtra("flag", Resources.GetString(Resource.String.einloggen));
                nextActivity.PutExtra("portal", portalname);
                StartActivity(nextActivity);
            };

            goToUrl.Click += (sender, e) =>
            {
                // wenn leer, fuehrt zu eingabe der Zugangsdaten über einen fehleintrag
                if (urlB64 == "Keine Url vorhanden.")
                {
                    Intent nextActivity = new Intent(this, typeof(eingabemaske));
                    // With no stored entry, the form opens showing an error and no flag, so its
                    // button falls back to saving.
                    nextActivity.PutExtra("fehler", Resources.GetString(Resource.String.es_sind_noch_keine_zugangsdaten_vorhanden));
                    nextActivity.PutExtra("portal", portalname);
                    StartActivity(nextActivity);
                } else
                {
                    Intent nextActivity = new Intent(this, typeof(showWeb));
                    nextActivity.PutExtra("portal", portalname);
                    // The stored value is the full login URL built by HelperClass.kodierung;
                    // showWeb requests it and loads the address it redirects to.
                    nextActivity.PutExtra("url", urlB64);
                    StartActivity(nextActivity);
                }
            };

            zugangsdatenAendern.Click += (sender, e) =>
            {
                // fuehrt zur Eingabe der Zugangsdaten, die danach gespeichert werden
                Intent nextActivity = new Intent(this, typeof(eingabemaske));
                // With no flag, eingabemaske saves the credentials on success and returns to this
                // screen.
                nextActivity.PutExtra("portal", portalname);
                StartActivity(nextActivity);
            };

            neuanmeldung.Click += (sender, e) =>
            {
                // auswahl der Portale wird ausgelesen und in Web-Prefix uebergeben
                string webportal = "";

                // A portal name matching none of these leaves webportal empty, and showWeb then
                // loads an empty address.
                if (portalname == "lorlabex.com")
                {
                    webportal = "http://www.portal-com.example/shop/neuanmeldung.html?app=true";
                }

                if (portalname == "lorlabex.de")
                {
                    webportal = "http://www.portal-de.example/shop/neuanmeldung.html?app=true";
                }

                if (portalname == "lorlabex.at")
                {
                    webportal = "http://www.portal-at.example/shop/neuanmeldung.html?app=true";
                }

                if (portalname == "elrenix.fr")
                {
                    webportal = "http://www.portal-fr.example/shop/neuanmeldung.html?app=true";
                }

                if (portalname == "sysavik.it")
                {
                    webportal = "http://www.portal-it.example/shop/neuanmeldung.html?app=true";
                }

                Intent nextActivity = new Intent(this, typeof(showWeb));
                nextActivity.PutExtra("portal", portalname);
                // Passing only "urlAnmeldung" makes showWeb load this page directly instead of
                // requesting a stored login URL.
                nextActivity.PutExtra("urlAnmeldung", webportal);
                StartActivity(nextActivity);
            };

            zurueck.Click += (sender, e) =>
            {
                //fuerht zurueck zur Auswahl
                StartActivity(typeof(portalAuswahlMenue));
            };
        }

        // wenn ueber Backbutton verlassen wird, dann zurueck zur Startseite. Meldung findet nur in der Startseite statt
        public override void OnBackPressed()
        {
            // Starts the selection screen as a new activity instead of calling the base handler,
            // so this screen is not finished here.
            StartActivity(typeof(portalAuswahlMenue));

        }
    }
}
