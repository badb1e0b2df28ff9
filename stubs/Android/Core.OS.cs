// Stand-in for the Android platform: Android.OS, Android.Util and the framework's Android.Manifest / Android.Resource.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android
{
    public sealed class Manifest
    {
        public sealed class Permission { public const string PostNotifications = "android.permission.POST_NOTIFICATIONS"; }
    }
    public sealed class Resource
    {
        public sealed class Id { public const int Home = 16908332; public const int Text1 = 16908308; }
        public sealed class Layout { public const int SimpleListItem1 = 17367043; public const int SimpleSpinnerDropDownItem = 17367049; public const int SimpleSpinnerItem = 17367048; }
    }
}

namespace Android.OS
{
    public class BaseBundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Map = new();
        public int GetInt(string key) => GetInt(key, 0);
        public int GetInt(string key, int defaultValue) => Map.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public string GetString(string key) => Map.TryGetValue(key, out var v) ? v as string : null;
        public void PutInt(string key, int value) => Map[key] = value;
        public void PutString(string key, string value) => Map[key] = value;
    }
    public interface IParcelable : IJavaObject { }
    public interface IBinder : IJavaObject { }
    public sealed class Bundle : BaseBundle, IParcelable { public Bundle() { } }
    public enum BuildVersionCodes { Honeycomb = 11, M = 23, N = 24, Q = 29, Tiramisu = 33 }
    public class Build : Java.Lang.Object
    {
        /// <summary>
        /// Always reports Tiramisu, where Android reports the running device's API level.
        /// </summary>
        public class VERSION : Java.Lang.Object { public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu; }
        public static string Model => "StandIn";
        public static string Serial => "unknown";
    }
    public sealed class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
    }
    public class Handler : Java.Lang.Object
    {
        /// <summary>
        /// The looper is ignored and Post always queues on the host and returns true, unlike
        /// Android, which posts to that looper's queue and returns false when it is quitting.
        /// </summary>
        public Handler(Looper looper) { }
        public bool Post(Action action) { Android.StandIn.Host.Post(action); return true; }
    }
}

namespace Android.Util
{
    public interface IAttributeSet : IJavaObject { }
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 1f;
    }
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2 }
    public class TypedValue : Java.Lang.Object
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => unit == ComplexUnitType.Px ? value : value * metrics.Density;
    }
    public sealed class Log
    {
        /// <summary>
        /// Returns 0 here, where Android returns the number of bytes written.
        /// </summary>
        public static int Debug(string tag, string msg) { lock (Android.StandIn.Host.Logs) Android.StandIn.Host.Logs.Add(tag + ": " + msg); return 0; }
    }
}
