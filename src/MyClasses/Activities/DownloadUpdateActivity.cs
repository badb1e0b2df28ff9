/*
 * Shows the installed and the newest known version codes side by side, and offers two download
 * routes: the store or the site.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using EvleTix.Library;

namespace EvleTix
{
    /// <summary>
    /// The newer version that the info file announced, with the ways to download it.
    /// </summary>
    [Activity(Label = "@string/Toolbar_DownloadUpdate")]
    class DownloadUpdateActivity : _BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_download_update, Resource.String.Toolbar_DownloadUpdate);

            // Both labels show integer version codes rather than version names, so the two compare
            // directly.
            FindViewById<TextView>(Resource.Id.lblInstalledVersion).Text = GeneralInfo.AppVersionCode.ToString();
            FindViewById<TextView>(Resource.Id.lblNewVersion).Text = Options.LatestDetectedVersionCode.ToString();
            FindViewById<Button>(Resource.Id.btnStore).Click += delegate { ActivityStarterHelper.OpenStore(this); };
            FindViewById<Button>(Resource.Id.btnSite).Click += delegate { ActivityStarterHelper.ViewWebPage(this, Links.GetDownloadLinkFromSite()); };
        }
    }
}
