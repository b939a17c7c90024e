// Stand-in for Mono.Android's Android.Content, Android.Content.PM, Android.Content.Res and Android.App:
// contexts, intents, preferences, resources and activities, backed by the app's files and the device loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Device;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Telephony;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string TelephonyService = "phone";

        static readonly Resources resources = new Resources();

        public Resources Resources => resources;

        public AssetManager Assets => new AssetManager();

        public string PackageName => DeviceLoop.Package;

        public PackageManager PackageManager => new PackageManager();

        public ContentResolver ContentResolver => new ContentResolver();

        public Context ApplicationContext => Application.Context;

        public Java.Lang.Object GetSystemService(string name) => name switch
        {
            ActivityService => new ActivityManager(),
            ConnectivityService => new ConnectivityManager(),
            InputMethodService => new InputMethodManager(),
            TelephonyService => new TelephonyManager(),
            _ => null
        };

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => new SharedPreferences(name);

        public Permission CheckCallingOrSelfPermission(string permission) =>
            DeviceLoop.Permissions.Contains(permission) ? Permission.Granted : Permission.Denied;

        public void SendBroadcast(Intent intent) => DeviceLoop.Print("broadcast: " + intent.Action);

        public void StartActivity(Intent intent) => DeviceLoop.StartActivity(intent);
    }

    public class ContentResolver : Java.Lang.Object
    {
    }

    public enum FileCreationMode
    {
        Private
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public string PackageName { get; }

        public string ClassName { get; }
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ExtraShortcutIntent = "android.intent.extra.shortcut.INTENT";
        public const string ExtraShortcutName = "android.intent.extra.shortcut.NAME";
        public const string ExtraShortcutIconResource = "android.intent.extra.shortcut.ICON_RESOURCE";

        internal readonly Type Type;
        internal readonly Android.Net.Uri Data;

        public Intent()
        {
        }

        public Intent(Context packageContext, Type type) => Type = type;

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; set; }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent PutExtra(string name, bool value) => this;

        public Intent PutExtra(string name, string value) => this;

        public Intent PutExtra(string name, IParcelable value) => this;

        public class ShortcutIconResource : Java.Lang.Object, IParcelable
        {
            public static ShortcutIconResource FromContext(Context context, int resourceId) => new ShortcutIconResource();
        }
    }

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

    // Kept as shared_prefs/<name>.json in the data folder; an editor applies its changes on Commit.
    class SharedPreferences : Java.Lang.Object, ISharedPreferences, ISharedPreferencesEditor
    {
        static readonly object Gate = new object();
        readonly string path;
        readonly Dictionary<string, string> changes = new Dictionary<string, string>();

        public SharedPreferences(string name) =>
            path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "shared_prefs", name + ".json");

        Dictionary<string, string> Load() =>
            File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();

        public string GetString(string key, string defValue)
        {
            lock (Gate)
            {
                return Load().TryGetValue(key, out var value) ? value : defValue;
            }
        }

        public ISharedPreferencesEditor Edit() => this;

        public ISharedPreferencesEditor PutString(string key, string value)
        {
            changes[key] = value;
            return this;
        }

        public bool Commit()
        {
            lock (Gate)
            {
                var values = Load();
                foreach (var change in changes)
                {
                    if (change.Value == null)
                    {
                        values.Remove(change.Key);
                    }
                    else
                    {
                        values[change.Key] = change.Value;
                    }
                }
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, JsonSerializer.Serialize(values));
            }
            return true;
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    public enum PackageInfoFlags
    {
        Activities = 1
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) =>
            new PackageInfo { VersionName = DeviceLoop.VersionName };
    }
}

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
    }

    // Ids come from the app's Resource class; strings from Resources/values/*.xml beside the app.
    public class Resources : Java.Lang.Object
    {
        static Type designer;
        static Dictionary<string, string> strings;

        internal Resources()
        {
        }

        internal static void Load(Assembly app, string folder)
        {
            designer = app.GetType(app.GetCustomAttribute<ResourceDesignerAttribute>().FullName);
            strings = Directory.GetFiles(Path.Combine(folder, "Resources", "values"), "*.xml")
                .SelectMany(f => XElement.Load(f).Elements("string"))
                .GroupBy(e => (string)e.Attribute("name"))
                .ToDictionary(g => g.Key, g => g.Last().Value.Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n"));
        }

        static Type Kind(string type) => designer?.GetNestedType(type, BindingFlags.Public | BindingFlags.IgnoreCase);

        internal static int Id(string type, string name) => Kind(type)?.GetField(name)?.GetValue(null) as int? ?? 0;

        internal static string Name(string type, int id) =>
            Kind(type)?.GetFields().FirstOrDefault(f => f.GetValue(null) is int value && value == id)?.Name;

        internal static string Text(string value) => value != null && value.StartsWith("@string/") ? strings[value.Substring(8)] : value;

        public DisplayMetrics DisplayMetrics
        {
            get
            {
                var metrics = new DisplayMetrics();
                new Display().GetMetrics(metrics);
                return metrics;
            }
        }

        public string GetString(int id) => strings[Name("String", id) ?? ""];

        public int GetIdentifier(string name, string defType, string defPackage) => Id(defType, name.Substring(name.IndexOf('/') + 1));

        public int GetDimensionPixelSize(int id) => 0;
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public bool MainLauncher { get; set; }
    }

    public class Application : Context
    {
        public static Context Context { get; internal set; }
    }

    public class Activity : Context
    {
        internal View Content;

        public string Title { get; set; }

        public Window Window { get; } = new Window();

        public IWindowManager WindowManager => new WindowManagerImpl();

        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual void OnBackPressed() => Finish();

        public void SetContentView(int layoutResID) => Content = LayoutInflater.From(this).Inflate(layoutResID, null);

        public T FindViewById<T>(int id) where T : View => Content?.FindViewById<T>(id);

        public void RunOnUiThread(Action action) => DeviceLoop.RunOnUiThread(action);

        public void Finish() => DeviceLoop.Finish(this);
    }

    public class ProgressDialog : Java.Lang.Object
    {
        string title;
        string message;

        public ProgressDialog(Context context)
        {
        }

        public void SetTitle(string title) => this.title = title;

        public void SetMessage(string message) => this.message = message;

        public void Show()
        {
            DeviceLoop.Showing(this, true);
            DeviceLoop.Print($"progress: {title} {message}");
        }

        public void Dismiss() => DeviceLoop.Showing(this, false);
    }

    public enum Importance
    {
        Foreground = 100
    }

    public class ActivityManager : Java.Lang.Object
    {
        public IList<RunningAppProcessInfo> RunningAppProcesses => new List<RunningAppProcessInfo> { new RunningAppProcessInfo() };

        public IList<RunningTaskInfo> GetRunningTasks(int maxNum) => new List<RunningTaskInfo> { new RunningTaskInfo() };

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public Importance Importance => Importance.Foreground;

            public string ProcessName => DeviceLoop.Package;

            public string[] PkgList => new[] { DeviceLoop.Package };
        }

        public class RunningTaskInfo : Java.Lang.Object
        {
            public ComponentName TopActivity { get; } = new ComponentName(DeviceLoop.Package, DeviceLoop.Current?.GetType().FullName);
        }
    }
}
