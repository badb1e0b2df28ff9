/*
 * Calculates the weight of steel bar mesh from a bar count, a bar diameter, an area, an overlap
 * and a choice of one or two meshes, recalculating whenever any input changes. CreateLayout binds
 * the controls, fills the diameter spinner from the bar library's integer diameters and attaches a
 * change handler to each input. The IgnoreTextChanged flag is shared by those handlers and
 * DoCalculations. ClearData, FillDefaultData and LoadData raise it while they set several inputs,
 * so no calculation runs on half-set data, then recalculate once. SaveData writes the same keys
 * that LoadData reads.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using EvleTix.Controls;
using EvleTix.Library.Concrete.BarCalculator;
using System;
using System.Linq;

namespace EvleTix.Tools {
    [SmartAssembly.Attributes.DoNotObfuscate]
    internal class EngSteelBarsMeshWeightFragment : _BaseToolFragment {
        #region Controls
        EditText txtNo;
        Spinner cmbDia;
        NumericWithUnit numArea;
        NumericWithUnit numOverlap;
        NumericWithUnit numWeight;
        RadioButton rdoOneMesh;
        RadioButton rdoTwoMeshes;
        TextView lblVolumeWeight;
        #endregion

        /// <summary>
        /// While this is true, the input change handlers and DoCalculations do nothing.
        /// </summary>
        bool IgnoreTextChanged = false;
        /// <summary>
        /// Holds the spinner items as strings, in the same order as the spinner positions; Dia
        /// converts between these strings and integers.
        /// </summary>
        string[] diameters;

        public EngSteelBarsMeshWeightFragment() : base(ToolsEnum.Eng_SteelBars_MeshWeight) {
        }

        protected override string ConfigFileName => "EngSteelBarsMeshWeight";

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            View v = inflater.Inflate(Resource.Layout.EngSteelBarsMeshWeight_Layout, container, false);

            txtNo = v.FindViewById<EditText>(Resource.Id.txtNo);
            cmbDia = v.FindViewById<Spinner>(Resource.Id.cmbDia);
            numArea = v.FindViewById<NumericWithUnit>(Resource.Id.numArea);
            numOverlap = v.FindViewById<NumericWithUnit>(Resource.Id.numOverlap);
            numWeight = v.FindViewById<NumericWithUnit>(Resource.Id.numWeight);
            rdoOneMesh = v.FindViewById<RadioButton>(Resource.Id.rdoOneMesh);
            rdoTwoMeshes = v.FindViewById<RadioButton>(Resource.Id.rdoTwoMeshes);
            lblVolumeWeight = v.FindViewById<TextView>(Resource.Id.lblVolumeWeight);

            // The label's original text is kept in Tag as a format template, so
            // ResetSteelVolumeWeight can rebuild the label after every unit change. Formatting
            // straight into Text would overwrite the placeholder the first time.
            lblVolumeWeight.Tag = lblVolumeWeight.Text;
            ResetSteelVolumeWeight();
            // This array must be filled before Dia is set just below, because the setter looks the
            // value up in it.
            diameters = BarCalculator.GetIntBarDiameters()
                .Select(b => b.ToString())
                .ToArray();
            cmbDia.Adapter = new ArrayAdapter(Context, Android.Resource.Layout.SimpleSpinnerDropDownItem, diameters);
            Dia = 10; // Default

            txtNo.TextChanged += (o, e) => {
                if (!IgnoreTextChanged) {
                    DoCalculations();
                }
            };
            cmbDia.ItemSelected += (o, e) => {
                if (!IgnoreTextChanged) {
                    DoCalculations();
                }
            };
            numArea.TextChanged += (o, e) => {
                if (!IgnoreTextChanged) {
                    DoCalculations();
                }
            };
            numOverlap.TextChanged += (o, e) => {
                if (!IgnoreTextChanged) {
                    DoCalculations();
                }
            };
            rdoOneMesh.CheckedChange += (o, e) => {
                if (!IgnoreTextChanged) {
                    DoCalculations();
                }
            };
            rdoTwoMeshes.CheckedChange += (o, e) => {
                if (!IgnoreTextChanged) {
                    DoCalculations();
                }
            };

            return v;
        }

        /// <summary>
        /// The getter reads the selected spinner string as an integer. The setter selects the item
        /// whose text equals the value, so 10 selects "10"; a value of 0 leaves the selection
        /// unchanged.
        /// </summary>
        int Dia {
            get {
                return int.Parse(diameters[cmbDia.SelectedItemPosition]);
            }
            set {
                if (value != 0) {
                    cmbDia.SetSelection(Array.IndexOf(diameters, value.ToString()));
                }
            }
        }

        int MeshCount {
            get {
                // Two meshes are returned whenever the one-mesh button is not checked.
                if (rdoOneMesh.Checked) {
                    return 1;
                }
                return 2;
            }
        }

        void ResetSteelVolumeWeight() {
            lblVolumeWeight.Text = string.Format(lblVolumeWeight.Tag.ToString(), Global.Units.ConvertUnitStandardString(Library.Units.UnitTypes.VolumeWeight, Options.SteelVolumeWeight, true, Global.Units.DefaultLanguage));
        }

        protected override void ClearData() {
            // The previous flag value is restored rather than set to false. A caller that had
            // already raised the flag therefore keeps suppression, and the final DoCalculations
            // returns at once. The diameter and the mesh choice are not cleared.
            bool ignoreChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;
            txtNo.Text = "";
            numArea.ValueString = "";
            numOverlap.ValueString = "";
            numWeight.ValueString = "";
            IgnoreTextChanged = ignoreChanged;
            DoCalculations();
        }

        protected override void FillDefaultData() {
            bool ignoreChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;
            // These values match the fallbacks LoadData uses when a key is missing.
            txtNo.Text = "5";
            Dia = 10;
            numArea.Value = 10000000;
            numOverlap.Value = 0.1;
            rdoOneMesh.Checked = true;
            IgnoreTextChanged = ignoreChanged;
            DoCalculations();
        }

        #region Units
        internal override void ResetUnits() {
            numArea.ResetUnit();
            numWeight.ResetUnit();
            ResetSteelVolumeWeight();
        }
        #endregion Units

        #region Save/load
        protected override void LoadData(Android.Content.ISharedPreferences prefs) {
            // Unlike ClearData, this method sets the flag back to false afterwards, whatever its
            // earlier value.
            IgnoreTextChanged = true;
            txtNo.Text = prefs.GetInt("No", 5).ToString();
            Dia = prefs.GetInt("Dia", 10);
            numArea.Value = prefs.GetFloat("Area", 10000000);
            rdoOneMesh.Checked = prefs.GetBoolean("OneMesh", true);
            // Both radio buttons are set explicitly from the single stored boolean.
            rdoTwoMeshes.Checked = !rdoOneMesh.Checked;
            numOverlap.Value = prefs.GetFloat("Overlap", 0.1F);
            IgnoreTextChanged = false;
            DoCalculations();
        }

        protected override void SaveData(Android.Content.ISharedPreferencesEditor editor) {
            // When the count text does not parse, TryParse leaves no at 0, so 0 is stored and
            // later loaded.
            int.TryParse(txtNo.Text, out int no);
            editor.PutInt("No", no);
            editor.PutInt("Dia", Dia);
            // Preferences hold floats, so these double values lose precision on each save and
            // load.
            editor.PutFloat("Area", (float)numArea.Value);
            editor.PutBoolean("OneMesh", rdoOneMesh.Checked);
            editor.PutFloat("Overlap", (float)numOverlap.Value);
        }
        #endregion

        internal void DoCalculations() {
            if (IgnoreTextChanged) return;
            // All three text inputs must be valid; otherwise the weight is cleared rather than
            // left stale.
            if (int.TryParse(txtNo.Text, out int no) && numArea.IsValidValue && numOverlap.IsValidValue) {
                numWeight.Value = BarCalculator.CalcMeshWeight(no, Dia, MeshCount, numArea.Value, numOverlap.Value);
            } else {
                numWeight.ClearValue();
            }
        }

    }
}
