// Stand-in for the AndroidX preference library: preferences kept in the default SharedPreferences and preference screens built from xml/ resources.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.StandIn;
using Android.Views;
using Android.Widget;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace AndroidX.Preference
{
    public class Preference : Java.Lang.Object
    {
        internal string DefaultString;
        TextView summaryView;
        public Preference(Context context) { Context = context; }
        public Context Context { get; }
        public string Key { get; set; }
        public string Title { get; set; }
        public string Summary { get; set; }
        public ISharedPreferences SharedPreferences => PreferenceManager.GetDefaultSharedPreferences(Context);
        public void SetDefaultValue(Java.Lang.Object defaultValue) => DefaultString = defaultValue?.ToString();

        internal virtual void SetAttribute(string name, string value)
        {
            switch (name)
            {
                case "key": Key = value; break;
                case "title": Title = Host.ResolveString(value); break;
                case "summary": Summary = Host.ResolveString(value); break;
                case "defaultValue": DefaultString = Host.ResolveString(value); break;
            }
        }
        internal virtual void PersistDefault(ISharedPreferences prefs, ISharedPreferencesEditor editor) { }
        internal virtual string ShownSummary => Summary;
        internal virtual void OnClick() { }
        internal virtual View CreateView(Context context)
        {
            var row = new LinearLayout(context) { Orientation = Orientation.Vertical };
            row.AddView(TitleView(new TextView(context)));
            SummaryView(row);
            foreach (var v in new View[] { row, row.GetChildAt(0), summaryView }) v.Click += (s, e) => OnClick();
            return row;
        }
        internal T TitleView<T>(T v) where T : TextView { v.Text = Title ?? ""; return v; }
        internal void SummaryView(LinearLayout row) { row.AddView(summaryView = new TextView(row.Context)); UpdateSummary(); }
        internal void UpdateSummary()
        {
            if (summaryView == null) return;
            summaryView.Text = ShownSummary ?? "";
            summaryView.Visibility = summaryView.Text == "" ? ViewStates.Gone : ViewStates.Visible;
        }
        internal void Persist(Action<ISharedPreferencesEditor> put)
        {
            var editor = SharedPreferences.Edit();
            put(editor);
            editor.Apply();
            UpdateSummary();
        }
        internal static Preference Inflate(Context context, XElement e)
        {
            var name = e.Name.LocalName[(e.Name.LocalName.LastIndexOf('.') + 1)..];
            // An element whose class is not defined in this stub becomes a plain Preference,
            // whereas AndroidX fails the inflation with an InflateException.
            var type = typeof(Preference).Assembly.GetType("AndroidX.Preference." + name) ?? typeof(Preference);
            var p = (Preference)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { context }, null);
            foreach (var a in e.Attributes().Where(a => !a.IsNamespaceDeclaration)) p.SetAttribute(a.Name.LocalName, a.Value);
            if (p is PreferenceGroup g) foreach (var c in e.Elements()) g.AddPreference(Inflate(context, c));
            return p;
        }
    }

    public abstract class PreferenceGroup : Preference
    {
        internal readonly List<Preference> Children = new();
        protected PreferenceGroup(Context context) : base(context) { }
        public bool AddPreference(Preference preference) { Children.Add(preference); return true; }
        /// <summary>
        /// Unlike AndroidX, the group does not match its own key and a null key is not rejected; it
        /// returns the first descendant, in depth-first order, whose key equals the one given, null
        /// included.
        /// </summary>
        public Java.Lang.Object FindPreference(string key)
        {
            foreach (var c in Children)
                if (c.Key == key) return c;
                else if (c is PreferenceGroup g && g.FindPreference(key) is Java.Lang.Object f) return f;
            return null;
        }
        internal override void PersistDefault(ISharedPreferences prefs, ISharedPreferencesEditor editor) { foreach (var c in Children) c.PersistDefault(prefs, editor); }
        internal override View CreateView(Context context)
        {
            var group = new LinearLayout(context) { Orientation = Orientation.Vertical };
            if (!string.IsNullOrEmpty(Title)) group.AddView(TitleView(new TextView(context)));
            foreach (var c in Children) group.AddView(c.CreateView(context));
            return group;
        }
    }
    public class PreferenceCategory : PreferenceGroup { public PreferenceCategory(Context context) : base(context) { } }
    public sealed class PreferenceScreen : PreferenceGroup { internal PreferenceScreen(Context context) : base(context) { } }

    public abstract class TwoStatePreference : Preference
    {
        CompoundButton button;
        protected TwoStatePreference(Context context) : base(context) { }
        public bool Checked
        {
            get => SharedPreferences.GetBoolean(Key, DefaultString == "true");
            set { if (value != Checked) Persist(e => e.PutBoolean(Key, value)); if (button != null) button.Checked = value; }
        }
        internal override void PersistDefault(ISharedPreferences prefs, ISharedPreferencesEditor editor)
        {
            if (Key != null && DefaultString != null && !prefs.Contains(Key)) editor.PutBoolean(Key, DefaultString == "true");
        }
        internal abstract CompoundButton CreateButton(Context context);
        internal override View CreateView(Context context)
        {
            var row = new LinearLayout(context) { Orientation = Orientation.Vertical };
            button = CreateButton(context);
            TitleView(button).Checked = Checked;
            button.CheckedChange += (s, e) => Checked = e.IsChecked;
            row.AddView(button);
            SummaryView(row);
            return row;
        }
    }
    public class SwitchPreferenceCompat : TwoStatePreference
    {
        public SwitchPreferenceCompat(Context context) : base(context) { }
        internal override CompoundButton CreateButton(Context context) => new Switch(context);
    }

    public abstract class DialogPreference : Preference
    {
        protected DialogPreference(Context context) : base(context) { }
        public string DialogTitle { get; set; }
        internal override void SetAttribute(string name, string value)
        {
            if (name == "dialogTitle") DialogTitle = Host.ResolveString(value); else base.SetAttribute(name, value);
        }
        internal override void PersistDefault(ISharedPreferences prefs, ISharedPreferencesEditor editor)
        {
            if (Key != null && DefaultString != null && !prefs.Contains(Key)) editor.PutString(Key, DefaultString);
        }
        internal void ShowDialog(Func<AlertDialog.Builder, AlertDialog.Builder> fill) =>
            fill(new AlertDialog.Builder(Context).SetTitle(DialogTitle ?? Title)).SetNegativeButton("Cancel", null).Create().Show();
    }

    public class ListPreference : DialogPreference
    {
        string[] entries = Array.Empty<string>(), entryValues = Array.Empty<string>();
        public ListPreference(Context context) : base(context) { }
        public void SetEntries(string[] entries) => this.entries = entries;
        public void SetEntryValues(string[] entryValues) => this.entryValues = entryValues;
        public string Value { get => SharedPreferences.GetString(Key, DefaultString); set => Persist(e => e.PutString(Key, value)); }
        public string Entry { get { var i = FindIndexOfValue(Value); return i >= 0 && i < entries.Length ? entries[i] : null; } }
        public int FindIndexOfValue(string value) => Array.IndexOf(entryValues, value);
        internal override void SetAttribute(string name, string value)
        {
            if (name == "entries") entries = Host.ResolveArray(value);
            else if (name == "entryValues") entryValues = Host.ResolveArray(value);
            else base.SetAttribute(name, value);
        }
        /// <summary>
        /// With no summary the chosen entry is shown, which AndroidX does only when a simple
        /// summary provider is set; a %s in the summary is replaced by the entry.
        /// </summary>
        internal override string ShownSummary => Summary?.Replace("%s", Entry) ?? Entry;
        internal override void OnClick() => ShowDialog(b => b.SetSingleChoiceItems(entries, FindIndexOfValue(Value), (s, e) => { Value = entryValues[e.Which]; ((IDialogInterface)s).Dismiss(); }));
    }

    public class EditTextPreference : DialogPreference
    {
        public EditTextPreference(Context context) : base(context) { }
        public string Text { get => SharedPreferences.GetString(Key, DefaultString); set => Persist(e => e.PutString(Key, value)); }
        /// <summary>
        /// Likewise the stored text is shown when no summary is set, which AndroidX does only with
        /// a simple summary provider.
        /// </summary>
        internal override string ShownSummary => Summary ?? Text;
        internal override void OnClick()
        {
            var edit = new EditText(Context) { Text = Text ?? "" };
            ShowDialog(b => b.SetView(edit).SetPositiveButton("OK", (s, e) => Text = edit.Text));
        }
    }

    public class PreferenceManager : Java.Lang.Object
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => context.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
        public static void SetDefaultValues(Context context, int resId, bool readAgain)
        {
            var done = context.GetSharedPreferences("_has_set_default_values", FileCreationMode.Private);
            if (!readAgain && done.GetBoolean("_has_set_default_values", false)) return;
            PersistDefaults(Inflate(context, resId));
            done.Edit().PutBoolean("_has_set_default_values", true).Apply();
        }
        internal static PreferenceScreen Inflate(Context context, int resId) => (PreferenceScreen)Preference.Inflate(context, XElement.Load(Host.ResourcePath(resId)));
        internal static void PersistDefaults(Preference root)
        {
            var prefs = GetDefaultSharedPreferences(root.Context);
            var editor = prefs.Edit();
            root.PersistDefault(prefs, editor);
            editor.Apply();
        }
    }

    public abstract class PreferenceFragmentCompat : AndroidX.Fragment.App.Fragment
    {
        public PreferenceScreen PreferenceScreen { get; set; }
        public abstract void OnCreatePreferences(Bundle savedInstanceState, string rootKey);
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            OnCreatePreferences(savedInstanceState, Arguments?.GetString("androidx.preference.PreferenceFragmentCompat.PREFERENCE_ROOT"));
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if (PreferenceScreen == null) return new LinearLayout(Context);
            PreferenceManager.PersistDefaults(PreferenceScreen);
            return PreferenceScreen.CreateView(Context);
        }
        public void SetPreferencesFromResource(int preferencesResId, string key)
        {
            var screen = PreferenceManager.Inflate(Context, preferencesResId);
            // A key that names no preference leaves PreferenceScreen null, so the view comes out
            // empty, and one naming something other than a screen throws InvalidCastException;
            // AndroidX throws IllegalArgumentException in both cases.
            PreferenceScreen = key == null ? screen : (PreferenceScreen)screen.FindPreference(key);
        }
        public Java.Lang.Object FindPreference(string key) => PreferenceScreen?.FindPreference(key);
    }
}
