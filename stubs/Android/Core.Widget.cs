// Stand-in for the Android platform: Android.Widget (text views, buttons, layouts, adapter views, toasts) and Android.Text.TextChangedEventArgs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.StandIn;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Text
{
    /// <summary>
    /// Imitates Android widgets. Text views store text and raise TextChanged on every set, and
    /// compound buttons toggle and let a RadioGroup parent clear sibling radio buttons. Layouts
    /// convert other layout params to their own type, adapter views build children from adapters
    /// and post spinner selection through Host, and toasts are recorded in Host.Toasts.
    /// </summary>
    public class TextChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Discards start, before and after, which the platform class exposes as Start, BeforeCount
        /// and AfterCount.
        /// </summary>
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after) { Text = text; }
        public IEnumerable<char> Text { get; }
    }
}

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }
    public enum ToastLength { Short = 0, Long = 1 }

    public class TextView : View
    {
        string text = "";
        Java.Lang.ICharSequence formatted;
        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (!(attrs is AttributeSet a)) return;
            if (a.Android("text") is string t) text = context.Resources.Resolve(t);
            if (a.Android("hint") is string h) Hint = context.Resources.Resolve(h);
            if (a.Android("gravity") is string g) Gravity = Inflater.Gravity(g);
            if (a.Android("inputType") is string it) InputType = (InputTypes)it.Split('|').Aggregate(0, (acc, p) => acc | inputTypes.GetValueOrDefault(p.Trim()));
            if (a.Android("editable") == "false" || a.Android("enabled") == "false") Focusable = false;
        }
        static readonly Dictionary<string, int> inputTypes = new() { ["none"] = 0, ["text"] = 1, ["textMultiLine"] = 131073, ["number"] = 2, ["numberDecimal"] = 8194, ["numberSigned"] = 4098, ["phone"] = 3, ["textEmailAddress"] = 33, ["textPassword"] = 129 };
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        public string Text { get => text; set => SetTextCore(value, null); }
        public Java.Lang.ICharSequence TextFormatted { get => formatted ?? new Java.Lang.String(text); set => SetTextCore(value?.ToString(), value); }
        public string Hint { get; set; }
        public Java.Lang.ICharSequence HintFormatted { get => Hint == null ? null : new Java.Lang.String(Hint); set => Hint = value?.ToString(); }
        public virtual GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;
        public virtual InputTypes InputType { get; set; }
        public event EventHandler<TextChangedEventArgs> TextChanged;
        void SetTextCore(string value, Java.Lang.ICharSequence f)
        {
            value ??= "";
            var old = text;
            text = value; formatted = f;
            TextChanged?.Invoke(this, new TextChangedEventArgs(value, 0, old.Length, value.Length));
        }
        public void SetText(int resid) => Text = Resources.GetString(resid);
        internal override string ScreenText => Text;
        /// <summary>
        /// These setters are empty here, so min width, select-all, text appearance and text colour
        /// have no effect, unlike on Android.
        /// </summary>
        public virtual void SetMinWidth(int minPixels) { }
        public virtual void SetSelectAllOnFocus(bool selectAllOnFocus) { }
        public virtual void SetTextAppearance(Context context, int resId) { }
        public virtual void SetTextAppearance(int resId) { }
        public virtual void SetTextColor(Color color) { }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : this(context, null) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var a = attrs as AttributeSet;
            Focusable = a?.Android("focusable") != "false" && a?.Android("editable") != "false" && a?.Android("enabled") != "false";
            FocusableInTouchMode = Focusable && a?.Android("focusableInTouchMode") != "false";
            if (a?.Android("inputType") == null) InputType = (InputTypes)1;
        }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
    }
    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
    }
    public abstract class CompoundButton : Button
    {
        bool isChecked;
        public CompoundButton(Context context) : base(context) { }
        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { if (attrs is AttributeSet a && a.Android("checked") == "true") isChecked = true; }
        public CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public virtual bool Checked
        {
            get => isChecked;
            set { if (isChecked == value) return; isChecked = value; CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value)); (Parent as RadioGroup)?.ChildChecked(this); }
        }
        public virtual void Toggle() => Checked = !Checked;
        /// <summary>
        /// Always returns true, whereas Android toggles and then returns whether a click listener
        /// handled the click.
        /// </summary>
        public override bool PerformClick() { Toggle(); base.PerformClick(); return true; }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; } public bool IsChecked { get; } }
    }
    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public override void Toggle() { if (!Checked) Checked = true; }
    }
    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { if (attrs is AttributeSet a && a.Android("src") is string src && src.StartsWith("@drawable/")) ImageResource = Host.ResourceId("drawable", src[10..]); }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        internal int ImageResource;
        public virtual void SetImageResource(int resId) { ImageResource = resId; }
    }
    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Focusable = true; }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = true; }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (!(attrs is AttributeSet a)) return;
            if (a.Android("orientation") == "vertical") Orientation = Orientation.Vertical;
            if (a.Android("gravity") is string g) Gravity = Inflater.Gravity(g);
        }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }
        public virtual Orientation Orientation { get; set; }
        public virtual GravityFlags Gravity { get; set; }
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            Orientation == Orientation.Horizontal ? new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent) : new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams p) : base(p) { if (p is LayoutParams l) { Weight = l.Weight; Gravity = l.Gravity; } }
            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
            public float Weight { get; set; }
        }
    }
    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context) { Orientation = Orientation.Vertical; }
        public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs) { Orientation = Orientation.Vertical; }
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);
        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int w, int h) : base(w, h) { }
            public LayoutParams(ViewGroup.LayoutParams p) : base(p) { Width = MatchParent; }
        }
    }
    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context) { }
        public TableRow(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);
        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams() : base(MatchParent, WrapContent) { }
            public LayoutParams(int w, int h) : base(w, h) { }
            public LayoutParams(int w, int h, float initWeight) : base(w, h, initWeight) { }
            public LayoutParams(ViewGroup.LayoutParams p) : base(p) { }
            public int Column { get; set; } = -1;
            public int Span { get; set; } = 1;
        }
    }
    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { Orientation = Orientation.Vertical; }
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { Orientation = Orientation.Vertical; }
        internal void ChildChecked(CompoundButton b)
        {
            if (!b.Checked) return;
            foreach (var r in Children.OfType<RadioButton>()) if (r != b) r.Checked = false;
        }
    }
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs) { }
        protected override bool CheckLayoutParams(ViewGroup.LayoutParams p) => p is LayoutParams;
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
        protected override ViewGroup.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams p) => new LayoutParams(p);
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public LayoutParams(ViewGroup.LayoutParams p) : base(p) { if (p is LayoutParams f) Gravity = f.Gravity; }
            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
        }
    }
    /// <summary>
    /// Accepts any number of children, while Android's ScrollView throws IllegalStateException when
    /// a second direct child is added.
    /// </summary>
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context) { }
        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class AbsoluteLayout : ViewGroup
    {
        public AbsoluteLayout(Context context) : base(context) { }
        public AbsoluteLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }
    public interface IListAdapter : IAdapter { bool IsEnabled(int position); }
    public interface ISpinnerAdapter : IAdapter { }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal event Action DataChanged;
        public BaseAdapter() { }
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual bool IsEnabled(int position) => true;
        public virtual void NotifyDataSetChanged() => DataChanged?.Invoke();
    }
    public abstract class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter() { }
        public abstract T this[int position] { get; }
    }
    public class ArrayAdapter : BaseAdapter
    {
        readonly Context context;
        readonly int resource;
        readonly List<object> items;
        public ArrayAdapter(Context context, int textViewResourceId, IList objects) { this.context = context; resource = textViewResourceId; items = objects.Cast<object>().ToList(); }
        public override int Count => items.Count;
        public override long GetItemId(int position) => position;
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(context).Inflate(resource, parent, false);
            var tv = view as TextView ?? view.FindViewById<TextView>(Android.Resource.Id.Text1);
            tv.Text = items[position]?.ToString();
            return view;
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        int selected = -1, notified = -1;
        bool pendingNotify;
        public AdapterView(Context context) : base(context) { }
        public AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        internal abstract IAdapter RawAdapter { get; }
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public virtual int SelectedItemPosition => selected;
        public virtual void SetSelection(int position) { selected = position; if (this is AbsSpinner) ScheduleSelectionNotify(); }
        internal void AdapterChanged(BaseAdapter old)
        {
            if (old != null) old.DataChanged -= DataSetChanged;
            if (RawAdapter is BaseAdapter b) b.DataChanged += DataSetChanged;
            DataSetChanged();
        }
        internal virtual void DataSetChanged()
        {
            if (!(this is AbsSpinner)) return;
            int count = RawAdapter?.Count ?? 0;
            if (count == 0) selected = -1; else if (selected < 0 || selected >= count) selected = 0;
            ScheduleSelectionNotify();
        }
        void ScheduleSelectionNotify()
        {
            if (pendingNotify) return;
            pendingNotify = true;
            Host.Post(() =>
            {
                pendingNotify = false;
                if (selected == notified) return;
                notified = selected;
                // Passes null as the selected view, where Android passes the view shown for that
                // row.
                if (selected >= 0) ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, selected, RawAdapter.GetItemId(selected)));
            });
        }
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }
        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
        }
        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; } public View View { get; } public int Position { get; } public long Id { get; }
        }
    }
    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        public AdapterView(Context context) : base(context) { }
        public AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        public abstract T Adapter { get; set; }
        internal override IAdapter RawAdapter => Adapter;
    }
    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        IListAdapter adapter;
        public AbsListView(Context context) : base(context) { }
        public AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public override IListAdapter Adapter { get => adapter; set { var old = adapter as BaseAdapter; adapter = value; AdapterChanged(old); } }
        /// <summary>
        /// Inflates every row with a null convertView and adds each one as a child, so ChildCount
        /// equals the adapter Count. Android creates only visible rows, recycles them, and rejects
        /// AddView on adapter views.
        /// </summary>
        internal override void DataSetChanged()
        {
            base.DataSetChanged();
            RemoveAllViews();
            if (adapter != null)
                for (int i = 0; i < adapter.Count; i++) AddView(adapter.GetView(i, null, this));
        }
    }
    public class ListView : AbsListView
    {
        Drawable divider;
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// Defaults to a gray ColorDrawable and DividerHeight to 1, instead of the theme's divider
        /// and its height.
        /// </summary>
        public virtual Drawable Divider { get => divider ??= new ColorDrawable(Color.Gray); set => divider = value; }
        public virtual int DividerHeight { get; set; } = 1;
    }
    public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        ISpinnerAdapter adapter;
        public AbsSpinner(Context context) : base(context) { }
        public AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public override ISpinnerAdapter Adapter { get => adapter; set { var old = adapter as BaseAdapter; adapter = value; AdapterChanged(old); } }
    }
    public class Spinner : AbsSpinner
    {
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Toast : Java.Lang.Object
    {
        readonly string text;
        Toast(string text) { this.text = text; }
        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.Resources.GetString(resId));
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
        public static Toast MakeText(Context context, Java.Lang.ICharSequence text, ToastLength duration) => new Toast(text?.ToString());
        /// <summary>
        /// Records the text in Host.Toasts under a lock instead of showing it, and the duration
        /// given to MakeText is dropped.
        /// </summary>
        public virtual void Show() { lock (Host.Toasts) Host.Toasts.Add(text); }
    }
}
