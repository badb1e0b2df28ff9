using Android.App;
using Android.OS;
using EvleTix.Tools;

namespace EvleTix
{
    /// <summary>
    /// The bar calculator tool on its own screen, started with the area ("bar_area", mm²) to cover.
    /// </summary>
    [Activity(Label = "@string/Tool_Eng_SteelBars_BarCalculator")]
    class BarsCalculatorActivity : _BaseActivity
    {
        EngSteelBarsBarCalculatorFragment fragment = new EngSteelBarsBarCalculatorFragment();
        bool areaSet;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.layout_toolbar_frame, Resource.String.Tool_Eng_SteelBars_BarCalculator);
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frmPlace, fragment).Commit();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // The tool has loaded its saved inputs by now; the area is set over them once.
            if (!areaSet)
                fragment.SetArea(Intent.GetDoubleExtra("bar_area", 0));
            areaSet = true;
        }
    }
}
