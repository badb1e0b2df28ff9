// Stand-in for the Android platform: the device's state (data folder, activity stack, UI queue, dialogs, toasts, opened intents, resources).
// Other stand-in parts add their own state in their own `partial class Host` file. Hooks they implement:
//   ResetPeriphery()                 clear their state (called by Host.Reset at every device start)
//   PeripheryService(name)           GetSystemService for "notification", "jobscheduler", "clipboard" (else null)
//   Notifications / TapNotification / RunJobs   used by the device screen and commands
// Members here: Reset, DataDir, AppFolder, AppAssembly, PackageName, Activities, CurrentActivity, Dialogs, OpenDialog,
//   Toasts, OpenedIntents, Logs, Permissions (granted ones kept under DataDir), AskedPermissions (requests the person answered), Focused (the focused view),
//   Post/RunPending/RunOnUiThread (the UI queue), Configuration + Resources (app-wide, current locale),
//   ResourceName(id) ("type/name"), ResourceId(type, name), ResourcePath(id) (file of an xml/layout/menu id),
//   ResolveString/ResolveArray ("@string/x", "@array/x" references), GetPreferences(name);
//   StandIn.Lifecycle.cs adds Launch, StartActivity, Finish, Leave (activity manager).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.Res;

namespace Android.StandIn
{
    public static partial class Host
    {
        public static string DataDir { get; set; } = Path.Combine(Path.GetTempPath(), "evletix-device");
        public static string AppFolder { get; set; } = AppContext.BaseDirectory;
        public static Assembly AppAssembly { get; set; }
        internal static readonly System.Xml.Linq.XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        internal static System.Xml.Linq.XElement Manifest { get; private set; }
        public static string PackageName => (string)Manifest.Attribute("package");
        public static readonly List<Activity> Activities = new();
        public static Activity CurrentActivity => Activities.LastOrDefault();
        public static readonly List<Dialog> Dialogs = new();
        public static Dialog OpenDialog => Dialogs.LastOrDefault();
        public static readonly List<string> Toasts = new();
        public static readonly List<Intent> OpenedIntents = new();
        public static readonly List<string> Logs = new();
        public static readonly HashSet<string> Permissions = new();
        public static readonly List<string> AskedPermissions = new();
        public static Android.Views.View Focused { get; set; }
        public static Configuration Configuration { get; set; } = new Configuration();
        static readonly ConcurrentQueue<Action> queue = new();
        static readonly Dictionary<string, Android.Content.ISharedPreferences> prefs = new();
        static int uiThread;

        static partial void ResetPeriphery();

        public static void Reset(string dataDir, Assembly appAssembly)
        {
            Activities.Clear(); Dialogs.Clear(); Toasts.Clear(); OpenedIntents.Clear(); AskedPermissions.Clear(); Logs.Clear(); prefs.Clear(); resources = null;
            while (queue.TryDequeue(out _)) { }
            DataDir = dataDir; Directory.CreateDirectory(dataDir);
            Focused = null;
            // Only these two permissions start out granted here, whatever the manifest declares,
            // while Android grants at install every normal permission the manifest lists; any
            // others come from the permissions file that Grant keeps under DataDir.
            Permissions.Clear(); Permissions.Add("android.permission.INTERNET"); Permissions.Add("android.permission.ACCESS_NETWORK_STATE");
            if (File.Exists(PermissionsFile)) Permissions.UnionWith(File.ReadAllLines(PermissionsFile));
            AppAssembly = appAssembly;
            AppFolder = Path.GetDirectoryName(appAssembly.Location);
            Manifest = System.Xml.Linq.XElement.Load(Path.Combine(AppFolder, "AndroidManifest.xml"));
            Configuration = new Configuration();
            ids = null;
            uiThread = Environment.CurrentManagedThreadId;
            ResetPeriphery();
        }

        static Resources resources;
        static string PermissionsFile => Path.Combine(DataDir, "permissions");
        internal static void Grant(string permission) { if (Permissions.Add(permission)) File.WriteAllLines(PermissionsFile, Permissions); }
        public static Resources Resources => resources ??= new Resources(Configuration);

        public static void Post(Action action) => queue.Enqueue(action);
        public static bool IsUiThread => Environment.CurrentManagedThreadId == uiThread;
        public static void RunOnUiThread(Action action) { if (IsUiThread) action(); else Post(action); }
        /// <summary>
        /// Posted actions run only when this is called, up to max of them, counting ones posted
        /// while it runs, unlike Android's main looper, which drains its queue on its own; it
        /// returns whether any action ran.
        /// </summary>
        public static bool RunPending(int max = 10000)
        {
            bool any = false;
            while (max-- > 0 && queue.TryDequeue(out var a)) { any = true; a(); }
            return any;
        }
        public static void BecomeUiThread() => uiThread = Environment.CurrentManagedThreadId;

        public static Android.Content.ISharedPreferences GetPreferences(string name)
        {
            lock (prefs) { if (!prefs.TryGetValue(name, out var p)) prefs[name] = p = new SharedPreferences(Path.Combine(DataDir, "shared_prefs", name + ".prefs")); return p; }
        }

        internal static Java.Lang.Object GetSystemService(string name) => name == Context.InputMethodService ? new Android.Views.InputMethods.InputMethodManager() : PeripheryService(name);
        sealed class StandInPackageManager : Android.Content.PM.PackageManager { }
        internal static Android.Content.PM.PackageManager GetPackageManager() => new StandInPackageManager();

        static Dictionary<int, string> ids;
        static Dictionary<string, int> names;
        static void LoadIds()
        {
            if (ids != null) return;
            ids = new(); names = new();
            var res = AppAssembly?.GetTypes().FirstOrDefault(t => t.FullName == "EvleTix.Resource");
            foreach (var nested in res?.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic) ?? Type.EmptyTypes)
                foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                    if (f.FieldType == typeof(int))
                    {
                        var type = nested.Name.ToLowerInvariant();
                        type = type switch { "dimension" => "dimen", "boolean" => "bool", "attribute" => "attr", _ => type };
                        var full = type + "/" + f.Name; var v = (int)f.GetValue(null);
                        names[full] = v;
                        if (type != "styleable") ids.TryAdd(v, full);
                    }
            foreach (var f in typeof(Android.Resource.Id).GetFields()) { ids[(int)f.GetValue(null)] = "android:id/" + f.Name; names["android:id/" + f.Name] = (int)f.GetValue(null); }
            foreach (var f in typeof(Android.Resource.Layout).GetFields()) ids[(int)f.GetValue(null)] = "android:layout/" + f.Name;
        }
        internal static int SyntheticId(string name)
        {
            LoadIds();
            if (names.TryGetValue("id/" + name, out var v)) return v;
            v = 0x7f7f0000 + ids.Count; names["id/" + name] = v; ids[v] = "id/" + name; return v;
        }
        public static string ResourceName(int id) { LoadIds(); return ids.TryGetValue(id, out var n) ? n : null; }
        public static int ResourceId(string type, string name) { LoadIds(); return names.TryGetValue(type + "/" + name, out var v) ? v : 0; }
        internal static int[] Styleable(string name) =>
            AppAssembly?.GetType("EvleTix.Resource+Styleable")?.GetField(name, BindingFlags.Public | BindingFlags.Static)?.GetValue(null) as int[];
        public static string ResourcePath(int id)
        {
            var n = ResourceName(id);
            if (n == null) return null;
            var parts = n.Split('/');
            var dir = Path.Combine(AppFolder, "Resources", parts[0]);
            return Directory.Exists(dir) ? Directory.GetFiles(dir, parts[1] + ".*").FirstOrDefault() : null;
        }
        public static string ResolveString(string value) => Resources.Resolve(value);
        public static string[] ResolveArray(string value) => value != null && value.StartsWith("@array/") ? Resources.GetStringArray(ResourceId("array", value[7..])) : null;
    }
}
