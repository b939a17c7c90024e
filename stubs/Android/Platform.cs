// Stand-in for Mono.Android's runtime and system types (Android.Runtime, Android.OS, Android.Util,
// Android.Net, Android.Provider, Android.Telephony, Android.Graphics, Android.Text): fixed facts of one device.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Content.Res;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string Internet = "android.permission.INTERNET";
            public const string AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE";
            public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) => FullName = fullName;

        public string FullName { get; }

        public bool IsApplication { get; set; }
    }

    public static class ResourceIdManager
    {
        /// <summary>
        /// This body is empty, so no library resource ids are updated as Xamarin.Android does here.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public System.Exception Exception { get; internal set; }

        public bool Handled { get; set; }
    }

    public static class AndroidEnvironment
    {
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        internal static void Raise(System.Exception e) => UnhandledExceptionRaiser?.Invoke(null, new RaiseThrowableEventArgs { Exception = e });
    }

    public class JavaDictionary<K, V> : Java.Lang.Object
    {
        readonly Dictionary<K, V> items = new Dictionary<K, V>();

        public V this[K key] { get => items[key]; set => items[key] = value; }

        public void Add(K key, V value) => items.Add(key, value);
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void PutInt(string key, int value) => values[key] = value;

        public void PutString(string key, string value) => values[key] = value;

        public int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;

        public string GetString(string key, string defaultValue) => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
    }

    public enum BuildVersionCodes
    {
        P = 28
    }

    public static class Build
    {
        /// <summary>
        /// These are fixed device facts that are never read from the system as they are on Android.
        /// </summary>
        public static string Model => "StandIn One";

        public static string Manufacturer => "StandIn";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;

            public static string Release => "9";
        }
    }

    public static class Environment
    {
        public static string DirectoryPictures => "Pictures";

        public static Java.IO.File ExternalStorageDirectory =>
            new Java.IO.File(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "sdcard"));
    }

    public interface IBinder
    {
    }

    public interface IParcelable
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }
}

namespace Android.Util
{
    public interface IAttributeSet
    {
    }

    public enum DisplayMetricsDensity
    {
        Xxhigh = 480
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }

        public int HeightPixels { get; set; }

        public DisplayMetricsDensity DensityDpi { get; set; }

        public float Density { get; set; }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text) => this.text = text;

        public static Uri Parse(string uriString) => new Uri(uriString ?? throw new ArgumentNullException(nameof(uriString)));

        public override string ToString() => text;
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected => true;
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>
        /// This always reports a connected network, while Android returns null when no network is
        /// active.
        /// </summary>
        public NetworkInfo ActiveNetworkInfo => new NetworkInfo();
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>
            /// The resolver is never queried: AndroidId gives one fixed value and any other name
            /// gives null.
            /// </summary>
            public static string GetString(ContentResolver resolver, string name) => name == AndroidId ? "5f1c9a3e7b2d4c60" : null;
        }
    }
}

namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        /// <summary>
        /// This is a fixed value with no permission check, while Android throws SecurityException
        /// without READ_PHONE_STATE.
        /// </summary>
        public string DeviceId => "358240051111110";
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        public Color(int r, int g, int b) => argb = unchecked((int)0xFF000000) | r << 16 | g << 8 | b;

        public static Color DarkRed => new Color(139, 0, 0);

        public static Color DarkGreen => new Color(0, 100, 0);

        public static Color White => new Color(255, 255, 255);

        public static Color LightGray => new Color(211, 211, 211);

        public int ToArgb() => argb;

        public override string ToString() => $"#{argb & 0xFFFFFF:X6}";
    }

    public class Typeface : Java.Lang.Object
    {
        public static Typeface DEFAULT = new Typeface("sans-serif");
        public static Typeface SANS_SERIF = new Typeface("sans-serif");
        public static Typeface SERIF = new Typeface("serif");
        public static Typeface MONOSPACE = new Typeface("monospace");
        static Runtime.JavaDictionary<string, Typeface> sSystemFontMap = new Runtime.JavaDictionary<string, Typeface>();

        readonly string name;

        Typeface(string name) => this.name = name;

        /// <summary>
        /// The asset manager is ignored and the file is never checked, while Android throws when
        /// the font asset is missing.
        /// </summary>
        public static Typeface CreateFromAsset(AssetManager mgr, string path) => new Typeface(path);

        public override string ToString() => name;
    }
}

namespace Android.Text
{
    public class AfterTextChangedEventArgs : EventArgs
    {
    }
}
