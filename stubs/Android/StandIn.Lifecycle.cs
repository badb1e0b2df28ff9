// Stand-in for the Android platform: the activity manager of the device (starting, finishing, recreating activities; results; menus; permissions).
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Fragment.App;

namespace Android.StandIn
{
    public static partial class Host
    {
        internal static string ActivityLabel(Type type)
        {
            var label = type.GetCustomAttribute<ActivityAttribute>()?.Label;
            return label == null ? null : Resources.Resolve(label);
        }

        static Type ResolveType(Intent intent)
        {
            string notFound = "No Activity found to handle " + intent;
            if (intent.Component != null)
            {
                var c = intent.Component;
                var type = c.Type ?? (c.PackageName == PackageName ? AppAssembly?.GetType(c.ClassName) : null);
                if (type == null || !typeof(Activity).IsAssignableFrom(type))
                    throw new ActivityNotFoundException("Unable to find explicit activity class {" + c.PackageName + "/" + c.ClassName + "}; have you declared this activity in your AndroidManifest.xml?");
                return type;
            }
            // Whether an implicit intent finds an activity rests only on these checks (an action,
            // no other package, no market: data), not on the intent filters of installed apps as
            // on Android.
            if (intent.Action == null || (intent.Package != null && intent.Package != PackageName) || intent.Data?.ToString().StartsWith("market:") == true)
                throw new ActivityNotFoundException(notFound);
            return null;
        }
        internal static ComponentName Resolve(Intent intent)
        {
            // Any implicit intent that passes is resolved to the platform chooser here, whereas
            // Android's resolveActivity gives the matching activity itself when only one matches.
            try { return ResolveType(intent) is Type t ? new ComponentName(PackageName, t.FullName) : new ComponentName("android", "com.android.internal.app.ResolverActivity"); }
            catch (ActivityNotFoundException) { return null; }
        }

        public static void StartActivity(Activity from, Intent intent, int requestCode, Action<Android.App.Result, Intent> callback = null)
        {
            var type = ResolveType(intent);
            // An implicit intent that passes is only recorded in OpenedIntents and nothing starts,
            // whereas Android would start the matching activity or show a chooser.
            if (type == null) { lock (OpenedIntents) OpenedIntents.Add(intent); return; }
            Post(() => Launch(type, intent, from, requestCode, callback, null));
        }

        public static Activity Launch(Type type, Intent intent, Activity caller, int requestCode, Action<Android.App.Result, Intent> callback, Bundle saved)
        {
            var prev = CurrentActivity;
            if (prev != null && prev.State == 3) Pause(prev);
            var a = (Activity)Activator.CreateInstance(type, true);
            a.Intent = intent ?? new Intent(Application.Context, type);
            a.Caller = caller; a.RequestCode = requestCode; a.ResultCallback = callback;
            Activities.Add(a);
            a.State = 1;
            a.HostCreate(saved);
            if (a.Finished) return a;
            Start(a); Resume(a);
            if (prev != null && prev.State == 2) Stop(prev);
            return a;
        }

        static FragmentManager Fragments(Activity a) => (a as FragmentActivity)?.SupportFragmentManager;
        static void Start(Activity a)
        {
            if (a.State >= 2) return;
            a.State = 2;
            Fragments(a)?.ExecutePendingTransactions();
            Fragments(a)?.Dispatch(3);
        }
        static void Resume(Activity a)
        {
            if (a.State >= 3) return;
            a.HostResume(); a.State = 3;
            Fragments(a)?.Dispatch(4);
            BuildMenu(a);
        }
        static void Pause(Activity a) { a.HostPause(); a.State = 2; Fragments(a)?.Dispatch(3); }
        static void Stop(Activity a) { a.State = 1; Fragments(a)?.Dispatch(2); }
        static void Destroy(Activity a)
        {
            Fragments(a)?.Dispatch(0);
            a.HostDestroy(); a.State = -1;
            Dialogs.RemoveAll(d => d.Context == a);
        }

        public static void Leave()
        {
            var a = CurrentActivity;
            if (a == null) return;
            if (a.State == 3) Pause(a);
            if (a.State == 2) Stop(a);
        }

        public static void Finish(Activity a)
        {
            if (a.Finished) return;
            a.Finished = true;
            Post(() =>
            {
                if (!Activities.Contains(a)) return;
                bool wasTop = a == CurrentActivity;
                if (a.State == 3) Pause(a);
                Activities.Remove(a);
                if (a.ResultCallback != null) a.ResultCallback(a.ResultCode, a.ResultData);
                else if (a.Caller != null && a.RequestCode >= 0) a.Caller.HostResult(a.RequestCode, a.ResultCode, a.ResultData);
                var top = CurrentActivity;
                if (wasTop && top != null && top.State < 3)
                {
                    Start(top); Resume(top);
                }
                if (a.State == 2) Stop(a);
                Destroy(a);
            });
        }

        internal static void Recreate(Activity a)
        {
            if (!Activities.Contains(a) || a.Finished) return;
            int index = Activities.IndexOf(a), state = a.State;
            if (state == 3) Pause(a);
            if (state >= 2) Stop(a);
            var saved = new Bundle();
            a.HostSave(saved);
            Destroy(a);
            var n = (Activity)Activator.CreateInstance(a.GetType(), true);
            n.Intent = a.Intent; n.Caller = a.Caller; n.RequestCode = a.RequestCode; n.ResultCallback = a.ResultCallback;
            Activities[index] = n;
            n.State = 1;
            n.HostCreate(saved);
            if (n.Finished) return;
            Start(n);
            if (state == 3) Resume(n);
            else if (state < 2) Stop(n);
        }

        internal static void BuildMenu(Activity a)
        {
            var m = new Menu();
            foreach (var f in Fragments(a)?.Added.Where(f => f.HasOptionsMenu && f.State >= 2).ToList() ?? new()) f.OnCreateOptionsMenu(m, a.MenuInflater);
            a.OptionsMenu = m;
            if (a is AndroidX.AppCompat.App.AppCompatActivity ac && ac.Toolbar is AndroidX.AppCompat.Widget.Toolbar tb)
            {
                tb.RemoveAllViews();
                foreach (var i in m.Items.Where(i => i.IsVisible && i.ActionView != null)) tb.AddView(i.ActionView);
            }
        }

        internal static bool SelectMenuItem(Activity a, MenuItem item)
        {
            if (!item.IsEnabled) return false;
            if (a.OnOptionsItemSelected(item)) return true;
            foreach (var f in Fragments(a)?.Added.Where(f => f.HasOptionsMenu).ToList() ?? new())
                if (f.OnOptionsItemSelected(item)) return true;
            return false;
        }

        /// <summary>
        /// Every permission is granted at once with no prompt, so the result never holds Denied;
        /// Android asks the user, who may refuse.
        /// </summary>
        internal static void RequestPermissions(Activity a, string[] permissions, int requestCode) => Post(() =>
        {
            foreach (var p in permissions) { Grant(p); AskedPermissions.Add(p); }
            a.OnRequestPermissionsResult(requestCode, permissions, permissions.Select(_ => Android.Content.PM.Permission.Granted).ToArray());
        });
    }
}
