// Stand-in for the phone: the device driver that starts the app, runs a person's commands and prints the screen (used by stubs/Device and the tests).
// Public members:
//   Device.Start(string dataDir = null)  start the app afresh (state reset; preferences and the database copy under dataDir,
//                                        default ~/.evletix-device) with its MainLauncher activity; returns the screen text.
//   Device.Run(string command)           run one command and return the screen text (an error line first when it failed):
//                                        screen | tap T | longtap T | type T TEXT | pick T ITEM | menu [ITEM] | home | back | jobs | wait MS
//                                        T is #idName, @N (number on the last screen) or a visible text (for type: a label names the next EditText).
//   Device.Screen()                      the screen text: activity + title (and "right to left" when laid out so), visible views `[N] Type #id "text"`, dialog, toasts, permissions asked, notifications, opened intents.
//   Device.Find<T>(string target)       the view a target names on the current screen (null if none), e.g. Device.Find<EditText>("#txtValue").
//   Device.Activity                      the current activity.
//   Device.Stop()                        the person leaves the app (current activity paused and stopped), as on quit.
//   Device.Settle(int maxMs)             run queued UI work until the app is idle (Run does this after each command).
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;

namespace Android.StandIn
{
    public static class Device
    {
        sealed class Target
        {
            public string Label, Text, Alt, Extra; public View View; public int Depth;
            public Action Tap, LongTap;
        }
        static readonly List<Target> targets = new();
        static int shownToasts, shownIntents, shownAsked;
        static readonly string home = Environment.GetEnvironmentVariable("HOME") ?? Path.GetTempPath();

        public static Activity Activity => Host.CurrentActivity;

        public static string Start(string dataDir = null)
        {
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            dataDir ??= Path.Combine(home, ".evletix-device");
            dataDir = Path.GetFullPath(dataDir);
            Stop();
            Directory.CreateDirectory(dataDir);
            Environment.SetEnvironmentVariable("HOME", dataDir);
            var app = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == "EvleTix") ?? Assembly.Load("EvleTix");
            Host.Reset(dataDir, app);
            targets.Clear(); shownToasts = shownIntents = shownAsked = 0;
            Android.App.Application.Instance = new Android.App.Application();
            var launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var intent = new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher).SetComponent(new ComponentName(Android.App.Application.Context, launcher));
            string error = null;
            var timers = Work();
            try { Host.Launch(launcher, intent, null, -1, null, null); } catch (Exception e) { error = Crash(e); }
            error ??= Settle(5000, timers, 100);
            // A launcher that hands over after a delay (a splash) is waited for, as a person watching the phone would.
            for (var sw = Stopwatch.StartNew(); error == null && launcher.IsInstanceOfType(Host.CurrentActivity) && sw.ElapsedMilliseconds < 5000;)
                error = Settle(1000, Work(), 100);
            return (error == null ? "" : error + "\n") + Screen();
        }

        public static void Stop()
        {
            if (Host.CurrentActivity == null) return;
            Host.BecomeUiThread();
            try { Host.Leave(); Host.RunPending(); } catch (Exception e) { Console.Error.WriteLine(Crash(e)); }
        }

        public static string Run(string command)
        {
            Host.BecomeUiThread();
            command = command.Trim();
            var sp = command.IndexOf(' ');
            var verb = sp < 0 ? command : command[..sp];
            var rest = sp < 0 ? "" : command[(sp + 1)..].Trim();
            string message = null;
            var timers = Work();
            // An exception thrown by the app becomes an "app error" line and the app stays open,
            // whereas Android stops an app on an uncaught exception.
            try { message = Do(verb, rest); }
            catch (Exception e) { message = Crash(e); }
            // Each command returns only once queued UI work, new timers and new pool threads have
            // quieted, within two seconds; a phone does not wait, so the screen shown is the
            // settled one.
            var settled = Settle(2000, timers, 50);
            message = message == null ? settled : settled == null ? message : message + "\n" + settled;
            return (message == null ? "" : message + "\n") + Screen();
        }

        static string Crash(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            if (e is DeviceException) return "error: " + e.Message;
            var at = e.StackTrace?.Split('\n').FirstOrDefault(l => l.Contains(" EvleTix.")) ?? e.StackTrace?.Split('\n').FirstOrDefault();
            return "app error: " + e.GetType().FullName + ": " + e.Message + (at == null ? "" : "\n " + at.Trim());
        }

        static string Do(string verb, string rest)
        {
            switch (verb)
            {
                case "screen": case "": return null;
                case "tap": case "longtap":
                    {
                        var t = FindTarget(rest, false) ?? throw new DeviceException("no " + rest + " on the screen");
                        var act = verb == "tap" ? t.Tap : t.LongTap;
                        if (act == null) return "(" + rest + " does not react to " + verb + ")";
                        act(); return null;
                    }
                case "type":
                    {
                        var (t, text) = SplitTarget(rest, true);
                        if (t.View is SearchView sv) { sv.SetQuery(text, false); return null; }
                        if (!(t.View is EditText e)) throw new DeviceException(t.Label + " is not a text box");
                        if (!e.Focusable || !e.Enabled) throw new DeviceException(t.Label + " is read-only");
                        e.RequestFocus();
                        // The whole text is set in one assignment, not key by key as on a phone's
                        // keyboard.
                        e.Text = text; return null;
                    }
                case "pick":
                    {
                        var (t, item) = SplitTarget(rest, false);
                        var s = t.View as Spinner ?? Descendants(t.View).OfType<Spinner>().FirstOrDefault() ?? targets.SkipWhile(x => x != t).Select(x => x.View).OfType<Spinner>().FirstOrDefault()
                            ?? throw new DeviceException(t.Label + " is not a list to pick from");
                        var items = Enumerable.Range(0, s.RawAdapter?.Count ?? 0).Select(i => ItemText(s, i)).ToList();
                        int index = items.FindIndex(x => x == item);
                        if (index < 0) index = items.FindIndex(x => string.Equals(x?.Trim(), item.Trim(), StringComparison.OrdinalIgnoreCase));
                        if (index < 0 && int.TryParse(item, out var n) && n >= 0 && n < items.Count) index = n;
                        if (index < 0) throw new DeviceException("no item " + item + " in " + t.Label);
                        // The item is selected directly, without the dropdown a person would open
                        // first.
                        s.SetSelection(index); return null;
                    }
                case "menu":
                    {
                        var a = Activity ?? throw new DeviceException("no app on the screen");
                        if (a.OptionsMenu == null) Host.BuildMenu(a);
                        var items = a.OptionsMenu.Items.Where(i => i.IsVisible).ToList();
                        if (rest == "") return items.Count == 0 ? "menu: (empty)" : "menu:\n" + string.Join("\n", items.Select((i, n) => "  (" + n + ") " + i.Title + (Name(i.ItemId) is string id ? " #" + id : "") + (i.IsCheckable ? i.IsChecked ? " [x]" : " [ ]" : "")));
                        var item = items.FirstOrDefault(i => i.Title == rest) ?? items.FirstOrDefault(i => string.Equals(i.Title, rest, StringComparison.OrdinalIgnoreCase))
                            ?? items.FirstOrDefault(i => "#" + Name(i.ItemId) == rest) ?? (int.TryParse(rest, out var k) && k >= 0 && k < items.Count ? items[k] : null)
                            ?? throw new DeviceException("no menu item " + rest);
                        Host.SelectMenuItem(a, item); return null;
                    }
                case "home":
                    if (Host.OpenDialog != null) return "(the dialog covers the toolbar)";
                    // home presses the toolbar's Home (Up) item, not the phone's Home key, so the
                    // app is not left.
                    Host.SelectMenuItem(Activity ?? throw new DeviceException("no app on the screen"), new MenuItem(Android.Resource.Id.Home, "Home")); return null;
                case "back":
                    if (Host.OpenDialog is Dialog d) d.OnBackPressed();
                    else (Activity ?? throw new DeviceException("no app on the screen")).OnBackPressed();
                    return null;
                case "jobs":
                    {
                        // Scheduled jobs run now and are waited on for up to 15 seconds, while
                        // Android starts them when its scheduler decides.
                        var task = Host.RunJobs();
                        var sw = Stopwatch.StartNew();
                        while (!task.IsCompleted && sw.ElapsedMilliseconds < 15000) { Host.RunPending(); Thread.Sleep(10); }
                        if (task.IsFaulted) throw task.Exception.InnerException;
                        return task.IsCompleted ? null : "(jobs still running)";
                    }
                case "wait":
                    {
                        if (!int.TryParse(rest, out var ms)) throw new DeviceException("wait needs milliseconds");
                        var sw = Stopwatch.StartNew();
                        while (sw.ElapsedMilliseconds < ms) { Host.RunPending(); Thread.Sleep(Math.Min(10, Math.Max(0, ms - (int)sw.ElapsedMilliseconds))); }
                        return null;
                    }
                default: throw new DeviceException("unknown command " + verb + " (screen, tap T, longtap T, type T TEXT, pick T ITEM, menu [ITEM], home, back, jobs, wait MS, quit)");
            }
        }

        sealed class DeviceException : Exception { public DeviceException(string m) : base(m) { } }

        public static string Settle(int maxMs) => Settle(maxMs, Work(), 50);
        static (long Timers, int Workers) Work()
        {
            ThreadPool.GetMaxThreads(out var max, out _);
            ThreadPool.GetAvailableThreads(out var free, out _);
            return (Timer.ActiveCount, max - free);
        }
        static string Settle(int maxMs, (long Timers, int Workers) before, int quietMs)
        {
            var sw = Stopwatch.StartNew();
            long idleSince = 0;
            try
            {
                while (sw.ElapsedMilliseconds < maxMs)
                {
                    var now = Work();
                    bool busy = Host.RunPending(1000) || sw.ElapsedMilliseconds < 1000 && (now.Timers > before.Timers || now.Workers > before.Workers || ThreadPool.PendingWorkItemCount > 0);
                    if (busy) idleSince = sw.ElapsedMilliseconds;
                    else if (sw.ElapsedMilliseconds - idleSince >= quietMs) break;
                    Thread.Sleep(5);
                }
                return null;
            }
            catch (Exception e) { var m = Crash(e); Host.RunPending(); return m; }
        }

        static (Target, string) SplitTarget(string rest, bool forType)
        {
            if (rest.StartsWith("#") || rest.StartsWith("@"))
            {
                var sp = rest.IndexOf(' ');
                var key = sp < 0 ? rest : rest[..sp];
                return (FindTarget(key, forType) ?? throw new DeviceException("no " + key + " on the screen"), sp < 0 ? "" : rest[(sp + 1)..]);
            }
            for (int i = rest.Length; i > 0; i--)
            {
                if (i < rest.Length && rest[i] != ' ') continue;
                var t = FindTarget(rest[..i], forType);
                if (t != null) return (t, i < rest.Length ? rest[(i + 1)..] : "");
            }
            throw new DeviceException("no target in \"" + rest + "\" on the screen");
        }

        public static T Find<T>(string target) where T : View { Collect(); return FindTarget(target, typeof(T) == typeof(EditText))?.View as T; }

        static Target FindTarget(string key, bool forType)
        {
            Target t = null;
            if (key.StartsWith("@") && int.TryParse(key[1..], out var n)) return n >= 0 && n < targets.Count ? targets[n] : null;
            Collect();
            if (key.StartsWith("#")) t = targets.FirstOrDefault(x => x.View != null && "#" + Name(x.View.Id) == key);
            t ??= targets.FirstOrDefault(x => x.Text == key || x.Alt == key) ?? targets.FirstOrDefault(x => string.Equals(x.Text?.Trim(), key.Trim(), StringComparison.OrdinalIgnoreCase));
            if (t == null) return null;
            if (forType && !(t.View is EditText || t.View is SearchView))
                t = targets.SkipWhile(x => x != t).FirstOrDefault(x => x.View is EditText || x.View is SearchView) ?? t;
            return t;
        }

        static string Name(int id) => id == -1 || id == 0 ? null : Host.ResourceName(id) is string n ? n[(n.IndexOf('/') + 1)..] : null;
        static IEnumerable<View> Descendants(View v) => v is ViewGroup g ? g.Children.SelectMany(c => Descendants(c).Prepend(c)) : Enumerable.Empty<View>();

        static string ItemText(AdapterView a, int i)
        {
            var v = a.RawAdapter.GetView(i, null, a);
            return v.ScreenText ?? string.Join(" ", Descendants(v).Where(x => x.Visibility == ViewStates.Visible).Select(x => x.ScreenText).Where(x => !string.IsNullOrEmpty(x)));
        }

        static void Collect()
        {
            targets.Clear();
            if (Host.OpenDialog is Dialog d) { CollectDialog(d); return; }
            if (Activity != null) Walk(Activity.Content, 0);
            lock (Host.Notifications)
                foreach (var n in Host.Notifications) { var k = n; targets.Add(new Target { Label = "Notification", Text = n.Title ?? "", Alt = n.Text, Extra = " " + Quote(n.Text ?? ""), Tap = () => Host.TapNotification(k) }); }
        }

        static void CollectDialog(Dialog d)
        {
            if (d is AlertDialog ad && ad.Items != null)
                for (int i = 0; i < ad.Items.Length; i++)
                {
                    int k = i;
                    targets.Add(new Target { Label = "Item", Text = ad.Items[i], Extra = ad.SingleChoice ? ad.CheckedItem == i ? " (x)" : " ( )" : null, Depth = 1, Tap = () => ad.ClickItem(k) });
                }
            Walk(d.Content, 1);
            if (d is AlertDialog a2)
                for (int i = 0; i < a2.Buttons.Count; i++) { int k = i; targets.Add(new Target { Label = "Button", Text = a2.Buttons[i].Text, Depth = 1, Tap = () => a2.ClickButton(k) }); }
        }

        static readonly HashSet<Type> plain = new() { typeof(LinearLayout), typeof(FrameLayout), typeof(ScrollView), typeof(HorizontalScrollView), typeof(TableLayout), typeof(TableRow), typeof(AndroidX.CardView.Widget.CardView), typeof(View) };

        static void Walk(View v, int depth)
        {
            if (v.Visibility != ViewStates.Visible) return;
            bool show = !(plain.Contains(v.GetType()) && Name(v.Id) == null) && v.Id != 16908290;
            if (show)
            {
                var t = new Target { View = v, Depth = depth, Label = v.GetType().Name, Text = v is Spinner s ? (s.SelectedItemPosition >= 0 ? ItemText(s, s.SelectedItemPosition) : "") : v.ScreenText };
                t.Tap = TapAction(v); t.LongTap = LongTapAction(v);
                targets.Add(t);
            }
            if (v is ViewGroup g && !(v is Spinner)) foreach (var c in g.ScreenChildren.ToList()) Walk(c, show ? depth + 1 : depth);
        }

        static Action TapAction(View v)
        {
            for (View x = v; x != null; x = x.Parent as View)
            {
                if (x.Parent is AbsListView list) { var row = x; int pos = list.Children.IndexOf(row); return list.RawAdapter is IListAdapter la && !la.IsEnabled(pos) ? null : () => list.PerformItemClick(row, pos, list.RawAdapter.GetItemId(pos)); }
                if (x is CompoundButton || x.HasClickHandler) { var y = x; return () => { if (y.Enabled) y.PerformClick(); }; }
                if (x is EditText e) return () => e.RequestFocus();
                if (x is Spinner) return null;
            }
            return null;
        }
        static Action LongTapAction(View v)
        {
            for (View x = v; x != null; x = x.Parent as View)
            {
                if (x.HasLongClickHandler) { var y = x; return () => y.PerformLongClick(); }
            }
            return null;
        }

        // Android lays an app out right to left when its manifest supports it and the locale is written right to left.
        static bool RightToLeft(Activity a) => a.Resources.Configuration.Language is "ar" or "fa" or "he" or "iw" or "ur"
            && (bool?)Host.Manifest.Element("application")?.Attribute(Host.AndroidNs + "supportsRtl") == true;

        static string Quote(string s) => "\"" + s.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\\n") + "\"";

        public static string Screen()
        {
            Collect();
            var sb = new StringBuilder();
            var a = Activity;
            if (a == null) sb.AppendLine("== (no app on the screen: it has closed)");
            else sb.AppendLine("== " + a.GetType().Name + (a.Title is string title ? " — " + title : "") + (RightToLeft(a) ? " (right to left)" : ""));
            bool dialogShown = false;
            for (int i = 0; i < targets.Count; i++)
            {
                var t = targets[i];
                if (Host.OpenDialog is Dialog d && !dialogShown)
                {
                    dialogShown = true;
                    sb.AppendLine("-- dialog" + (d.TitleText is string dt ? ": " + dt : ""));
                    if (d is AlertDialog ad && ad.Message != null) sb.AppendLine("   " + Quote(ad.Message));
                }
                sb.Append(new string(' ', t.Depth * 2)).Append('[').Append(i).Append("] ").Append(t.Label);
                var v = t.View;
                if (v != null && Name(v.Id) is string id) sb.Append(" #").Append(id);
                if (t.Text != null && (t.Text != "" || v is TextView || v is Spinner)) sb.Append(' ').Append(Quote(t.Text));
                if (v is TextView tv && tv.Text == "" && !string.IsNullOrEmpty(tv.Hint)) sb.Append(" hint=").Append(Quote(tv.Hint));
                if (v is ImageView iv && iv.ImageResource != 0) sb.Append(" image=").Append(Name(iv.ImageResource));
                if (v is CompoundButton cb) sb.Append(cb.Checked ? " [x]" : " [ ]");
                if (v != null && v.IsFocused) sb.Append(" focused");
                if (v is EditText et && (!et.Focusable || !et.Enabled)) sb.Append(" read-only");
                else if (v != null && !v.Enabled) sb.Append(" disabled");
                if (v is Spinner sp && sp.RawAdapter?.Count > 0) sb.Append(" (" + (sp.SelectedItemPosition + 1) + "/" + sp.RawAdapter.Count + ": " + string.Join(" | ", Enumerable.Range(0, sp.RawAdapter.Count).Select(k => ItemText(sp, k))) + ")");
                if (t.Extra != null) sb.Append(t.Extra);
                if (v != null && Drawn(v) is string drawn) sb.Append(" drew: ").Append(drawn);
                sb.AppendLine();
            }
            if (Host.OpenDialog is Dialog d2 && !dialogShown)
            {
                sb.AppendLine("-- dialog" + (d2.TitleText is string dt2 ? ": " + dt2 : ""));
                if (d2 is AlertDialog ad2 && ad2.Message != null) sb.AppendLine("   " + Quote(ad2.Message));
            }
            // A toast is printed on the first screen after it appears and not again, where a phone
            // keeps it up for a few seconds.
            lock (Host.Toasts) for (; shownToasts < Host.Toasts.Count; shownToasts++) sb.AppendLine("toast: " + Quote(Host.Toasts[shownToasts]));
            // Each request is printed as granted; a person on a real phone may refuse it.
            for (; shownAsked < Host.AskedPermissions.Count; shownAsked++) sb.AppendLine("-- permission asked: " + Host.AskedPermissions[shownAsked] + " (granted)");
            lock (Host.OpenedIntents) for (; shownIntents < Host.OpenedIntents.Count; shownIntents++) sb.AppendLine("opened: " + Host.OpenedIntents[shownIntents].ToString().Replace("\r", "").Replace("\n", "\\n"));
            return sb.ToString();
        }

        static string Drawn(View v)
        {
            // A custom OnDraw is run on a Canvas, and only the text it collected in Texts is
            // shown, not pixels.
            var m = v.GetType().GetMethod("OnDraw", BindingFlags.Instance | BindingFlags.NonPublic);
            if (m == null || m.DeclaringType.Assembly == typeof(View).Assembly) return null;
            var c = new Android.Graphics.Canvas();
            v.HostDraw(c);
            return c.Texts.Count == 0 ? null : string.Join(" | ", c.Texts);
        }
    }
}
