// Stand-in for the Android platform: Android.App (activities, application, dialogs) and the AndroidX activity/appcompat/fragment/drawer/cardview libraries.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.StandIn;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Application : ContextWrapper
    {
        internal static Application Instance = new Application();
        public Application() { }
        public static Context Context => Instance;
    }

    public class Activity : Android.Views.ContextThemeWrapper
    {
        internal readonly FrameLayout Content;
        internal Android.StandIn.Menu OptionsMenu;
        internal int State;
        internal bool Finished;
        internal Activity Caller;
        internal int RequestCode = -1;
        internal Action<Result, Intent> ResultCallback;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        string title;
        public Activity() { Content = new FrameLayout(this) { Id = 16908290 }; }
        public Intent Intent { get; set; }
        public Application Application => Application.Instance;
        public virtual View CurrentFocus => Content.FindFocus();
        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public virtual MenuInflater MenuInflater => new MenuInflater(this);
        public virtual string Title { get => title ??= Host.ActivityLabel(GetType()); set { title = value; OnTitleChanged(value); } }
        internal virtual void OnTitleChanged(string value) { }
        public override Android.Content.Context ApplicationContext => Application;
        public T FindViewById<T>(int id) where T : View => Content.FindViewById<T>(id);
        public View FindViewById(int id) => Content.FindViewById(id);
        public virtual void SetContentView(int layoutResID) { Content.RemoveAllViews(); LayoutInflater.Inflate(layoutResID, Content, true); }
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnBackPressed() => Host.Finish(this);
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void InvalidateOptionsMenu() => Host.Post(() => { if (State > 0) Host.BuildMenu(this); });
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }
        /// <summary>
        /// Always false in this stub, whereas Android returns true after the user has denied the
        /// permission without choosing not to be asked again.
        /// </summary>
        public virtual bool ShouldShowRequestPermissionRationale(string permission) => false;
        public void RequestPermissions(string[] permissions, int requestCode) => Host.RequestPermissions(this, permissions, requestCode);
        public virtual void Recreate() => Host.Post(() => Host.Recreate(this));
        public void RunOnUiThread(Java.Lang.IRunnable action) => Host.RunOnUiThread(action.Run);
        public void RunOnUiThread(Action action) => Host.RunOnUiThread(action);
        public virtual void Finish() => Host.Finish(this);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => Host.StartActivity(this, intent, requestCode);
        public void SetResult(Result resultCode) { ResultCode = resultCode; ResultData = null; }
        public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }
        public override void StartActivity(Intent intent) => Host.StartActivity(this, intent, -1);

        internal void HostCreate(Bundle b) => OnCreate(b);
        internal void HostResume() => OnResume();
        internal void HostPause() => OnPause();
        internal void HostDestroy() => OnDestroy();
        internal void HostSave(Bundle b) => OnSaveInstanceState(b);
        internal void HostResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        internal readonly FrameLayout Content;
        internal string TitleText;
        public Dialog(Context context) { Context = context; Content = new FrameLayout(context) { Id = 16908290 }; }
        public Context Context { get; }
        public bool IsShowing { get; private set; }
        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;
        public T FindViewById<T>(int id) where T : View => Content.FindViewById<T>(id);
        public virtual void SetContentView(int layoutResID) { Content.RemoveAllViews(); LayoutInflater.From(Context).Inflate(layoutResID, Content, true); }
        public virtual void SetContentView(View view) { Content.RemoveAllViews(); Content.AddView(view); }
        public virtual void SetTitle(string title) => TitleText = title;
        public virtual void SetTitle(int titleId) => TitleText = Context.Resources.GetString(titleId);
        public virtual void Show()
        {
            if (IsShowing) return;
            IsShowing = true; Host.Dialogs.Add(this);
        }
        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false; Host.Dialogs.Remove(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }
        public virtual void Cancel() { if (IsShowing) CancelEvent?.Invoke(this, EventArgs.Empty); Dismiss(); }
        /// <summary>
        /// Cancels whether or not the dialog is cancelable, since this stub has no SetCancelable;
        /// Android's Dialog cancels on back only when it is cancelable.
        /// </summary>
        public virtual void OnBackPressed() => Cancel();
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity { }
}

namespace AndroidX.Core.Content
{
    public class ContextCompat : Java.Lang.Object
    {
        public static int GetColor(Context context, int id) => context.Resources.ColorValue(id);
    }
}

namespace AndroidX.Core.View
{
    public sealed class GravityCompat : Java.Lang.Object { public const int Start = 8388611; }
}

namespace AndroidX.Activity
{
    public class ComponentActivity : AndroidX.Core.App.ComponentActivity
    {
        OnBackPressedDispatcher dispatcher;
        public virtual OnBackPressedDispatcher OnBackPressedDispatcher => dispatcher ??= new OnBackPressedDispatcher(this);
        public override void OnBackPressed() => OnBackPressedDispatcher.OnBackPressed();
        /// <summary>
        /// The contract is ignored. The launcher always treats its input as an Intent and returns
        /// an ActivityResult, as StartActivityForResult does, whatever contract is passed.
        /// </summary>
        public AndroidX.Activity.Result.ActivityResultLauncher RegisterForActivityResult(AndroidX.Activity.Result.Contract.ActivityResultContract contract, AndroidX.Activity.Result.IActivityResultCallback callback) =>
            new AndroidX.Activity.Result.ActivityResultLauncher.Launcher(this, callback);
    }
    public sealed class OnBackPressedDispatcher : Java.Lang.Object
    {
        readonly Android.App.Activity activity;
        internal OnBackPressedDispatcher(Android.App.Activity activity) { this.activity = activity; }
        public void OnBackPressed()
        {
            // No callbacks can be added to this dispatcher, so back goes straight to popping the
            // fragment back stack or finishing. AndroidX first offers the back press to its
            // enabled callbacks.
            if (activity is AndroidX.Fragment.App.FragmentActivity f && f.SupportFragmentManager.BackStackEntryCount > 0) f.SupportFragmentManager.PopBackStackImmediate();
            else Host.Finish(activity);
        }
    }
}

namespace AndroidX.Activity.Result
{
    public interface IActivityResultCallback : IJavaObject { void OnActivityResult(Java.Lang.Object result); }
    public sealed class ActivityResult : Java.Lang.Object
    {
        public ActivityResult(int resultCode, Intent data) { ResultCode = resultCode; Data = data; }
        public int ResultCode { get; }
        public Intent Data { get; }
    }
    public abstract class ActivityResultLauncher : Java.Lang.Object
    {
        public abstract void Launch(Java.Lang.Object input);
        internal sealed class Launcher : ActivityResultLauncher
        {
            readonly Android.App.Activity activity; readonly IActivityResultCallback callback;
            internal Launcher(Android.App.Activity activity, IActivityResultCallback callback) { this.activity = activity; this.callback = callback; }
            public override void Launch(Java.Lang.Object input) =>
                Host.StartActivity(activity, (Intent)input, -1, (code, data) => callback.OnActivityResult(new ActivityResult((int)code, data)));
        }
    }
}

namespace AndroidX.Activity.Result.Contract
{
    public abstract class ActivityResultContract : Java.Lang.Object { }
    public sealed class ActivityResultContracts : Java.Lang.Object
    {
        public sealed class StartActivityForResult : ActivityResultContract { public StartActivityForResult() { } }
    }
}

namespace AndroidX.AppCompat.App
{
    public abstract class ActionBar : Java.Lang.Object
    {
        public virtual string Title { get; set; }
        public virtual void SetTitle(int resId) { }
        /// <summary>
        /// The up-indicator calls do nothing in this stub; in AppCompat they show the home button
        /// as an up arrow and set its icon.
        /// </summary>
        public virtual void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }
        public virtual void SetHomeAsUpIndicator(int resId) { }
        internal sealed class Impl : ActionBar
        {
            readonly AppCompatActivity activity;
            internal Impl(AppCompatActivity activity) { this.activity = activity; }
            public override string Title { get => activity.Title; set => activity.Title = value; }
            public override void SetTitle(int resId) => Title = activity.Resources.GetString(resId);
        }
    }

    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        ActionBar actionBar;
        internal AndroidX.AppCompat.Widget.Toolbar Toolbar;
        public AppCompatActivity() { }
        public virtual void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar) { Toolbar = toolbar; if (toolbar != null) toolbar.Title = Title; }
        public virtual ActionBar SupportActionBar => actionBar ??= new ActionBar.Impl(this);
        internal override void OnTitleChanged(string value) { if (Toolbar != null) Toolbar.Title = value; }
    }

    public class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Context context) : base(context) { }
    }

    public class AlertDialog : AppCompatDialog
    {
        internal string Message;
        internal readonly List<(string Text, int Which, EventHandler<DialogClickEventArgs> Handler)> Buttons = new();
        internal string[] Items;
        internal int CheckedItem = -1;
        internal bool SingleChoice;
        internal EventHandler<DialogClickEventArgs> ItemHandler;
        protected AlertDialog(Context context) : base(context) { }
        public virtual void SetMessage(string message) => Message = message;
        internal void ClickButton(int index)
        {
            var b = Buttons[index];
            b.Handler?.Invoke(this, new DialogClickEventArgs(b.Which));
            Dismiss();
        }
        internal void ClickItem(int index)
        {
            if (SingleChoice) CheckedItem = index;
            ItemHandler?.Invoke(this, new DialogClickEventArgs(index));
            if (!SingleChoice) Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;
            public Builder(Context context) { dialog = new AlertDialog(context); Context = context; }
            /// <summary>
            /// The theme argument is ignored, whereas AndroidX styles the dialog with it.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context) { }
            public Context Context { get; }
            string Str(int id) => Context.Resources.GetString(id);
            public virtual Builder SetTitle(string title) { dialog.SetTitle(title); return this; }
            public virtual Builder SetTitle(int titleId) => SetTitle(Str(titleId));
            public virtual Builder SetMessage(string message) { dialog.Message = message; return this; }
            public virtual Builder SetMessage(int messageId) => SetMessage(Str(messageId));
            Builder Button(string text, int which, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons.RemoveAll(b => b.Which == which); dialog.Buttons.Add((text, which, handler)); return this; }
            public virtual Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(text, -1, handler);
            public virtual Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(Str(textId), -1, handler);
            public virtual Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(text, -2, handler);
            public virtual Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(Str(textId), -2, handler);
            public virtual Builder SetSingleChoiceItems(string[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler) { dialog.Items = items; dialog.CheckedItem = checkedItem; dialog.SingleChoice = true; dialog.ItemHandler = handler; return this; }
            public virtual Builder SetView(View view) { dialog.SetContentView(view); return this; }
            /// <summary>
            /// Create and Show hand back the one dialog this builder made, so repeated calls share
            /// it, whereas AndroidX builds a new dialog on each call.
            /// </summary>
            public virtual AlertDialog Create() => dialog;
            public virtual AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class LinearLayoutCompat : ViewGroup
    {
        public LinearLayoutCompat(Context context) : base(context) { }
        public LinearLayoutCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class SearchView : LinearLayoutCompat
    {
        string query = "";
        public SearchView(Context context) : base(context) { Focusable = true; }
        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = true; }
        public virtual string Query => query;
        /// <summary>
        /// The submit flag is ignored, so nothing is submitted, unlike AndroidX, which submits the
        /// query when the flag is true.
        /// </summary>
        public virtual void SetQuery(string query, bool submit)
        {
            query ??= "";
            if (query != this.query) { this.query = query; QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(false, query)); }
        }
        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
        internal override string ScreenText => query;
        public class QueryTextChangeEventArgs : EventArgs { public QueryTextChangeEventArgs(bool handled, string newText) { Handled = handled; NewText = newText; } public bool Handled { get; set; } public string NewText { get; } }
    }
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { if (attrs is AttributeSet a && a.Get("title", true) is string t) Title = context.Resources.Resolve(t); }
        public Toolbar(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
        public virtual string Title { get; set; }
        internal override string ScreenText => Title;
    }
}

namespace AndroidX.CardView.Widget
{
    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context) { }
        public CardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CardView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        /// <summary>
        /// Does nothing in this stub; CardView in AndroidX sets the padding between its edges and
        /// its children.
        /// </summary>
        public virtual void SetContentPadding(int left, int top, int right, int bottom) { }
        public virtual bool UseCompatPadding { get; set; }
    }
}

namespace AndroidX.DrawerLayout.Widget
{
    public class DrawerLayout : ViewGroup
    {
        bool open;
        public DrawerLayout(Context context) : base(context) { }
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public DrawerLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs) { }
        /// <summary>
        /// One flag stands for every drawer, so the gravity is ignored. CloseDrawers raises
        /// DrawerClosed at once, not after a closing animation as in AndroidX.
        /// </summary>
        public bool IsDrawerOpen(int gravity) => open;
        public void OpenDrawer(int gravity) => open = true;
        public void CloseDrawers() { if (!open) return; open = false; DrawerClosed?.Invoke(this, new DrawerClosedEventArgs()); }
        internal override IEnumerable<View> ScreenChildren => open ? Children.Skip(1) : Children.Take(1);
        public event EventHandler<DrawerClosedEventArgs> DrawerClosed;
        public class DrawerClosedEventArgs : EventArgs { }
    }
}
