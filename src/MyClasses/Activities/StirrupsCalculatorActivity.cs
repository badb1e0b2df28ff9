using Android.App;
using Android.OS;
using EvleTix.Tools;

namespace EvleTix
{
    /// <summary>
    /// The stirrups calculator tool on its own screen, started with the area per section
    /// ("stirrups_area", mm²) and the step ("step", 0 keeps the tool's own).
    /// </summary>
    [Activity(Label = "@string/Tool_Eng_SteelBars_StirrupsCalculator")]
    class StirrupsCalculatorActivity : _BaseActivity
    {
        EngSteelBarsStirrupsCalculatorFragment fragment = new EngSteelBarsStirrupsCalculatorFragment();
        bool areaSet;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.layout_toolbar_frame, Resource.String.Tool_Eng_SteelBars_StirrupsCalculator);
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frmPlace, fragment).Commit();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // The tool has loaded its saved inputs by now; the area and step are set over them once.
            if (!areaSet)
                fragment.SetAreaAndStep(Intent.GetDoubleExtra("stirrups_area", 0), Intent.GetDoubleExtra("step", 0));
            areaSet = true;
        }
    }
}
