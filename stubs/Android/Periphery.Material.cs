// Stand-in for the Material components library: Google.Android.Material.Snackbar.
using System;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.Snackbar
{
    public class Snackbar : Java.Lang.Object
    {
        Snackbar(View parent, int resId)
        {
            var text = new TextView(parent.Context) { Id = global::Android.StandIn.Host.ResourceId("id", "snackbar_text") };
            text.SetText(resId);
            var layout = new FrameLayout(parent.Context);
            layout.AddView(text);
            View = layout;
        }
        public static Snackbar Make(View view, int resId, int duration) => new Snackbar(view, resId);
        public View View { get; }
        public Snackbar SetAction(int resId, Action<View> clickHandler) => this;
        /// <summary>
        /// Shows nothing here, unlike Material, and SetAction drops its click handler.
        /// </summary>
        public void Show() { }
    }
}
