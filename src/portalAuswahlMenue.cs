/*
 * Launcher screen listing five portals. Each button starts MainActivity with the matching portal
 * name, the key that MainActivity, eingabemaske and showWeb use to pick URLs, logos and stored
 * credentials. Back asks for confirmation and then moves the task to the background instead of
 * finishing it. ClearTaskOnLaunch resets the task to this screen when the app is relaunched from
 * the launcher.
 */
using Android.App;

namespace eu.oblavia.apps.lorlabex
{
    [Activity(Label = "Lorlabex", MainLauncher = true, ClearTaskOnLaunch = true)]
    public class portalAuswahlMenue : Activity
    {

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            // portalauswahl anzeigen
            SetContentView(Resource.Layout.portalAuswahl);

            // buttons anlegen
            var com = FindViewById<Android.Widget.Button>(Resource.Id.lorlabex_com);
            var de = FindViewById<Android.Widget.Button>(Resource.Id.lorlabex_de);
            var at = FindViewById<Android.Widget.Button>(Resource.Id.lorlabex_at);
            var fr = FindViewById<Android.Widget.Button>(Resource.Id.elrenix_fr);
            var it = FindViewById<Android.Widget.Button>(Resource.Id.sysavik_it);

            // die Weiterleitungen
            com.Click += (sender, e) =>
            {
                // Intent direkt und mit string als String portal
                Android.Content.Intent nextActivity = new Android.Content.Intent(this, typeof(MainActivity));
                // These exact strings must match the comparisons in HelperClass and MainActivity;
                // any other spelling leads to empty URLs there.
                nextActivity.PutExtra("portal", "lorlabex.com");
                StartActivity(nextActivity);
            };

            de.Click += (sender, e) =>
            {
                Android.Content.Intent nextActivity = new Android.Content.Intent(this, typeof(MainActivity));
                nextActivity.PutExtra("portal", "lorlabex.de");
                StartActivity(nextActivity);
            };

            at.Click += (sender, e) =>
            {
                Android.Content.Intent nextActivity = new Android.Content.Intent(this, typeof(MainActivity));
                nextActivity.PutExtra("portal", "lorlabex.at");
                StartActivity(nextActivity);
            };

            fr.Click += (sender, e) =>
            {
                Android.Content.Intent nextActivity = new Android.Content.Intent(this, typeof(MainActivity));
                nextActivity.PutExtra("portal", "elrenix.fr");
                StartActivity(nextActivity);
            };

            it.Click += (sender, e) =>
            {
                Android.Content.Intent nextActivity = new Android.Content.Intent(this, typeof(MainActivity));
                nextActivity.PutExtra("portal", "sysavik.it");
                StartActivity(nextActivity);
            };
        }

        // Verlassen der App, dazu muss auf der Startseite der Backbutton es leisten
        public override void OnBackPressed()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            // The dialog is created before it is configured so that the button handlers can
            // capture it and dismiss it.
            AlertDialog dialog = alert.Create();

            // The title is set from the resource id directly, while the message and button labels
            // are resolved to strings first.
            dialog.SetTitle(Resource.String.app_verlassen);
            dialog.SetMessage(Resources.GetString(Resource.String.moechten_sie_die_app_wirklich_verlassen));

            // ok button
            dialog.SetButton(Resources.GetString(Resource.String.ja), (s, ev) => {
                dialog.Dismiss();
                // MoveTaskToBack(true) sends the whole task to the background; its activities stay
                // alive, so the app is hidden rather than closed.
                MoveTaskToBack(true);
            });

            // cancel button
            dialog.SetButton2(Resources.GetString(Resource.String.nein), (s, ev) => {
                // "No" only closes the dialog and leaves the user on this screen.
                dialog.Dismiss();

            });

            // und Anzeigen
            dialog.Show();

        }
    }
}
