// Stand-in for the Android platform: the layout and menu inflaters reading the app's Resources/layout and Resources/menu XML, and the attribute set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.StandIn
{
    public sealed class AttributeSet : Java.Lang.Object, IAttributeSet
    {
        readonly List<(string Ns, string Name, string Value)> items;
        internal AttributeSet(XElement e) { items = e.Attributes().Where(a => !a.IsNamespaceDeclaration).Select(a => (a.Name.NamespaceName, a.Name.LocalName, a.Value)).ToList(); }
        const string AndroidNs = "http://schemas.android.com/apk/res/android";
        internal string Android(string name) => items.FirstOrDefault(a => a.Ns == AndroidNs && a.Name == name).Value;
        internal string Get(string name, bool appFirst) =>
            (appFirst ? items.Where(a => a.Name == name).OrderBy(a => a.Ns == AndroidNs) : items.Where(a => a.Name == name && a.Ns == AndroidNs)).Select(a => a.Value).FirstOrDefault();
    }

    static class Inflater
    {
        static readonly Dictionary<string, XElement> files = new();
        static XElement Load(string path) { lock (files) { if (!files.TryGetValue(path, out var e)) files[path] = e = XDocument.Load(path).Root; return e; } }
        static string PathOf(int resource, string type)
        {
            var p = Host.ResourcePath(resource);
            if (p == null || !Host.ResourceName(resource).StartsWith(type + "/")) throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + resource.ToString("x") + " (" + Host.ResourceName(resource) + ") has no " + type + " file");
            return p;
        }

        internal static View Inflate(Context context, int resource, ViewGroup root, bool attachToRoot)
        {
            View view;
            // These framework ids give a bare TextView built in code, without the styling
            // Android's own layouts for them set.
            if (resource == Android.Resource.Layout.SimpleListItem1 || resource == Android.Resource.Layout.SimpleSpinnerDropDownItem || resource == Android.Resource.Layout.SimpleSpinnerItem)
                view = new TextView(context) { Id = Android.Resource.Id.Text1, Focusable = false };
            else
            {
                var e = Load(PathOf(resource, "layout"));
                if (e.Name.LocalName == "merge")
                {
                    if (root == null || !attachToRoot) throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                    Children(context, e, root);
                    return root;
                }
                view = Create(context, e, root);
                view.LayoutParameters = Params(root, new AttributeSet(e));
                if (view is ViewGroup g) Children(context, e, g);
                Finish(view);
            }
            view.LayoutParameters ??= Params(root, null);
            if (root != null && attachToRoot) { root.AddView(view); return root; }
            return view;
        }

        static void Children(Context context, XElement e, ViewGroup parent)
        {
            foreach (var c in e.Elements())
            {
                switch (c.Name.LocalName)
                {
                    // <requestFocus/> is skipped, so the parent does not take focus as it would on
                    // Android.
                    case "requestFocus": continue;
                    case "include":
                        var layout = (string)c.Attribute("layout");
                        // Inflated with attachToRoot false, so an included layout whose root is
                        // <merge> throws here, though Android accepts including one.
                        var v = Inflate(context, Host.ResourceId("layout", layout[(layout.IndexOf('/') + 1)..]), parent, false);
                        var a = new AttributeSet(c);
                        if (a.Android("id") is string id) v.Id = Id(id);
                        if (a.Android("visibility") is string vis) v.Visibility = Visibility(vis);
                        if (a.Android("layout_width") != null) v.LayoutParameters = Params(parent, a);
                        parent.AddView(v);
                        continue;
                }
                var attrs = new AttributeSet(c);
                var view = Create(context, c, parent);
                var p = Params(parent, attrs);
                if (view is ViewGroup g) Children(context, c, g);
                Finish(view);
                parent.AddView(view, p);
            }
        }

        static void Finish(View view)
        {
            if (view is Spinner s && view.Attributes is AttributeSet a && a.Android("entries") is string entries && Host.ResolveArray(entries) is string[] items)
                s.Adapter = new ArrayAdapter(view.Context, Android.Resource.Layout.SimpleSpinnerItem, items);
            if (view is ListView l && view.Attributes is AttributeSet b && b.Android("entries") is string e2 && Host.ResolveArray(e2) is string[] rows)
                l.Adapter = new ArrayAdapter(view.Context, Android.Resource.Layout.SimpleListItem1, rows);
        }

        static readonly string[] frameworkNamespaces = { "Android.Widget.", "Android.Views.", "Android.Webkit." };
        static View Create(Context context, XElement e, ViewGroup parent)
        {
            var tag = e.Name.LocalName;
            if (tag == "view") tag = (string)e.Attribute("class");
            var type = FindViewType(tag);
            var attrs = new AttributeSet(e);
            // An unknown tag falls back to a LinearLayout when it has children, else a plain View;
            // Android throws an InflateException instead.
            if (type == null)
                return e.HasElements ? new LinearLayout(context, attrs) : new View(context, attrs);
            var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            try
            {
                if (ctor != null) return (View)ctor.Invoke(new object[] { context, attrs });
                // Views lacking the (Context, IAttributeSet) constructor are still built through
                // their one-argument one, where Android's inflater fails.
                var v = (View)Activator.CreateInstance(type, context);
                v.Attributes = attrs;
                return v;
            }
            catch (TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
        }

        static readonly Dictionary<string, Type> types = new();
        internal static Type FindViewType(string tag)
        {
            lock (types)
            {
                if (types.TryGetValue(tag, out var t)) return t;
                var all = typeof(View).Assembly.GetTypes().Concat(Host.AppAssembly?.GetTypes() ?? Type.EmptyTypes).Where(x => typeof(View).IsAssignableFrom(x) && !x.IsAbstract);
                if (!tag.Contains('.')) t = all.FirstOrDefault(x => x.Name == tag && frameworkNamespaces.Any(n => x.FullName == n + tag));
                else
                {
                    var name = tag.StartsWith("com.") ? tag[4..] : tag;
                    t = all.FirstOrDefault(x => x.FullName == tag) ?? all.FirstOrDefault(x => string.Equals(x.FullName.Replace('+', '.'), name, StringComparison.OrdinalIgnoreCase));
                }
                return types[tag] = t;
            }
        }

        internal static int Id(string v)
        {
            if (v.StartsWith("@android:id/")) return Host.ResourceId("android:id", char.ToUpper(v[12]) + v[13..]);
            var name = v[(v.IndexOf('/') + 1)..];
            return Host.ResourceId("id", name) is int id && id != 0 ? id : Host.SyntheticId(name);
        }
        internal static ViewStates Visibility(string v) => v switch { "gone" => ViewStates.Gone, "invisible" => ViewStates.Invisible, _ => ViewStates.Visible };
        /// <summary>
        /// A missing size reads as wrap_content here, whereas Android throws when layout_width or
        /// layout_height is absent.
        /// </summary>
        internal static int Size(string v, Android.Content.Res.Resources res) => v switch { null => ViewGroup.LayoutParams.WrapContent, "match_parent" or "fill_parent" => ViewGroup.LayoutParams.MatchParent, "wrap_content" => ViewGroup.LayoutParams.WrapContent, _ => (int)res.Dimension(v) };
        static readonly Dictionary<string, GravityFlags> gravities = new()
        {
            ["top"] = GravityFlags.Top, ["bottom"] = GravityFlags.Bottom, ["left"] = GravityFlags.Left, ["right"] = GravityFlags.Right, ["start"] = GravityFlags.Start, ["end"] = GravityFlags.End,
            ["center"] = GravityFlags.Center, ["center_vertical"] = GravityFlags.CenterVertical, ["center_horizontal"] = GravityFlags.CenterHorizontal,
            ["fill"] = GravityFlags.Fill, ["fill_vertical"] = GravityFlags.FillVertical, ["fill_horizontal"] = GravityFlags.FillHorizontal,
        };
        internal static GravityFlags Gravity(string v) => v.Split('|').Aggregate(GravityFlags.NoGravity, (acc, p) => acc | gravities.GetValueOrDefault(p.Trim()));

        static ViewGroup.LayoutParams Params(ViewGroup parent, AttributeSet a)
        {
            var p = parent?.HostDefaultLayoutParams() ?? new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            if (a == null) return p;
            var res = Host.Resources;
            p.Width = Size(a.Android("layout_width"), res);
            p.Height = Size(a.Android("layout_height"), res);
            if (p is ViewGroup.MarginLayoutParams m)
            {
                if (a.Android("layout_margin") is string all) { var x = (int)res.Dimension(all); m.SetMargins(x, x, x, x); }
                // Start and end margins land on left and right whatever the layout direction, and
                // per-side margins are still read when layout_margin is set, though on Android
                // layout_margin overrides them.
                foreach (var (attr, set) in new (string, Action<int>)[] { ("layout_marginLeft", v => m.LeftMargin = v), ("layout_marginStart", v => m.LeftMargin = v), ("layout_marginTop", v => m.TopMargin = v), ("layout_marginRight", v => m.RightMargin = v), ("layout_marginEnd", v => m.RightMargin = v), ("layout_marginBottom", v => m.BottomMargin = v) })
                    if (a.Android(attr) is string s) set((int)res.Dimension(s));
            }
            if (p is LinearLayout.LayoutParams l)
            {
                if (a.Android("layout_weight") is string w) l.Weight = float.Parse(res.Resolve(w), System.Globalization.CultureInfo.InvariantCulture);
                if (a.Android("layout_gravity") is string g) l.Gravity = Gravity(g);
            }
            if (p is FrameLayout.LayoutParams f && a.Android("layout_gravity") is string fg) f.Gravity = Gravity(fg);
            return p;
        }

        internal static void InflateMenu(Context context, int menuRes, IMenu menu)
        {
            // Items inside submenus are flattened into this one menu, unlike Android, which builds
            // submenus.
            foreach (var e in Load(PathOf(menuRes, "menu")).Descendants().Where(x => x.Name.LocalName == "item"))
            {
                var a = new AttributeSet(e);
                var item = new MenuItem(a.Android("id") is string id ? Id(id) : 0, context.Resources.Resolve(a.Android("title")) ?? "");
                item.IsCheckable = a.Android("checkable") == "true";
                item.SetChecked(a.Android("checked") == "true");
                item.IsVisible = a.Android("visible") != "false";
                item.IsEnabled = a.Android("enabled") != "false";
                var actionView = a.Get("actionViewClass", true);
                // An item with id action_search gets a SearchView even without actionViewClass,
                // which Android does not supply.
                if (actionView == null && Host.ResourceName(item.ItemId) == "id/action_search") actionView = "androidx.appcompat.widget.SearchView";
                if (actionView != null) { var v = (View)Activator.CreateInstance(FindViewType(actionView), context); v.Id = item.ItemId; item.ActionView = v; }
                ((Menu)menu).Items.Add(item);
            }
        }
    }

    public class InflateException : Java.Lang.RuntimeException { public InflateException(string message) : base(message) { } }

    sealed class Menu : Java.Lang.Object, IMenu
    {
        internal readonly List<MenuItem> Items = new();
        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
    }
    sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        internal MenuItem(int id, string title) { ItemId = id; Title = title; }
        internal string Title;
        internal int Icon;
        internal bool IsCheckable, IsVisible = true, IsEnabled = true;
        public int ItemId { get; }
        public bool IsChecked { get; private set; }
        public View ActionView { get; internal set; }
        public IMenuItem SetChecked(bool @checked) { IsChecked = @checked; return this; }
        public IMenuItem SetIcon(int iconRes) { Icon = iconRes; return this; }
    }
}
