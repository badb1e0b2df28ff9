// Stand-in for the Android platform: Android.Provider.Settings, Android.Telephony and the content resolver (device identity).
using System;
using System.IO;
using Android.StandIn;

namespace Android.Content
{
    public abstract class ContentResolver : Java.Lang.Object
    {
        internal sealed class Impl : ContentResolver { }
    }
}

namespace Android.Provider
{
    public sealed class Settings : Java.Lang.Object
    {
        public class NameValueTable : Java.Lang.Object { }
        public class Secure : NameValueTable
        {
            public const string AndroidId = "android_id";
            /// <summary>
            /// Any name besides AndroidId gives null here, unlike Android, which returns that
            /// secure setting; the ID is a random value kept in a file.
            /// </summary>
            public static string GetString(Android.Content.ContentResolver resolver, string name)
            {
                if (name != AndroidId) return null;
                var file = Path.Combine(Host.DataDir, "android_id");
                if (!File.Exists(file)) { Directory.CreateDirectory(Host.DataDir); File.WriteAllText(file, Guid.NewGuid().ToString("N")[..16]); }
                return File.ReadAllText(file).Trim();
            }
        }
    }
}

namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        public virtual string DeviceId => null;
    }
}
