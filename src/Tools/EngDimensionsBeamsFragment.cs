/*
 * Computes a minimum beam depth from the selected beam type, a stress-limit checkbox and four span
 * lengths, and shows it in a read-only result field. Every input change calls DoCalculations,
 * which recalculates or clears the result. IgnoreTextChanged is shared by all the methods that
 * fill controls in bulk, so the many change events they fire do not each trigger a recalculation.
 * A single explicit DoCalculations call then follows. Settings are written to preferences on save
 * and read back on load, with defaults filled in for missing keys.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using EvleTix.Controls;
using static EvleTix.Library.Concrete.SyrianCode.Dimensions.Beams;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
    [DoNotObfuscate]
    class EngDimensionsBeamsFragment : _BaseToolFragment
    {
        #region Data
        /// <summary>
        /// While true, DoCalculations returns at once. Bulk updates set it, then restore the old
        /// value, so nested callers such as LoadData calling ClearIfZero keep the outer
        /// suppression.
        /// </summary>
        bool IgnoreTextChanged;

        TitledSpinner cmbBeamType;
        CheckBox chkFcValue;
        NumericWithUnit numSimple;
        NumericWithUnit numOneEnd;
        NumericWithUnit numTwoEnds;
        NumericWithUnit numCantilever;
        NumericWithUnit numMinThickness;

        List<NumericWithUnit> AllInputControls;
        #endregion

        public EngDimensionsBeamsFragment() : base(ToolsEnum.Eng_Dimensions_Beams) { }
        protected override string ConfigFileName => "EngDimensionsBeams";

        #region base overrides
        protected override View CreateLayout(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.tool_eng_dimensions_beams, container, false);

            cmbBeamType = view.FindViewById<TitledSpinner>(Resource.Id.cmbBeamType);
            chkFcValue = view.FindViewById<CheckBox>(Resource.Id.chkFcValue);
            numSimple = view.FindViewById<NumericWithUnit>(Resource.Id.numSimple);
            numOneEnd = view.FindViewById<NumericWithUnit>(Resource.Id.numOneEnd);
            numTwoEnds = view.FindViewById<NumericWithUnit>(Resource.Id.numTwoEnds);
            numCantilever = view.FindViewById<NumericWithUnit>(Resource.Id.numCantilever);
            numMinThickness = view.FindViewById<NumericWithUnit>(Resource.Id.numMinThickness);

            // The result field numMinThickness is kept out of this list so that clearing, zero
            // checks, unit resets and the missing-value test only touch the four span inputs.
            AllInputControls = new List<NumericWithUnit> { numSimple, numOneEnd, numTwoEnds, numCantilever };

            //Events
            cmbBeamType.SetDataSource(Resource.Array.BeamTypesArray);
            cmbBeamType.ItemSelected += (o, e) => DoCalculations();
            chkFcValue.CheckedChange += (o, e) => DoCalculations();
            foreach (var item in AllInputControls)
                item.TextChanged += (o, e) => DoCalculations();

            //Fill Units
            chkFcValue.Tag = chkFcValue.Text;
            ResetFcCheckBoxText();

            return view;
        }

        BeamTypesEnum BeamType
        {
            // Casts the spinner position straight to the enum, so the entries in BeamTypesArray
            // must stay in the same order as BeamTypesEnum.
            get { return (BeamTypesEnum)cmbBeamType.SelectedPosition; }
            set { cmbBeamType.SelectedPosition = (int)value; }
        }

        protected override void ClearData()
        {
            //Remember old state and enter no-calcucate state
            var oldIgnore = IgnoreTextChanged;
            // Clearing each input fires TextChanged; suppressing it here means the calculation
            // runs once, in the DoCalculations call below.
            IgnoreTextChanged = true;

            //Clear All
            AllInputControls.ForEach(item => item.ClearValue());

            //Restore no-calcucate state
            IgnoreTextChanged = oldIgnore;

            DoCalculations();
        }

        void ClearResult()
        {
            numMinThickness.ClearValue();
        }

        /// <summary>
        /// Inputs that hold 0 but do not accept zero are emptied, so they count as missing instead
        /// of being passed to the calculation as a real span.
        /// </summary>
        void ClearIfZero()
        {
            //Remember old state and enter no-calcucate state
            var oldIgnore = IgnoreTextChanged;
            IgnoreTextChanged = true;

            foreach (var nc in AllInputControls)
                if (nc.Value == 0 && !nc.AllowZero)
                    nc.ClearValue();

            //Restore no-calcucate state
            IgnoreTextChanged = oldIgnore;

            //Calculate
            DoCalculations();
        }

        protected override void FillDefaultData()
        {
            // Clears first so that every input starts empty, then sets the four default spans
            // under suppression and calculates once.
            ClearData();

            var oldIgnore = IgnoreTextChanged;
            IgnoreTextChanged = true;
            {
                numSimple.Value = 4000;
                numOneEnd.Value = 4500;
                numTwoEnds.Value = 5000;
                numCantilever.Value = 1500;
            }
            IgnoreTextChanged = oldIgnore;

            DoCalculations();
        }

        internal override void ResetUnits()
        {
            AllInputControls.ForEach(item => item.ResetUnit());

            ResetFcCheckBoxText();
        }

        void ResetFcCheckBoxText()
        {
            // The 20 stress limit is converted into the current stress unit, and the unit name is
            // appended. The combined text is then inserted into the checkbox label template, so
            // the label follows unit changes made through ResetUnits.
            string limitText = Global.Units.ConvertUnit(Library.Units.UnitTypes.Stress, 20, false, false).ToString();
            limitText += " " + Global.Units.GetCurrentUnitName(Library.Units.UnitTypes.Stress, false);
            chkFcValue.Text = string.Format((string)chkFcValue.Tag, limitText);
        }

        protected override void LoadData(ISharedPreferences prefs)
        {
            // The flag is forced to true rather than saved and restored. The ClearIfZero call
            // below therefore also skips its own calculation, and the single calculation happens
            // after the flag is set back to false.
            IgnoreTextChanged = true;
            {
                cmbBeamType.SelectedPosition = prefs.GetInt("BeamSectionType", 0);
                chkFcValue.Checked = prefs.GetBoolean("FcLessThan20", false);

                numSimple.Value = prefs.GetFloat("SimplySupported", 4000);
                numOneEnd.Value = prefs.GetFloat("OneEndContinuous", 4500);
                numTwoEnds.Value = prefs.GetFloat("TwoEndsContinuous", 5000);
                numCantilever.Value = prefs.GetFloat("Cantilever", 1500);

                // A stored value of 0, which is also what an empty field saves as, is turned back
                // into an empty field here.
                ClearIfZero();
            }
            IgnoreTextChanged = false;
            DoCalculations();
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            editor.PutInt("BeamSectionType", (int)BeamType);
            editor.PutBoolean("FcLessThan20", chkFcValue.Checked);

            // Values are saved as float, so double inputs lose precision on a save and load round
            // trip.
            editor.PutFloat("SimplySupported", (float)numSimple.Value);
            editor.PutFloat("OneEndContinuous", (float)numOneEnd.Value);
            editor.PutFloat("TwoEndsContinuous", (float)numTwoEnds.Value);
            editor.PutFloat("Cantilever", (float)numCantilever.Value);
        }
        #endregion

        internal void DoCalculations()
        {
            // Covers the events fired while controls are filled in bulk. The caller that set the
            // flag runs DoCalculations itself afterwards.
            if (IgnoreTextChanged) return;

            if (!CheckMissingValues())
            {
                ClearResult();
                return;
            }

            // The beam type, the checkbox state and all four spans are passed together. The result
            // is written to numMinThickness, which is not in AllInputControls and so does not
            // trigger another calculation.
            var result = CalcMinimumDepth(BeamType, chkFcValue.Checked, numSimple.Value, numOneEnd.Value, numTwoEnds.Value, numCantilever.Value);
            numMinThickness.Value = result;
        }

        bool CheckMissingValues()
        {
            // This returns false only when none of the four inputs is valid. If at least one span
            // has a valid value, the calculation runs with whatever the other controls hold.
            bool missing = AllInputControls.All(nc => !nc.IsValidValue);
            if (missing) return false;

            return true;
        }
    }
}
