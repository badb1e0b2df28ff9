// Stand-in for the Android platform: Android.OS, Android.Util and the framework's Android.Manifest / Android.Resource.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android
{
    public sealed class Manifest
    {
        public sealed class Permission { public const string PostNotifications = "android.permission.POST_NOTIFICATIONS"; public const string Internet = "android.permission.INTERNET"; }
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
        public bool ContainsKey(string key) => Map.ContainsKey(key);
        public int GetInt(string key) => GetInt(key, 0);
        public int GetInt(string key, int defaultValue) => Map.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public string GetString(string key) => Map.TryGetValue(key, out var v) ? v as string : null;
        public void PutInt(string key, int value) => Map[key] = value;
        public void PutString(string key, string value) => Map[key] = value;
    }
    public interface IParcelable : IJavaObject { }
    public interface IBinder : IJavaObject { }
    public sealed class Bundle : BaseBundle, IParcelable
    {
        public Bundle() { }
        public IParcelable GetParcelable(string key) => Map.TryGetValue(key, out var v) ? v as IParcelable : null;
        public void PutParcelable(string key, IParcelable value) => Map[key] = value;
    }
    public enum BuildVersionCodes { Base = 1, Honeycomb = 11, M = 23, N = 24, O = 26, P = 28, Q = 29, R = 30, S = 31, Tiramisu = 33 }
    public class Build : Java.Lang.Object
    {
        public class VERSION : Java.Lang.Object { public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu; public static string Release => "13"; }
        public static string Model => "StandIn";
        public static string Serial => "unknown";
        public static string Manufacturer => "EvleTix";
    }
    public sealed class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
        public static Looper MyLooper() => MainLooper;
    }
    public class Handler : Java.Lang.Object
    {
        public Handler() { }
        public Handler(Looper looper) { }
        public bool Post(Action action) { Android.StandIn.Host.Post(action); return true; }
        public bool PostDelayed(Action action, long delayMillis) { Android.StandIn.Host.Post(action); return true; }
    }
}

namespace Android.Util
{
    public interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceURI, string name);
    }
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 1f;
        public float ScaledDensity { get; set; } = 1f;
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
    }
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }
    public class TypedValue : Java.Lang.Object
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => unit switch
        {
            ComplexUnitType.Dip => value * metrics.Density, ComplexUnitType.Sp => value * metrics.ScaledDensity,
            ComplexUnitType.Pt => value * 160f / 72f, ComplexUnitType.In => value * 160f, ComplexUnitType.Mm => value * 160f / 25.4f, _ => value
        };
    }
    public sealed class Log
    {
        public static int Debug(string tag, string msg) { Android.StandIn.Host.Logs.Add(tag + ": " + msg); return 0; }
        public static int Error(string tag, string msg) => Debug(tag, msg);
        public static int Info(string tag, string msg) => Debug(tag, msg);
    }
}
