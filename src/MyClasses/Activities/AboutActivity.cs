/*
 * Fills the about screen: the version name from the package, the licence text chosen by
 * Global.IsProVersion, and buttons that open the maker's contacts or the description of one of the
 * QUAVEBEX Structure apps. Every button only starts another activity; this screen keeps no state
 * of its own.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using EvleTix.Library;
using Uri = Android.Net.Uri;

namespace EvleTix
{
    /// <summary>
    /// Version, licence state, the maker's contacts and the QUAVEBEX Structure apps.
    /// </summary>
    [Activity(Label = "@string/Toolbar_About")]
    class AboutActivity : _BaseActivity
    {
        // The maker's contacts, kept as placeholders like the site's host.
        internal const string MakerPhone = "+10000000000";
        const string MakerEmail = "info@toolsite.example";
        const string MakerWebsite = "http://www.toolsite.example";
        const string MakerFacebook = "https://www.facebook.com/toolsite.example";
        const string MakerLinkedIn = "https://www.linkedin.com/company/toolsite.example";
        const string MakerYoutube = "https://www.youtube.com/@toolsite.example";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_about, Resource.String.Toolbar_About);

            FindViewById<TextView>(Resource.Id.lblVersion).Text = GetString(Resource.String.About_Version) + " " + GeneralInfo.AppVersionName;
            // Passing a resource id lets the TextView resolve the string in the current language.
            FindViewById<TextView>(Resource.Id.lblLicense).SetText(Global.IsProVersion ? Resource.String.About_LicensePro : Resource.String.About_LicenseFree);

            // ACTION_SENDTO with a mailto: URI reaches only apps that handle email.
            FindViewById<Button>(Resource.Id.btnEmail).Click += delegate { StartActivity(new Intent(Intent.ActionSendto, Uri.Parse("mailto:" + MakerEmail))); };
            // MakerPhone is internal, unlike the other contacts, so code outside this class can
            // use it too.
            FindViewById<Button>(Resource.Id.btnMobile).Click += delegate { ActivityStarterHelper.StartCall(this, MakerPhone); };
            FindViewById<Button>(Resource.Id.btnWebsite).Click += delegate { ActivityStarterHelper.ViewWebPage(this, MakerWebsite); };
            FindViewById<Button>(Resource.Id.btnFacebook).Click += delegate { ActivityStarterHelper.ViewWebPage(this, MakerFacebook); };
            FindViewById<Button>(Resource.Id.btnLinkedIn).Click += delegate { ActivityStarterHelper.ViewWebPage(this, MakerLinkedIn); };
            FindViewById<Button>(Resource.Id.btnYoutube).Click += delegate { ActivityStarterHelper.ViewWebPage(this, MakerYoutube); };

            // Each button passes one QUAVEBEXAppsEnum value; the description screen chooses its
            // texts from the row of Texts for that app.
            FindViewById<Button>(Resource.Id.btnQUAVEBEXBeam).Click += delegate { ActivityStarterHelper.StartAboutQUAVEBEXStructureActivity(this, QUAVEBEXAppsEnum.QUAVEBEXBeam); };
            FindViewById<Button>(Resource.Id.btnQUAVEBEXQuake).Click += delegate { ActivityStarterHelper.StartAboutQUAVEBEXStructureActivity(this, QUAVEBEXAppsEnum.QUAVEBEXQuake); };
            FindViewById<Button>(Resource.Id.btnQUAVEBEXColumn).Click += delegate { ActivityStarterHelper.StartAboutQUAVEBEXStructureActivity(this, QUAVEBEXAppsEnum.QUAVEBEXColumn); };
            FindViewById<Button>(Resource.Id.btnQUAVEBEXDetailing).Click += delegate { ActivityStarterHelper.StartAboutQUAVEBEXStructureActivity(this, QUAVEBEXAppsEnum.QUAVEBEXDetailing); };
        }
    }
}
