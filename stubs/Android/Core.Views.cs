// Stand-in for the Android platform: Android.Views and Android.Views.InputMethods (view tree, inflaters, menus).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.StandIn;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    /// <summary>
    /// Imitates the Android view tree without a real window, measure pass or layout resources:
    /// views read a few XML attributes, groups keep children in a list and fix up their layout
    /// params, and focus and inflation go through Host and Inflater.
    /// </summary>
    public class ContextThemeWrapper : ContextWrapper { }

    [Flags] public enum GravityFlags { NoGravity = 0, Top = 48, Bottom = 80, Left = 3, Right = 5, Start = 8388611, End = 8388613, Center = 17, CenterVertical = 16, CenterHorizontal = 1, FillHorizontal = 7, FillVertical = 112, Fill = 119 }
    public enum LayerType { Software = 1 }
    public enum LayoutDirection { Ltr = 0, Rtl = 1, Inherit = 2, Locale = 3 }
    public enum TextDirection { Inherit = 0, FirstStrong = 1, AnyRtl = 2, Ltr = 3, Rtl = 4, Locale = 5 }
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        /// <summary>
        /// Never raised in this stub, while Android raises it when a view in the tree scrolls.
        /// </summary>
        public event EventHandler ScrollChanged;
    }

    public class View : Java.Lang.Object
    {
        internal IAttributeSet Attributes;
        ViewTreeObserver observer;
        LayoutDirection layoutDirection;
        public View(Context context) { Context = context; }
        /// <summary>
        /// Reads only the listed android: attributes and ignores styles and all other attributes,
        /// which Android applies through its style system.
        /// </summary>
        public View(Context context, IAttributeSet attrs) : this(context)
        {
            Attributes = attrs;
            if (!(attrs is AttributeSet a)) return;
            if (a.Android("id") is string id) Id = Inflater.Id(id);
            if (a.Android("visibility") is string vis) Visibility = Inflater.Visibility(vis);
            if (a.Android("enabled") is string en) Enabled = en == "true";
            if (a.Android("focusable") is string fo) Focusable = fo == "true";
            if (a.Android("focusableInTouchMode") is string ft) FocusableInTouchMode = ft == "true";
            if (a.Android("tag") is string tag) Tag = context.Resources.Resolve(tag);
            if (a.Android("layoutDirection") is string ld) layoutDirection = ld == "rtl" ? LayoutDirection.Rtl : ld == "ltr" ? LayoutDirection.Ltr : LayoutDirection.Inherit;
            if (a.Android("textDirection") is string td) TextDirection = Enum.TryParse<TextDirection>(td.Replace("_", ""), true, out var t) ? t : TextDirection.Inherit;
            if (a.Android("background") is string bg && bg.StartsWith("@drawable/")) BackgroundResource = Host.ResourceId("drawable", bg[10..]);
        }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs) { }

        public Context Context { get; }
        public Resources Resources => Context.Resources;
        public virtual int Id { get; set; } = -1;
        public Java.Lang.Object Tag { get; set; }
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public virtual bool Focusable { get; set; }
        public virtual bool FocusableInTouchMode { get; set; }
        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
        public IViewParent Parent { get; internal set; }
        /// <summary>
        /// Android returns the size found by layout, or 0 before layout. This stub derives the size
        /// instead: a positive LayoutParams width wins, then the parent's width, and a view with no
        /// parent gives 1080.
        /// </summary>
        public int Width => LayoutParameters is { Width: > 0 } lp ? lp.Width : (Parent as View)?.Width ?? 1080;
        /// <summary>
        /// A positive height wins and MatchParent takes the parent's height. Otherwise a root gives
        /// 1920 and a child gives 600, so a WrapContent child is 600 tall.
        /// </summary>
        public int Height => LayoutParameters is { Height: > 0 } lp ? lp.Height : LayoutParameters?.Height == ViewGroup.LayoutParams.MatchParent && Parent is View p ? p.Height : Parent == null ? 1920 : 600;
        public int ScrollX { get; set; }
        public int ScrollY { get; set; }
        public virtual LayoutDirection LayoutDirection { get => layoutDirection; set => layoutDirection = value; }
        public virtual TextDirection TextDirection { get; set; }
        public ViewTreeObserver ViewTreeObserver => observer ??= new ViewTreeObserver();
        /// <summary>
        /// Always null here, while on Android an attached view returns its window's token.
        /// </summary>
        public IBinder WindowToken => null;
        internal int BackgroundResource;

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        internal bool HasClickHandler => Click != null;
        internal bool HasLongClickHandler => LongClick != null;
        public virtual bool PerformClick() { if (Click == null) return false; Click(this, EventArgs.Empty); return true; }
        public virtual bool PerformLongClick() { if (LongClick == null) return false; LongClick(this, new LongClickEventArgs(true)); return true; }

        public View FindViewById(int id) => FindViewTraversal(id);
        public T FindViewById<T>(int id) where T : View => FindViewTraversal(id) as T;
        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;
        public View FindFocus() { for (var v = Host.Focused; v != null; v = v.Parent as View) if (v == this) return Host.Focused; return null; }
        public bool IsFocused => Host.Focused == this;
        public bool RequestFocus()
        {
            if (Visibility != ViewStates.Visible || !Enabled) return false;
            if (Focusable)
            {
                var old = Host.Focused;
                if (old == this) return true;
                Host.Focused = this;
                old?.FocusChange?.Invoke(old, new FocusChangeEventArgs(false));
                FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
                return true;
            }
            return this is ViewGroup g && g.Children.Any(c => c.RequestFocus());
        }

        public static View Inflate(Context context, int resource, ViewGroup root) => LayoutInflater.From(context).Inflate(resource, root);
        /// <summary>
        /// Empty here, so OnDraw runs only through HostDraw, while Android schedules a redraw that
        /// calls OnDraw.
        /// </summary>
        public virtual void Invalidate() { }
        protected virtual void OnDraw(Canvas canvas) { }
        internal void HostDraw(Canvas canvas) => OnDraw(canvas);
        internal virtual string ScreenText => null;
        protected virtual IParcelable OnSaveInstanceState() => null;
        protected virtual void OnRestoreInstanceState(IParcelable state) { }
        public virtual void SetBackgroundColor(Color color) { }
        public virtual void SetLayerType(LayerType layerType, Paint paint) { }
        public virtual void SetPadding(int left, int top, int right, int bottom) { }
        public virtual void SetPaddingRelative(int start, int top, int end, int bottom) { }

        public class LongClickEventArgs : EventArgs { public LongClickEventArgs(bool handled) { Handled = handled; } public bool Handled { get; set; } }
        public class TouchEventArgs : EventArgs { public TouchEventArgs(bool handled) { Handled = handled; } public bool Handled { get; set; } }
        public class FocusChangeEventArgs : EventArgs { public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; } public bool HasFocus { get; } }
    }

    public abstract class ViewGroup : View, IViewParent
    {
        internal readonly List<View> Children = new();
        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs) { }
        IViewParent IViewParent.Parent => Parent;
        internal virtual IEnumerable<View> ScreenChildren => Children;
        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept) { }
        public virtual int ChildCount => Children.Count;
        public virtual View GetChildAt(int index) => index >= 0 && index < Children.Count ? Children[index] : null;
        public virtual void AddView(View child) => AddView(child, -1, child.LayoutParameters);
        public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters);
        public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);
        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            if (child.Parent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.LayoutParameters = @params == null ? GenerateDefaultLayoutParams() : CheckLayoutParams(@params) ? @params : GenerateLayoutParams(@params);
            if (index < 0 || index > Children.Count) Children.Add(child); else Children.Insert(index, child);
            child.Parent = this;
        }
        public virtual void RemoveAllViews() { foreach (var c in Children) c.Parent = null; Children.Clear(); }
        public virtual void RemoveView(View view) { if (Children.Remove(view)) view.Parent = null; }
        public virtual void RemoveViewAt(int index) { var c = Children[index]; Children.RemoveAt(index); c.Parent = null; }
        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (var c in Children) { var v = c.FindViewTraversal(id); if (v != null) return v; }
            return null;
        }
        protected virtual bool CheckLayoutParams(LayoutParams p) => p != null;
        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        protected virtual LayoutParams GenerateLayoutParams(LayoutParams p) => p;
        internal LayoutParams HostDefaultLayoutParams() => GenerateDefaultLayoutParams();
        internal LayoutParams HostLayoutParams(LayoutParams p) => CheckLayoutParams(p) ? p : GenerateLayoutParams(p);

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) { Width = source.Width; Height = source.Height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams m) { LeftMargin = m.LeftMargin; TopMargin = m.TopMargin; RightMargin = m.RightMargin; BottomMargin = m.BottomMargin; }
            }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }
    }

    public abstract class LayoutInflater : Java.Lang.Object
    {
        protected LayoutInflater(Context context) { Context = context; }
        public virtual Context Context { get; }
        public static LayoutInflater From(Context context) => new StandInLayoutInflater(context);
        public virtual View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot) => Inflater.Inflate(Context, resource, root, attachToRoot);
        sealed class StandInLayoutInflater : LayoutInflater { public StandInLayoutInflater(Context context) : base(context) { } }
    }

    public interface IMenu : IJavaObject
    {
        IMenuItem FindItem(int id);
    }
    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        bool IsChecked { get; }
        View ActionView { get; }
        IMenuItem SetChecked(bool @checked);
        IMenuItem SetIcon(int iconRes);
    }
    public class MenuInflater : Java.Lang.Object
    {
        readonly Context context;
        public MenuInflater(Context context) { this.context = context; }
        public virtual void Inflate(int menuRes, IMenu menu) => Inflater.InflateMenu(context, menuRes, menu);
    }
}

namespace Android.Views.InputMethods
{
    [Flags] public enum HideSoftInputFlags { }
    public sealed class InputMethodManager : Java.Lang.Object
    {
        /// <summary>
        /// Always true, with the token and flags ignored, while Android returns false when the
        /// request could not be made.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => true;
    }
}
