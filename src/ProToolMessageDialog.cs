using Android.App;
using Android.Content;
using Android.Widget;

namespace EvleTix
{
    /// <summary>
    /// Tells that a tool is in the pro version only and leads to the purchase screen.
    /// </summary>
    class ProToolMessageDialog : Dialog
    {
        internal ProToolMessageDialog(Context context, ToolsEnum toolID) : base(context)
        {
            SetContentView(Resource.Layout.dialog_pro_tool);
            SetTitle(Global.Data.Tools.GetToolByID(toolID)?.Title ?? context.GetString(Resource.String.Pro));

            FindViewById<Button>(Resource.Id.btnGetPro).Click += delegate
            {
                Dismiss();
                ActivityStarterHelper.StartPurchaseActivity(context);
            };
            FindViewById<Button>(Resource.Id.btnClose).Click += delegate { Dismiss(); };
        }
    }
}
