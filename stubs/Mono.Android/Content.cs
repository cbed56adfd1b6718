// Stand-in of the Android framework (Android.Content, .Content.PM, .Content.Res, .Runtime, .Graphics):
// contexts, intents, shared preferences and the app's resources. No Android workload or device exists here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml.Linq;
using Android.App;
using Android.Content.Res;

namespace Android.Content
{
    public abstract class Context
    {
        Resources resources;

        public Resources Resources => resources ??= new Resources(GetType().Assembly);

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => new SharedPreferences(name);

        public void StartActivity(Intent intent) => Host.Start(intent);

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
    }

    public class Intent
    {
        readonly Dictionary<string, string> extras = new();

        public Intent(Context packageContext, Type type) => Component = type;

        public Type Component { get; }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => extras.GetValueOrDefault(name);
    }

    public enum FileCreationMode { Private = 0 }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }

    // kept in a file under the program's folder, so that what is saved outlives a restart; an editor is a copy until its Commit
    class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        readonly string name, file;
        readonly Dictionary<string, string> values = new();

        public SharedPreferences(string name)
        {
            this.name = name;
            file = Path.Combine(AppContext.BaseDirectory, "shared_prefs", name + ".json");
            if (File.Exists(file))
                values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file));
        }

        public string GetString(string key, string defValue) => values.GetValueOrDefault(key, defValue);

        public ISharedPreferencesEditor Edit() => new SharedPreferences(name);

        public ISharedPreferencesEditor PutString(string key, string value)
        {
            values[key] = value;
            return this;
        }

        public bool Commit()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonSerializer.Serialize(values));
            return true;
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }
}

namespace Android.Content.Res
{
    // the app's resources travel inside its assembly, as inside an APK; its Resource class names their ids
    public class Resources
    {
        readonly Assembly app;

        public Resources(Assembly app) => this.app = app;

        IEnumerable<FieldInfo> Fields(string type) =>
            app.GetTypes().Where(t => t.DeclaringType?.Name == "Resource" && (type == null || t.Name == char.ToUpper(type[0]) + type[1..])).SelectMany(t => t.GetFields());

        public int GetIdentifier(string name, string defType, string defPackage) => (int?)Fields(defType).FirstOrDefault(f => f.Name == name)?.GetValue(null) ?? 0;

        public string GetResourceEntryName(int resid) => Fields(null).FirstOrDefault(f => (int)f.GetValue(null) == resid)?.Name ?? throw new NotFoundException("0x" + resid.ToString("x"));

        public string GetString(int id)
        {
            var name = GetResourceEntryName(id);
            return XDocument.Load(Open("values/Strings.xml")).Root.Elements("string").SingleOrDefault(e => (string)e.Attribute("name") == name)?.Value ?? throw new NotFoundException("string " + name);
        }

        // the name of a drawable that the app carries
        internal string Drawable(int id)
        {
            var name = GetResourceEntryName(id);
            Open("drawable/" + name + ".png").Dispose();
            return name;
        }

        internal Stream Open(string path) => app.GetManifestResourceStream(path) ?? throw new NotFoundException(path);

        public class NotFoundException : Exception
        {
            public NotFoundException(string name) : base("resource not found: " + name) { }
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // the ids of an app's own Resource class are final; only a library's would be moved here
        public static void UpdateIdValues() { }
    }
}

namespace Android.Graphics
{
    public readonly record struct Color(byte R, byte G, byte B)
    {
        public static Color Red => new(255, 0, 0);
    }
}
