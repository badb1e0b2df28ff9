// Stand-in for the Android platform: Android.Content and Android.Content.Res (contexts, intents, preferences, resources).
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.StandIn;
using Android.Util;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0 }

    public abstract class Context : Java.Lang.Object
    {
        public const string ClipboardService = "clipboard";
        public const string InputMethodService = "input_method";
        public const string JobSchedulerService = "jobscheduler";
        public const string NotificationService = "notification";
        public const string TelephonyService = "phone";
        public abstract Permission CheckSelfPermission(string permission);
        public abstract Context CreateConfigurationContext(Configuration overrideConfiguration);
        public abstract ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode);
        public abstract Java.Lang.Object GetSystemService(string name);
        public abstract void StartActivity(Intent intent);
        public abstract AssetManager Assets { get; }
        public abstract PackageManager PackageManager { get; }
        public abstract string PackageName { get; }
        public abstract Resources Resources { get; }
        public abstract Context ApplicationContext { get; }
        public abstract ContentResolver ContentResolver { get; }
        public string GetString(int resId) => Resources.GetString(resId);
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => new TypedArray(Resources, set, attrs);
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new TypedArray(Resources, set, attrs);
    }

    public class ContextWrapper : Context
    {
        Resources resources;
        public override Permission CheckSelfPermission(string permission) => Host.Permissions.Contains(permission) ? Permission.Granted : Permission.Denied;
        public override Context CreateConfigurationContext(Configuration overrideConfiguration) => new ContextWrapper { resources = new Resources(new Configuration(overrideConfiguration)) };
        public override ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => Host.GetPreferences(name);
        public override Java.Lang.Object GetSystemService(string name) => Host.GetSystemService(name);
        public override void StartActivity(Intent intent) => Host.StartActivity(this as Activity, intent, -1);
        public override AssetManager Assets => AssetManager.Instance;
        public override PackageManager PackageManager => Host.GetPackageManager();
        public override string PackageName => Host.PackageName;
        public override Resources Resources => resources ?? Host.Resources;
        public override Context ApplicationContext => Application.Context;
        /// <summary>
        /// A new resolver is made on each access, while Android returns the context's one resolver.
        /// </summary>
        public override ContentResolver ContentResolver => new ContentResolver.Impl();
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(Context pkg, Java.Lang.Class cls) : this(pkg?.PackageName, cls.Name) { Type = cls.Type; }
        public ComponentName(Context pkg, Type cls) : this(pkg?.PackageName, cls.FullName) { Type = cls; }
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        internal Type Type;
        public string PackageName { get; }
        public string ClassName { get; }
        public override string ToString() => "ComponentInfo{" + PackageName + "/" + ClassName + "}";
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public Intent() { }
        public Intent(Context packageContext, Type type) { Component = new ComponentName(packageContext, type); }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public ComponentName Component { get; set; }
        public string Package { get; set; }
        public string Type { get; set; }
        public IList<string> Categories { get; } = new List<string>();
        public Bundle Extras { get; } = new Bundle();
        public virtual Intent AddCategory(string category) { Categories.Add(category); return this; }
        public static Intent CreateChooser(Intent target, string title) { var i = new Intent(ActionChooser); i.Extras.Map[ExtraIntent] = target; i.Extras.Map[ExtraTitle] = title; return i; }
        public virtual Intent PutExtra(string name, double value) { Extras.Map[name] = value; return this; }
        public virtual Intent PutExtra(string name, int value) { Extras.Map[name] = value; return this; }
        public virtual Intent PutExtra(string name, string value) { Extras.Map[name] = value; return this; }
        public virtual int GetIntExtra(string name, int defaultValue) => Extras.GetInt(name, defaultValue);
        public virtual double GetDoubleExtra(string name, double defaultValue) => Extras.Map.TryGetValue(name, out var v) && v is double d ? d : defaultValue;
        /// <summary>
        /// The package manager argument is ignored; the match comes from Host.Resolve alone.
        /// </summary>
        public virtual ComponentName ResolveActivity(PackageManager pm) => Host.Resolve(this);
        public virtual Intent SetAction(string action) { Action = action; return this; }
        public virtual Intent SetComponent(ComponentName component) { Component = component; return this; }
        public virtual Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public virtual Intent SetPackage(string packageName) { Package = packageName; return this; }
        public virtual Intent SetType(string type) { Type = type; return this; }
        public override string ToString()
        {
            var s = new System.Text.StringBuilder("Intent {");
            if (Action != null) s.Append(" act=" + Action);
            if (Categories.Count > 0) s.Append(" cat=[" + string.Join(",", Categories) + "]");
            if (Data != null) s.Append(" dat=" + Data);
            if (Type != null) s.Append(" typ=" + Type);
            if (Package != null) s.Append(" pkg=" + Package);
            if (Component != null) s.Append(" cmp=" + Component.PackageName + "/" + Component.ClassName);
            // Extras are printed key by key, whereas Android's Intent shows only "(has extras)".
            foreach (var kv in Extras.Map) s.Append(" " + kv.Key + "=" + kv.Value);
            return s.Append(" }").ToString();
        }
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException { public ActivityNotFoundException() { } public ActivityNotFoundException(string message) : base(message) { } }

    public interface IDialogInterface : IJavaObject { void Dismiss(); }
    public class DialogClickEventArgs : EventArgs { public DialogClickEventArgs(int which) { Which = which; } public int Which { get; } }

    public interface ISharedPreferences : IJavaObject
    {
        bool Contains(string key);
        ISharedPreferencesEditor Edit();
        bool GetBoolean(string key, bool defValue);
        float GetFloat(string key, float defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        string GetString(string key, string defValue);
        void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
        void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
    }
    public interface ISharedPreferencesEditor : IJavaObject
    {
        void Apply();
        bool Commit();
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutFloat(string key, float value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
    }
    public interface ISharedPreferencesOnSharedPreferenceChangeListener : IJavaObject
    {
        void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key);
    }
}

namespace Android.Content.Res
{
    /// <summary>
    /// Holds only a language, so copying and SetLocale keep nothing else. Android's Configuration
    /// also keeps the full locale, screen size, orientation and more.
    /// </summary>
    public sealed class Configuration : Java.Lang.Object
    {
        internal string Language = "en";
        public Configuration() { }
        public Configuration(Configuration o) { Language = o?.Language ?? "en"; }
        public void SetLocale(Java.Util.Locale loc) { Language = loc.Language; }
    }

    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();
        public Stream Open(string fileName)
        {
            var path = Path.Combine(Host.AppFolder, "Assets", fileName);
            if (!File.Exists(path)) throw new FileNotFoundException(fileName);
            return File.OpenRead(path);
        }
    }
}
