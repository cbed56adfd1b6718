using Android.App;
using Android.OS;
using Android.Graphics;
using Android.Content;
using System.Threading.Tasks;

namespace eu.oblavia.apps.lorlabex
{
    [Activity]
    public class eingabemaske : Activity
    {
        /// <summary>
        /// Credential entry. The "flag" extra sets the mode: if it is missing, the localized
        /// "speichern" text is used. The mode string doubles as the button label and is later
        /// compared by text.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Portaleingabe für Benutzername und Passwort anzeigen
            SetContentView(Resource.Layout.zugangsdaten);

            // Elemente definieren
            var benutzername = FindViewById<Android.Widget.EditText>(Resource.Id.zugangsdatenEditTextName);
            var passwort = FindViewById<Android.Widget.EditText>(Resource.Id.zugangsdatenEditTextPass);
            var button = FindViewById<Android.Widget.Button>(Resource.Id.zugangsdatenButtonAction);
            var fehlermeldung = FindViewById<Android.Widget.TextView>(Resource.Id.zugangsdatenTextFehlermeldung);
            var zurueck = FindViewById<Android.Widget.Button>(Resource.Id.zugangsdatenButtonZurück);
            var lorlabexLogo = FindViewById<Android.Widget.ImageView>(Resource.Id.icon);

            // damit ein catchfocus entfernt wird
            fehlermeldung.RequestFocus();
            // In touch mode RequestFocus can be refused, and RequestFocusFromTouch first leaves
            // touch mode.
            fehlermeldung.RequestFocusFromTouch();


            // entweder leeres Passwort oder falsche Zugangsdaten gingen
            string aktion = Intent.GetStringExtra("flag") ?? Resources.GetString(Resource.String.speichern);

            button.Text = aktion;


            // Set by MainActivity when no login is stored yet, otherwise empty.
            string fehlermeldungstext = Intent.GetStringExtra("fehler") ?? "";
            fehlermeldung.SetTextColor(Color.Red);
            fehlermeldung.Text = fehlermeldungstext;


            // Portal kommt als String und nicht als String Resource
            var portalname = Intent.GetStringExtra("portal") ?? "lorlabex.com";

            // anhand des abrufenden Portals wird das LorlabexLogo ausgetauscht
            if (portalname == "elrenix.fr")
            {
                lorlabexLogo.SetImageResource(Resource.Drawable.elrenix);
            }

            if (portalname == "sysavik.it")
            {
                lorlabexLogo.SetImageResource(Resource.Drawable.sysavik);
            }


            // Same file and key scheme (the portal name) that MainActivity reads.
            ISharedPreferences spData = GetSharedPreferences("AppData", FileCreationMode.Private);


            // wenn benutzername angepasste wird, dann wird auch der etwaige Fehler wieder entfernt
            benutzername.FocusChange += (sender, e) => {
                // Fires on gaining and on losing focus, so merely tabbing away also clears the
                // message.
                fehlermeldung.Text = "";
            };


            // wenn passwort angepasste wird, dann wird auch der etwaige Fehler wieder entfernt
            passwort.FocusChange += (sender, e) => {
                fehlermeldung.Text = "";
            };


            // button wird basierend auf dem Aufruf geändert
            button.Click += async (sender, e) =>
            {
                // Both fields are only compared with "", so whitespace-only input passes the
                // checks.
                var name = benutzername.Text;
                var pass = passwort.Text;

                // erste Prüfung des Benutzernamens
                if (name != "")
                {
                    // zweite Prüfung auf Passwort
                    if (pass != "")
                    {
                        // Android forbids network access on the main thread, so checkLogin runs
                        // via Task.Run. For an unknown portal the URL is empty. An exception from
                        // the request surfaces inside this async void handler.
                        string url = HelperClass.kodierung(name, pass, portalname);

                        // überprüft, ob Daten registriert wurden
                        if (!await Task.Run(() => HelperClass.checkLogin(url)))
                        {
                            // wenn falsche Zugangsdaten, erfolgt Meldung
                            fehlermeldung.RequestFocus();
                            fehlermeldung.RequestFocusFromTouch();
                            fehlermeldung.Text = Resources.GetString(Resource.String.die_zugangsdaten_waren_falsch);
                        }
                        else
                        {
                            // Zugangsdaten waren richtig!

                            // VERSION: Zugangsdaten speichern

                            if (aktion == Resources.GetString(Resource.String.speichern))
                            {
                                // Fall: Speichern der Zugangsdaten und dann zurueck zur Hauptseite
                                var editor = spData.Edit();
                                // Overwrites any earlier entry for this portal. MainActivity later
                                // passes this value as "url" to showWeb.
                                editor.PutString(portalname, url);
                                // Commit writes synchronously, so the MainActivity started next
                                // already reads the new value.
                                editor.Commit();

                                Intent nextActivity = new Intent(this, typeof(MainActivity));
                                nextActivity.PutExtra("portal", portalname);
                                StartActivity(nextActivity);
                            }

                            // If the mode matches neither resource string, a successful check
                            // leads nowhere.
                            if (aktion == Resources.GetString(Resource.String.einloggen))
                            {
                                // Fall: keine Speicherung, aber es wird die gewuenschte Activity angesteuert
                                Intent nextActivity = new Intent(this, typeof(showWeb));
                                nextActivity.PutExtra("portal", portalname);
                                // Not stored, so it is used for this one visit only.
                                nextActivity.PutExtra("url", url);
                                StartActivity(nextActivity);
                            }
                        }
                    }
                    else
                    {
                        // wenn Passwort fehlt, erfolgt Meldung
                        fehlermeldung.RequestFocus();
                        fehlermeldung.RequestFocusFromTouch();
                        fehlermeldung.Text = Resources.GetString(Resource.String.passwort_fehlt);
                    }
                }
                else
                {
                    // wenn Username fehlt, erfolgt Meldung
                    fehlermeldung.RequestFocus();
                    fehlermeldung.RequestFocusFromTouch();
                    fehlermeldung.Text = Resources.GetString(Resource.String.benutzername_fehlt);
                }

            };

            // zurueck zur Portalseite
            zurueck.Click += (sender, e) =>
            {
                Intent nextActivity = new Intent(this, typeof(MainActivity));
                nextActivity.PutExtra("portal", portalname);
                StartActivity(nextActivity);
            };
        }

        // wenn ueber Backbutton verlassen wird, dann wird der vorherige String wieder uebergeben
        public override void OnBackPressed()
        {
            // The new MainActivity reads the preferences again, so a changed login is visible
            // there.
            var portalname = Intent.GetStringExtra("portal") ?? "lorlabex.com";
            Intent nextActivity = new Intent(this, typeof(MainActivity));
            nextActivity.PutExtra("portal", portalname);
            StartActivity(nextActivity);
        }
    }
}
