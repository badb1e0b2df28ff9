/*
 * Shows a waiting message, runs the gift check on a worker thread, then shows one of three
 * messages for its result.
 */
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Widget;

namespace EvleTix
{
    /// <summary>
    /// Asks the site what the gift check says for this app now and shows the answer.
    /// </summary>
    [Activity(Label = "@string/Toolbar_GetGift")]
    class GetGiftActivity : _BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_get_gift, Resource.String.Toolbar_GetGift);

            var lblResult = FindViewById<TextView>(Resource.Id.lblResult);
            lblResult.SetText(Resource.String.GetGift3);
            // The check runs off the UI thread so the screen stays responsive while it waits.
            Task.Run(() =>
            {
                var result = GiftInfo.CheckGift(Global.IsProVersion);
                // Views may only change on the UI thread, so the result is posted back; any result
                // other than the two named ones shows the third message.
                RunOnUiThread(() => lblResult.SetText(
                    result == GiftInfo.CheckGiftResult.Gift ? Resource.String.GetGift4 :
                    result == GiftInfo.CheckGiftResult.TiralVersion ? Resource.String.GetGift6 : Resource.String.GetGift5));
            });
        }
    }
}
