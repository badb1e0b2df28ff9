/*
 * Finds reinforcing-bar combinations for a required steel area, and checks the area of a
 * combination chosen by hand. CreateLayout wires every input to one of two recalculations.
 * DoCalculations runs the search and refills the resultSearch list, which the nested adapter reads
 * by reference. DoManualCalculations totals two bar counts and two diameters into lblSteelArea.
 * While fields are filled in bulk, the IgnoreTextChanged flag stops each change from
 * recalculating, and the filling method then runs one pass itself. Tapping a result copies it into
 * the manual inputs, and tapping the manual total copies it back into the required area.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using EvleTix.Controls;
using EvleTix.Library.Concrete.BarCalculator;
using static EvleTix.Library.Units;
using SmartAssembly.Attributes;
using System;
using System.Collections.Generic;

namespace EvleTix.Tools
{
    /// <summary>
    /// محاسبه میلگردها
    /// </summary>
    [DoNotObfuscate]
    internal class EngSteelBarsBarCalculatorFragment : _BaseToolFragment
    {
        public EngSteelBarsBarCalculatorFragment()
            : base(ToolsEnum.Eng_SteelBars_BarCalculator)
        {
        }

        protected override string ConfigFileName { get { return "EngSteelBarsBarCalculator"; } }

        /// <summary>
        /// When true, every input handler skips recalculation. It is set around bulk updates of
        /// several fields so the calculations run once, after the last field is set.
        /// </summary>
        bool IgnoreTextChanged;

        /// <summary>
        /// The same array feeds all four diameter spinners in the same order, so a spinner position
        /// indexes straight into it in the ManualDia and AutoDia properties.
        /// </summary>
        int[] diameters;
        List<BarDiameter> barDiameters;

        ScrollView root;
        NumericWithUnit numArea;

        Spinner cmbManualDia1, cmbManualDia2;
        EditText txtManualNo1, txtManualNo2;
        TextView lblSteelArea;
        Spinner cmbAutoMinDia, cmbAutoMaxDia, cmbOptions;
        CheckBox chkUseTwoDia;
        EditText txtMinCount, txtMaxCount;

        ListView lstResult;

        /// <summary>
        /// This list is shared with resultAdapter by reference. DoCalculations clears and refills
        /// it in place, then notifies the adapter, so assigning a new list here would leave the
        /// adapter showing the old one.
        /// </summary>
        List<BarsGroup> resultSearch;
        ResultBarsGroupAdapter resultAdapter;

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View root = inflater.Inflate(Resource.Layout.FragmentEngSteelBarsBarCalculator, container, false);

            this.root = root.FindViewById<ScrollView>(Resource.Id.root);
            numArea = root.FindViewById<NumericWithUnit>(Resource.Id.numArea);
            cmbManualDia1 = root.FindViewById<Spinner>(Resource.Id.cmbManualDia1);
            cmbManualDia2 = root.FindViewById<Spinner>(Resource.Id.cmbManualDia2);
            txtManualNo1 = root.FindViewById<EditText>(Resource.Id.txtManualNo1);
            txtManualNo2 = root.FindViewById<EditText>(Resource.Id.txtManualNo2);
            lblSteelArea = root.FindViewById<TextView>(Resource.Id.lblSteelArea);
            cmbAutoMinDia = root.FindViewById<Spinner>(Resource.Id.cmbAutoMinDia);
            cmbAutoMaxDia = root.FindViewById<Spinner>(Resource.Id.cmbAutoMaxDia);
            chkUseTwoDia = root.FindViewById<CheckBox>(Resource.Id.chkUseTwoDia);
            txtMinCount = root.FindViewById<EditText>(Resource.Id.txtMinCount);
            txtMaxCount = root.FindViewById<EditText>(Resource.Id.txtMaxCount);
            cmbOptions = root.FindViewById<Spinner>(Resource.Id.cmbOptions);
            lstResult = root.FindViewById<ListView>(Resource.Id.lstResults);

            barDiameters = BarCalculator.GetBarDiameters();
            diameters = BarCalculator.GetIntBarDiameters().ToArray();
            string[] options = Resources.GetStringArray(Resource.Array.AutoSelectOptions);

            cmbManualDia1.Adapter = new ArrayAdapter(Activity, Android.Resource.Layout.SimpleSpinnerDropDownItem, diameters);
            cmbManualDia2.Adapter = new ArrayAdapter(Activity, Android.Resource.Layout.SimpleSpinnerDropDownItem, diameters);
            cmbAutoMinDia.Adapter = new ArrayAdapter(Activity, Android.Resource.Layout.SimpleSpinnerDropDownItem, diameters);
            cmbAutoMaxDia.Adapter = new ArrayAdapter(Activity, Android.Resource.Layout.SimpleSpinnerDropDownItem, diameters);
            cmbOptions.Adapter = new ArrayAdapter(Activity, Android.Resource.Layout.SimpleSpinnerDropDownItem, options);

            resultSearch = new List<BarsGroup>();
            resultAdapter = new ResultBarsGroupAdapter(Activity, resultSearch);
            lstResult.Adapter = resultAdapter;



            // The required area drives the search, and the search in turn refreshes the manual
            // total.
            numArea.TextChanged += (o, e) => { if (!IgnoreTextChanged) DoCalculations(); };

            // Manual inputs refresh only the manual total, never the search.
            cmbManualDia1.ItemSelected += (o, e) => { if (!IgnoreTextChanged) DoManualCalculations(); };
            cmbManualDia2.ItemSelected += (o, e) => { if (!IgnoreTextChanged) DoManualCalculations(); };

            txtManualNo1.TextChanged += (o, e) => { if (!IgnoreTextChanged) DoManualCalculations(); };

            txtManualNo2.TextChanged += (o, e) => { if (!IgnoreTextChanged) DoManualCalculations(); };

            // An emptied count field is reset to "0" once it loses focus. While it still has
            // focus, empty text already counts as 0 through GetEditTextIntValue.
            txtManualNo1.FocusChange += (o, e) =>
            {
                if (!e.HasFocus && txtManualNo1.Text == "")
                    txtManualNo1.Text = "0";
            };
            txtManualNo2.FocusChange += (o, e) =>
            {
                if (!e.HasFocus && txtManualNo2.Text == "")
                    txtManualNo2.Text = "0";
            };

            // Tag holds the rounded total that DoManualCalculations stores as a boxed double, so
            // the cast matches. Tag stays null until the first manual calculation, and until then
            // the click does nothing.
            lblSteelArea.Click += (o, e) =>
            {
                if (lblSteelArea.Tag != null)
                    numArea.Value = (double)lblSteelArea.Tag;
            };

            cmbAutoMinDia.ItemSelected += (o, e) => { if (!IgnoreTextChanged) DoCalculations(); };
            cmbAutoMaxDia.ItemSelected += (o, e) => { if (!IgnoreTextChanged) DoCalculations(); };
            chkUseTwoDia.CheckedChange += (o, e) => { if (!IgnoreTextChanged) DoCalculations(); };
            txtMinCount.TextChanged += (o, e) => { if (!IgnoreTextChanged) DoCalculations(); };
            txtMaxCount.TextChanged += (o, e) => { if (!IgnoreTextChanged) DoCalculations(); };
            cmbOptions.ItemSelected += (o, e) => { if (!IgnoreTextChanged) DoCalculations(); };

            // Lets the result list scroll inside the outer ScrollView. The bottom is reached when
            // ScrollY is at least the content height minus the viewport height. From there, the
            // parent is told not to intercept touches, and leaving Handled false lets the list
            // process the event itself.
            lstResult.Touch += (o, e) =>
            {
                int yOffset = this.root.GetChildAt(0).Height - this.root.Height;
                if (this.root.ScrollY >= yOffset)
                {
                    ((View)o).Parent.RequestDisallowInterceptTouchEvent(true);
                    e.Handled = false;
                }
            };

            // Copies the tapped combination into the manual inputs with the handlers suppressed,
            // so four field changes cause one DoManualCalculations instead of four.
            lstResult.ItemClick += (o, e) =>
            {
                BarsGroup bg = resultSearch[e.Position];
                IgnoreTextChanged = true;
                txtManualNo1.Text = bg.No1.ToString();
                txtManualNo2.Text = bg.No2.ToString();
                // The diameter setters skip a value of 0 and leave that spinner's selection as it
                // was.
                ManualDia1 = bg.Kind1.Diameter;
                ManualDia2 = bg.Kind2.Diameter;
                IgnoreTextChanged = false;

                DoManualCalculations();
            };

            return root;
        }

        internal void SetArea(double barArea)
        {
            numArea.Value = barArea;
        }

        /// <summary>
        /// The getter reads the diameter at the spinner's position. The setter ignores 0 and
        /// otherwise selects the position found by Array.IndexOf in diameters.
        /// </summary>
        int ManualDia1
        {
            get { return diameters[cmbManualDia1.SelectedItemPosition]; }
            set
            {
                if (value != 0)
                    cmbManualDia1.SetSelection(Array.IndexOf(diameters, value));
            }
        }
        int ManualDia2
        {
            get { return diameters[cmbManualDia2.SelectedItemPosition]; }
            set
            {
                if (value != 0)
                    cmbManualDia2.SetSelection(Array.IndexOf(diameters, value));
            }
        }
        int AutoMinDia
        {
            get { return diameters[cmbAutoMinDia.SelectedItemPosition]; }
            set
            {
                if (value != 0)
                    cmbAutoMinDia.SetSelection(Array.IndexOf(diameters, value));
            }
        }
        int AutoMaxDia
        {
            get { return diameters[cmbAutoMaxDia.SelectedItemPosition]; }
            set
            {
                if (value != 0)
                    cmbAutoMaxDia.SetSelection(Array.IndexOf(diameters, value));
            }
        }

        /// <summary>
        /// The spinner position is cast directly to TwoKindsEnum, so the AutoSelectOptions string
        /// array must list its entries in the enum's order.
        /// </summary>
        BarCalculator.TwoKindsEnum AutoSelectOptions
        {
            get { return (BarCalculator.TwoKindsEnum)cmbOptions.SelectedItemPosition; }
            set { cmbOptions.SetSelection((int)value); }
        }

        /// <summary>
        /// The flag is saved and restored rather than set to false, so a caller that has already
        /// suppressed handlers keeps them suppressed. No recalculation runs here.
        /// </summary>
        protected override void ClearData()
        {
            bool ignoreTextChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;
            numArea.ValueString = "";
            txtManualNo1.Text = "";
            txtManualNo2.Text = "";
            lblSteelArea.Text = "";
            IgnoreTextChanged = ignoreTextChanged;
        }

        /// <summary>
        /// Uses the same save-and-restore of the flag. The single DoCalculations at the end
        /// refreshes both the search results and the manual total.
        /// </summary>
        protected override void FillDefaultData()
        {
            bool ignoreTextChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;
            numArea.Value = 1000;
            ManualDia1 = 12;
            ManualDia2 = 14;
            txtManualNo1.Text = "3";
            txtManualNo2.Text = "5";
            AutoMinDia = 12;
            AutoMaxDia = 14;
            chkUseTwoDia.Checked = true;
            txtMinCount.Text = "1";
            txtMaxCount.Text = "30";
            IgnoreTextChanged = ignoreTextChanged;
            DoCalculations();
        }

        internal override void ResetUnits()
        {
            numArea.ResetUnit();
        }

        /// <summary>
        /// Unlike ClearData and FillDefaultData, this sets the flag to false unconditionally before
        /// its one recalculation. Its fallback diameters put 14 before 12, the reverse of
        /// FillDefaultData; DoCalculations orders the minimum and maximum itself.
        /// </summary>
        protected override void LoadData(ISharedPreferences prefs)
        {
            IgnoreTextChanged = true;
            numArea.Value = prefs.GetFloat("RequiredArea", 1000);
            ManualDia1 = prefs.GetInt("ManualDia1", 14);
            ManualDia2 = prefs.GetInt("ManualDia2", 12);
            txtManualNo1.Text = prefs.GetInt("ManualNo1", 3) + "";
            txtManualNo2.Text = prefs.GetInt("ManualNo2", 5) + "";
            AutoMinDia = prefs.GetInt("AutoMinDia", 14);
            AutoMaxDia = prefs.GetInt("AutoMaxDia", 12);
            chkUseTwoDia.Checked = prefs.GetBoolean("AutoUseTwoDia", true);
            txtMinCount.Text = prefs.GetInt("MinCount", 1) + "";
            txtMaxCount.Text = prefs.GetInt("MaxCount", 30) + "";
            AutoSelectOptions = (BarCalculator.TwoKindsEnum)prefs.GetInt("Options", 0);
            IgnoreTextChanged = false;

            DoCalculations();
        }

        /// <summary>
        /// Counts are stored through GetEditTextIntValue, so unparsable text is saved as its
        /// default: 0 for the manual counts, 1 for MinCount and 100 for MaxCount.
        /// </summary>
        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            editor.PutFloat("RequiredArea", (float)numArea.Value);
            editor.PutInt("ManualDia1", ManualDia1);
            editor.PutInt("ManualDia2", ManualDia2);
            editor.PutInt("ManualNo1", GetEditTextIntValue(txtManualNo1, 0));
            editor.PutInt("ManualNo2", GetEditTextIntValue(txtManualNo2, 0));
            editor.PutInt("AutoMinDia", AutoMinDia);
            editor.PutInt("AutoMaxDia", AutoMaxDia);
            editor.PutBoolean("AutoUseTwoDia", chkUseTwoDia.Checked);
            editor.PutInt("MinCount", GetEditTextIntValue(txtMinCount, 1));
            editor.PutInt("MaxCount", GetEditTextIntValue(txtMaxCount, 100));
            editor.PutInt("Options", (int)AutoSelectOptions);
        }

        /// <summary>
        /// Renders each BarsGroup as a numbered row in the platform's simple spinner item layout.
        /// It reads the list it was given, so edits to that list show after NotifyDataSetChanged.
        /// </summary>
        [DoNotObfuscateType]
        public class ResultBarsGroupAdapter : BaseAdapter<BarsGroup>
        {
            Context context;
            List<BarsGroup> Data;

            public ResultBarsGroupAdapter(Context context, List<BarsGroup> data)
            {
                this.context = context;
                this.Data = data;
            }

            public override BarsGroup this[int position] { get { return Data[position]; } }
            public override int Count { get { return Data.Count; } }

            public override long GetItemId(int position) { return position; }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                BarsGroup group = this[position];

                View view = convertView;
                // A new row is inflated only when the list offers no recycled view.
                if (view == null)
                    view = LayoutInflater.From(context).Inflate(Android.Resource.Layout.SimpleSpinnerDropDownItem, null);

                TextView txt = view.FindViewById<TextView>(Android.Resource.Id.Text1);

                // Row numbers get two digits once there are ten or more rows. For example, with 12
                // rows the third shows "03)", and with 9 rows it shows "3)".
                string format = (Count > 9 ? "00" : "0");
                txt.Text = (position + 1).ToString(format) + ")  " + group.ToString() + " = " + Global.Units.ConvertUnitStandardString(
                    UnitTypes.Reinforcement, Math.Round(group.TotalArea, 0), false);

                return view;
            }
        }

        internal void DoCalculations()
        {
            double requiredArea = numArea.Value;
            // Above 10000 the search is skipped and the list is emptied, but the adapter is still
            // notified and the manual total still refreshes.
            if (requiredArea > 10000)
            {
                resultSearch.Clear();
            }
            else
            {
                int minCount = GetEditTextIntValue(txtMinCount, 1);
                int maxCount = GetEditTextIntValue(txtMaxCount, 100);
                // Ordering the two spinner values means a minimum chosen above the maximum still
                // gives a valid range. For example, 14 and 12 become 12 to 14.
                int minDia = Math.Min(AutoMinDia, AutoMaxDia);
                int maxDia = Math.Max(AutoMinDia, AutoMaxDia);
                // The accepted area runs from the required area to 1.5 times it; for example, 1000
                // gives 1000 to 1500. An empty BarsGroup is passed as the starting group.
                List<BarsGroup> bars = BarCalculator.GetChoices(requiredArea, requiredArea * 1.5, minCount, maxCount, minDia, maxDia, chkUseTwoDia.Checked, AutoSelectOptions, new BarsGroup(), barDiameters);
                resultSearch.Clear();
                resultSearch.AddRange(bars);

            }
            resultAdapter.NotifyDataSetChanged();

            // Always finishes by refreshing the manual total, so any change to the search inputs
            // also updates lblSteelArea.
            DoManualCalculations();
        }

        /// <summary>
        /// Builds a BarsGroup from the two counts and diameters and rounds its total area to a
        /// whole number. It shows that total in the reinforcement unit and keeps the rounded value
        /// in Tag for the label's click handler.
        /// </summary>
        internal void DoManualCalculations()
        {
            int no1 = GetEditTextIntValue(txtManualNo1, 0);
            int no2 = GetEditTextIntValue(txtManualNo2, 0);
            int d1 = ManualDia1;
            int d2 = ManualDia2;
            double steelArea;
            BarsGroup bg = new BarsGroup(no1, d1, no2, d2);
            steelArea = Math.Round(bg.TotalArea, 0);
            lblSteelArea.Text = Global.Units.ConvertUnitStandardString(UnitTypes.Reinforcement, steelArea, false);
            lblSteelArea.Tag = steelArea;
        }

        private int GetEditTextIntValue(EditText et, int defaultValue)
        {
            // The default is returned when parsing fails.
            int intValue = defaultValue;
            // The out argument overwrites the preset default even when parsing fails, so the
            // default has to be assigned again here.
            if (!Helper.TryParseInteger(et.Text, out intValue))
                intValue = defaultValue;
            return intValue;
        }
    }
}
