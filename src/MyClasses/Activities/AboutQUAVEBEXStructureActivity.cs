/*
 * Shows the title and paragraphs of one app's description, taken from the row of the Texts table
 * chosen by the integer "AppIndex" extra.
 */
using System.Linq;
using Android.App;
using Android.OS;
using Android.Widget;

namespace EvleTix
{
    /// <summary>
    /// Describes the QUAVEBEX Structure app that the "AppIndex" extra names.
    /// </summary>
    [Activity(Label = "@string/Toolbar_AboutQUAVEBEXStructure")]
    class AboutQUAVEBEXStructureActivity : _BaseActivity
    {
        // Per QUAVEBEXAppsEnum: the title, then the paragraphs.
        static readonly int[][] Texts =
        {
            new[] { Resource.String.About_QUAVEBEXBeam_Title, Resource.String.About_QUAVEBEXBeam1, Resource.String.About_QUAVEBEXBeam2, Resource.String.About_QUAVEBEXBeam3 },
            new[] { Resource.String.About_QUAVEBEXQuake_Title, Resource.String.About_QUAVEBEXQuake1, Resource.String.About_QUAVEBEXQuake2 },
            new[] { Resource.String.About_QUAVEBEXColumn_Title, Resource.String.About_QUAVEBEXColumn1, Resource.String.About_QUAVEBEXColumn2 },
            new[] { Resource.String.About_QUAVEBEXDetailing_Title, Resource.String.About_QUAVEBEXDetailing1, Resource.String.About_QUAVEBEXDetailing2 },
        };

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_about_quavebex, Resource.String.Toolbar_AboutQUAVEBEXStructure);

            // Without the extra, index 0 selects the first row.
            int[] texts = Texts[Intent.GetIntExtra("AppIndex", 0)];
            FindViewById<TextView>(Resource.Id.lblTitle).SetText(texts[0]);
            // Paragraphs after the title are joined with a blank line between them; the first row
            // has three, the others two.
            FindViewById<TextView>(Resource.Id.lblText).Text = string.Join("\n\n", texts.Skip(1).Select(t => GetString(t)));
        }
    }
}
