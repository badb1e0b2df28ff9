/*
 * Shows a concrete-properties tool screen in which only the compressive strength fc is entered.
 * The other six fields are outputs filled from ConcreteProperties.CalcProperties by
 * DoCalculations. Edits to the fc field trigger a recalculation unless IgnoreTextChanged is set,
 * which the code sets around its own writes to fc and then recalculates or clears explicitly. Only
 * fc is persisted, under the key "Fc", with 20 as its default.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using EvleTix.Controls;
using EvleTix.Library.Concrete.SyrianCode;
using static EvleTix.Library.Units;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    internal class EngOthersConcretePropertiesFragment : _BaseToolFragment
    {
        /// <summary>
        /// While true, text changes on the fc field are ignored, so writing fc from code does not
        /// start a recalculation halfway through a load or reset.
        /// </summary>
        private bool IgnoreTextChanged = false;

        private ScrollView? root;

        private NumericWithUnit? numFc;
        private NumericWithUnit? numFcCubic;
        private NumericWithUnit? numFct;
        private NumericWithUnit? numFcb;

        private NumericWithUnit? numEco;
        private NumericWithUnit? numEc;
        private NumericWithUnit? numG;

        public EngOthersConcretePropertiesFragment() : base(ToolsEnum.Eng_Others_ConcreteProperties)
        {
        }

        protected override string ConfigFileName
        {
            get
            {
                return "EngOthersConcreteProperties";
            }
        }

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View? view = inflater.Inflate(Resource.Layout.fragment_eng_others_concretepropertes, container, false);

            this.root = view.FindViewById<ScrollView>(Resource.Id.root)!;

            this.numFc = view.FindViewById<NumericWithUnit>(Resource.Id.numFc)!;
            this.numFcCubic = view.FindViewById<NumericWithUnit>(Resource.Id.numFcCubic)!;
            this.numFct = view.FindViewById<NumericWithUnit>(Resource.Id.numFct)!;
            this.numFcb = view.FindViewById<NumericWithUnit>(Resource.Id.numFcb)!;

            this.numEco = view.FindViewById<NumericWithUnit>(Resource.Id.numEco)!;
            this.numEc = view.FindViewById<NumericWithUnit>(Resource.Id.numEc)!;
            this.numG = view.FindViewById<NumericWithUnit>(Resource.Id.numG)!;

            // Only the input field gets a handler here, so DoCalculations writing the result
            // fields cannot call itself again through this path.
            this.numFc.TextChanged += (o, e) =>
            {
                if (!IgnoreTextChanged)
                    this.DoCalculations();
            };

            return view;
        }

        protected override void ClearData()
        {
            // The previous flag value is restored rather than set to false, so a call made while
            // suppression is already active keeps it active.
            var ignoreTextChanged = this.IgnoreTextChanged;
            this.IgnoreTextChanged = true;

            this.numFc!.ValueString = "";

            this.IgnoreTextChanged = ignoreTextChanged;

            // Results are emptied directly instead of recalculated, so the output fields match the
            // blank input.
            this.ClearResult();
        }

        private void ClearResult()
        {
            this.numFcCubic!.ValueString = "";
            this.numFct!.ValueString = "";
            this.numFcb!.ValueString = "";
            this.numEco!.ValueString = "";
            this.numEc!.ValueString = "";
            this.numG!.ValueString = "";
        }

        protected override void FillDefaultData()
        {
            var ignoreTextChanged = this.IgnoreTextChanged;
            this.IgnoreTextChanged = true;

            // 20 passes the fc >= 10 check in DoCalculations, so the defaults show computed
            // results.
            this.numFc!.Value = 20;

            this.IgnoreTextChanged = ignoreTextChanged;

            this.DoCalculations();
        }

        internal override void ResetUnits()
        {
            this.numFc!.ResetUnit();
            this.numFcCubic!.ResetUnit();
            this.numFct!.ResetUnit();
            this.numFcb!.ResetUnit();

            this.numEco!.ResetUnit();
            this.numEc!.ResetUnit();
            this.numG!.ResetUnit();
        }

        protected override void LoadData(ISharedPreferences prefs)
        {
            // Unlike ClearData and FillDefaultData, this sets the flag back to false
            // unconditionally rather than restoring its earlier value.
            this.IgnoreTextChanged = true;
            // If no "Fc" key has been saved yet, 20 is used and results are computed.
            this.numFc!.Value = prefs.GetFloat("Fc", 20);
            this.IgnoreTextChanged = false;

            this.DoCalculations();
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            // The double value is narrowed to float for storage, and the outputs are not saved
            // because they are derived from fc on load.
            editor.PutFloat("Fc", (float)this.numFc!.Value);
        }

        internal void DoCalculations()
        {
            double fc = this.numFc!.Value;
            // Values below 10 clear the outputs instead of computing them; for example, 8 clears
            // them while exactly 10 computes.
            if (fc >= 10)
            {
                var result = ConcreteProperties.CalcProperties(fc);

                this.numFcCubic!.Value = result.Cubic150;
                this.numFct!.Value = result.fct;
                this.numFcb!.Value = result.fcb;
                this.numEco!.Value = result.Eco;
                this.numEc!.Value = result.Ec;
                this.numG!.Value = result.G;
            }
            else
            {
                ClearResult();
            }
        }
    }
}
