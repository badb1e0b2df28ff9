/*
 * Unit-converter tool screen built from a UnitCollection for the tool ID. Group items become
 * titled cards, and every other item gets a label and a number field in the current card. Typing
 * in any field converts the value into every other field through each unit's factor.
 * IgnoreTextChanged stops those programmatic updates from starting the conversion again. Only the
 * first unit's text is saved, restored or given a default.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using EvleTix.Library;
using EvleTix.MyClasses;
using Java.Lang;
using System;
using Android.Text;
using Android.Content;
using Android.Content.Res;

namespace EvleTix.Tools
{
    [SmartAssembly.Attributes.DoNotObfuscate]
    class UnitsFragment : _BaseToolFragment
    {
        bool IgnoreTextChanged = false;

        UnitCollection units;
        /// <summary>
        /// Holds only the non-group items, so an index here matches the Tag stored on that unit's
        /// EditText.
        /// </summary>
        UnitCollection actualUnits;

        public UnitsFragment() : base() { }
        internal UnitsFragment(ToolsEnum toolID) : base(toolID) { }

        protected override string ConfigFileName { get { return "UnitsConverter"; } }

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            units = Data.GetUnitsData(ToolID, Resources);
            actualUnits = new UnitCollection();

            ScrollView scrollView = CreateScrollView();
            LinearLayout scrollView_Linear = AddLinearLayoutTo(scrollView, Orientation.Vertical, 7);

            LinearLayout AddingLinear = null;

            for (int i = 0; i < units.Count; i++)
            {
                UnitItem unit = units[i];

                if (unit.IsGroup)
                {
                    AddingLinear = AddCardViewWithLinearLayout(scrollView_Linear);
                    AddTextViewTo(AddingLinear, unit.UnitName, isTitle: true);
                }
                else
                {
                    actualUnits.Add(unit);

                    // A unit listed before any group still gets a card to sit in.
                    if (AddingLinear == null)
                        AddingLinear = AddCardViewWithLinearLayout(scrollView_Linear);

                    var unit_view = inflater.Inflate(Resource.Layout.template_unit, AddingLinear, false);
                    var unit_textView = unit_view.FindViewById<TextView>(Resource.Id.unit_textView);
                    var unit_editText = unit_view.FindViewById<EditText>(Resource.Id.unit_editText);

                    AddingLinear.AddView(unit_view);

                    unit_textView.TextFormatted = Helper.FromHtml(unit.UnitName, true);
                    unit_editText.HintFormatted = Helper.FromHtml(unit.UnitSymbol, true);
                    // The tag is the index of the unit just added to actualUnits; the TextChanged
                    // handler reads it back to pick the primary unit.
                    unit_editText.Tag = actualUnits.Count - 1;
                    unit_editText.SetSelectAllOnFocus(true);

                    unit.TextControl = unit_editText;

                    unit_editText.TextDirection = TextDirection.Ltr;

                    unit_editText.TextChanged += delegate (object o, Android.Text.TextChangedEventArgs e)
                    {
                        EditText sender = (EditText)o;
                        // An empty field uses first-strong direction so its hint follows the
                        // script of the hint text; typed numbers are kept left to right.
                        if (sender.Text.Trim() == "")
                            sender.TextDirection = TextDirection.FirstStrong;
                        else
                            sender.TextDirection = TextDirection.Ltr;

                        // Set while recalculating so the writes to the other fields do not start
                        // their own calculations; nothing is calculated while Creating is true.
                        if (!IgnoreTextChanged && !Creating)
                        {
                            IgnoreTextChanged = true;
                            DoCalculations((int)sender.Tag);
                            IgnoreTextChanged = false;
                        }
                    };

                    unit_textView.Tag = unit_editText;
                    // Tapping the label moves focus to its field.
                    unit_textView.Click += delegate (object o, EventArgs e) { ((EditText)((View)o).Tag).RequestFocus(); };
                }
            }

            return scrollView;
        }

        protected override void ClearData()
        {
            ClearData(-1);
        }

        void ClearData(int skip)
        {
            // The previous value is restored rather than cleared, because DoCalculations calls
            // this while IgnoreTextChanged is already set.
            bool IgnoreBefore = IgnoreTextChanged;
            IgnoreTextChanged = true;

            for (int i = 0; i < actualUnits.Count; i++)
                if (i != skip)
                    actualUnits[i].TextControl.Text = "";

            IgnoreTextChanged = IgnoreBefore;
        }

        protected override void FillDefaultData()
        {
            if (actualUnits.Count > 0)
                actualUnits[0].TextControl.Text = "1";
        }

        internal override void ResetUnits() {}

        protected override void LoadData(ISharedPreferences prefs)
        {
            if (actualUnits.Count > 0)
                actualUnits[0].TextControl.Text = prefs.GetString(((int)ToolID).ToString(), "");
        }

        protected override void SaveData(ISharedPreferencesEditor editor)
        {
            if (actualUnits.Count > 0)
                editor.PutString(((int)ToolID).ToString(), actualUnits[0].TextControl.Text);
        }

        internal void DoCalculations(int Primary)
        {
            UnitItem unit = actualUnits[Primary];

            double number;
            if (Helper.TryParseDouble(unit.TextControl.Text.Trim(), out number))
            {
                // Divides by the typed unit's factor to get the base quantity, then multiplies it
                // by each other unit's factor. Example: with factors 1 for metre and 100 for
                // centimetre, typing 2 in metres gives 2 / 1 = 2, then 100 × 2 = 200 centimetres.
                double primaryValue = number / unit.UnitFactor;

                for (int i = 0; i < actualUnits.Count; i++)
                    if (i != Primary)
                    {
                        double result = actualUnits[i].UnitFactor * primaryValue;

                        actualUnits[i].TextControl.Text = Helper.FormatNumber(result);
                    }
            }
            else
                ClearData(Primary);
        }
    }
}
