/*
 * Hosts a preference fragment that builds the settings from the root_preferences resource and then
 * adds the unit choices to its "Units" category.
 */
using Android.App;
using Android.OS;
using AndroidX.Preference;

namespace EvleTix
{
    /// <summary>
    /// The options of root_preferences and the units; MainActivity's listener acts on each change.
    /// </summary>
    [Activity(Label = "@string/Toolbar_Settings")]
    class PreferencesActivity : _BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.layout_toolbar_frame, Resource.String.Toolbar_Settings);
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frmPlace, new PreferencesFragment()).Commit();
        }

        public class PreferencesFragment : PreferenceFragmentCompat
        {
            public override void OnCreatePreferences(Bundle savedInstanceState, string rootKey)
            {
                SetPreferencesFromResource(Resource.Xml.root_preferences, rootKey);
                // The unit entries are created in code; the XML supplies the category with key
                // "Units" that receives them.
                Global.Units.AddUnitsToPreferenceCategory((PreferenceCategory)FindPreference("Units"), Resources);
            }
        }
    }
}
