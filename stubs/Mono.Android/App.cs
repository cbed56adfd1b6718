// Stand-in of the Android framework (Android.App, Android.OS): activities, dialogs, and the host that
// plays the phone's part for the launcher and the tests. No Android workload or device exists here.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android.OS
{
    public class Bundle { }

    public class NetworkOnMainThreadException : Exception { }

    // Android since API 11: the app may not reach the network from its main thread; its requests come through here
    sealed class StrictMode : IWebRequestCreate
    {
        public WebRequest Create(Uri uri) => new Request(WebRequest.CreateHttp(uri));

        sealed class Request(WebRequest request) : WebRequest
        {
            public override string Method { get => request.Method; set => request.Method = value; }

            public override WebResponse GetResponse() =>
                SynchronizationContext.Current is Android.App.Looper ? throw new NetworkOnMainThreadException() : request.GetResponse();

            public override Task<WebResponse> GetResponseAsync() => request.GetResponseAsync();
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public bool ClearTaskOnLaunch { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity : Context
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        internal readonly List<View> views = new();

        public Intent Intent { get; set; }
        public Window Window { get; } = new();
        public View CurrentFocus { get; internal set; }

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }

        /// <summary>
        /// Android's default finishes the activity on the back key; this stub does nothing unless a
        /// subclass overrides it.
        /// </summary>
        public virtual void OnBackPressed() { }

        // inflates layout/<name>.axml: each view element becomes its view; layouts that only arrange them are passed over
        public void SetContentView(int layoutResID)
        {
            var layout = XDocument.Load(Resources.Open("layout/" + Resources.GetResourceEntryName(layoutResID) + ".axml"));
            views.Clear();
            foreach (var element in layout.Descendants())
            {
                var type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == element.Name.LocalName && t.IsSubclassOf(typeof(View)));
                if (type == null)
                    continue;
                var view = (View)Activator.CreateInstance(type);
                view.Context = this;
                string value(string name) => (string)element.Attribute(android + name);
                string reference(string name) => value(name)?[(value(name).IndexOf('/') + 1)..];
                if (value("id") != null)
                    view.Id = Resources.GetIdentifier(reference("id"), "id", null);
                if (view is TextView text)
                    text.Text = value("text")?.StartsWith("@string/") == true ? Resources.GetString(Resources.GetIdentifier(reference("text"), "string", null)) : value("text") ?? "";
                if (view is ImageView image && value("src") != null)
                    image.SetImageResource(Resources.GetIdentifier(reference("src"), "drawable", null));
                views.Add(view);
            }
        }

        public T FindViewById<T>(int id) where T : View => views.OfType<T>().FirstOrDefault(v => v.Id == id);

        public void SetProgress(int progress) => Window.Progress = progress;

        /// <summary>
        /// Android moves the task back only if nonRoot is true or this activity is the task's root,
        /// and returns whether it did; this stub ignores nonRoot, only raises Host.InBackground and
        /// returns true.
        /// </summary>
        public bool MoveTaskToBack(bool nonRoot) => Host.InBackground = true;
    }

    public class AlertDialog
    {
        readonly Context context;
        internal string Title, Message;
        internal readonly (string Text, EventHandler Handler)[] buttons = new (string, EventHandler)[2];

        AlertDialog(Context context) => this.context = context;

        public void SetTitle(int titleId) => Title = context.Resources.GetString(titleId);

        public void SetMessage(string message) => Message = message;

        public void SetButton(string text, EventHandler handler) => buttons[0] = (text, handler);

        public void SetButton2(string text, EventHandler handler) => buttons[1] = (text, handler);

        /// <summary>
        /// Android can show several dialogs at once; this stub keeps just one in Host.Dialog, so a
        /// later Show replaces the earlier one.
        /// </summary>
        public void Show() => Host.Dialog = this;

        public void Dismiss()
        {
            if (Host.Dialog == this)
                Host.Dialog = null;
        }

        public class Builder
        {
            readonly Context context;

            public Builder(Context context) => this.context = context;

            public AlertDialog Create() => new AlertDialog(context);
        }
    }

    // The app's main thread: what the app awaits there comes back to it in turn, and each step of the user's
    // ends once the app's async handlers are done, as the user waits for the screen.
    sealed class Looper : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback Callback, object State)> queue = new();
        int running;

        public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));

        public override void OperationStarted() => running++;

        public override void OperationCompleted() => running--;

        public void Run(Action step)
        {
            var caller = Current;
            SetSynchronizationContext(this);
            try
            {
                step();
                while (running > 0 || queue.Count > 0)
                {
                    var (callback, state) = queue.Take();
                    callback(state);
                }
            }
            finally
            {
                SetSynchronizationContext(caller);
            }
        }
    }

    // The phone's side, for the launcher and the tests: what shows, and the user's taps, typing and keys.
    public static class Host
    {
        static readonly Looper main = new();

        public static Activity Foreground { get; private set; }
        public static AlertDialog Dialog { get; internal set; }
        public static bool InBackground { get; internal set; }

        static Host() => WebRequest.RegisterPrefix("http://", new StrictMode());

        // the phone's launcher starts the app at its MainLauncher activity
        public static void Launch(Assembly app)
        {
            Dialog = null;
            InBackground = false;
            main.Run(() => Start(new Intent(null, app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true))));
        }

        public static Activity Start(Intent intent)
        {
            // Unlike Android, which creates the activity after the caller returns, keeps the
            // caller on a back stack and also runs OnStart and OnResume, this stub runs only
            // OnCreate, at once, and drops the previous activity.
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            activity.OnCreate(null);
            return Foreground = activity;
        }

        public static View View(string id) =>
            Foreground.FindViewById<View>(Foreground.Resources.GetIdentifier(id, "id", null)) ?? throw new ArgumentException("no view " + id + " on this screen");

        // a showing dialog's button by its text, else a view by its id name
        public static void Tap(string name) => main.Run(() =>
        {
            var button = Dialog?.buttons.FirstOrDefault(b => b.Text == name);
            // Android dismisses an AlertDialog once a button's handler has run; this stub leaves
            // Host.Dialog set until the app calls Dismiss.
            if (button?.Handler != null)
                button.Value.Handler(Dialog, EventArgs.Empty);
            else
                View(name).PerformClick();
        });

        public static void Type(string id, string text) => main.Run(() =>
        {
            var field = (TextView)View(id);
            field.RequestFocus();
            field.Text = text;
        });

        public static void Back() => main.Run(Foreground.OnBackPressed);

        // the user follows a link inside the page
        public static void Open(string url) => main.Run(() => Foreground.views.OfType<WebView>().Single().LoadUrl(url));

        public static string Screen()
        {
            var screen = new StringBuilder(Foreground.GetType().Name + "\n");
            foreach (var view in Foreground.views)
                screen.AppendLine("  " + Foreground.Resources.GetResourceEntryName(view.Id) + ": " + view);
            if (Foreground.Window.features.Contains(WindowFeatures.Progress))
                screen.AppendLine($"  progress {Foreground.Window.Progress / 100}%");
            if (Dialog != null)
                screen.AppendLine($"  dialog \"{Dialog.Title}\" \"{Dialog.Message}\" [{string.Join("] [", Dialog.buttons.Select(b => b.Text))}]");
            if (InBackground)
                screen.AppendLine("  (the app moved to the background)");
            return screen.ToString();
        }
    }
}
