/*
 * Shear-wall element design tool screen: it passes its tool identifier to the base fragment, names
 * its settings file and inflates its layout. Filling defaults and loading both run under the
 * IgnoreTextChanged guard and then call DoCalculations, which returns at once whenever the guard
 * is set.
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
    class EngElementDesignShearWallFragment : _BaseToolFragment
    {
        /// <summary>
        /// When true, DoCalculations returns immediately; it is set while fields are filled by code
        /// rather than by the user.
        /// </summary>
        private bool IgnoreTextChanged;


        public EngElementDesignShearWallFragment()
                : base(ToolsEnum.Eng_ElementDesign_ShearWall)
        {
        }
        protected override string ConfigFileName => "EngElementDesignShearWall";

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.Tool_EngElementDesignShearWall, container, false);


            return view;
        }

        protected override void ClearData()
        {
            // The previous value is saved and restored rather than forced back to false, so a
            // caller that had already set the guard still has it afterwards.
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
