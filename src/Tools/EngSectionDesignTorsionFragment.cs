/*
 * Torsion section design tool screen: it passes its tool identifier to the base fragment, names
 * its settings file and inflates its layout. Filling defaults and loading run under the
 * IgnoreTextChanged guard before calling DoCalculations, which returns immediately while that
 * guard is set.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Activity = Android.App.Activity;



namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class EngSectionDesignTorsionFragment : _BaseToolFragment
    {
        /// <summary>
        /// When true, DoCalculations returns at once; it covers fields being filled by code.
        /// </summary>
        private bool IgnoreTextChanged;


        public EngSectionDesignTorsionFragment()
                : base(ToolsEnum.Eng_SectionDesign_Torsion)
        {
        }
        protected override string ConfigFileName => "EngSectionDesignTorsion";

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.Tool_EngSectionDesignTorsion, container, false);


            return view;
        }

        protected override void ClearData()
        {
            // The earlier flag value is kept and put back rather than reset to false, so an outer
            // caller's guard is not lifted early.
            bool ignore = this.IgnoreTextChanged;
            this.IgnoreTextChanged = true;


            this.IgnoreTextChanged = ignore;
        }
        protected override void FillDefaultData()
        {
            bool ignore = this.IgnoreTextChanged;
            this.IgnoreTextChanged = true;


            this.IgnoreTextChanged = ignore;
            DoCalculations();
        }

        internal override void ResetUnits()
        {
        }


        protected override void LoadData(ISharedPreferences prefs)
        {
            this.IgnoreTextChanged = true;

            this.IgnoreTextChanged = false;
            this.DoCalculations();
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {

        }


        internal void DoCalculations()
        {
            if (this.IgnoreTextChanged)
                return;
        }

    }
}
