/*
 * Geometry calculators for solids, built on a shared base that lays out a figure, a status line
 * and a column of CheckedNumeric fields. Each subclass adds its fields in PrepareInputControls,
 * supplies defaults, and maps its calculator's result back into the fields in DoCalculations. The
 * base listens to every field: each edit or check change runs PrepareCalculations, which calls
 * DoCalculations and reports the status. Before that call it requires every checked field to hold
 * a number and exactly IndependentCount fields to be checked. IgnoreTextChanged suppresses these
 * events while code itself writes to the fields, and the checked state and value of each tagged,
 * checkable field persist in preferences. A separate test fragment fills two spinners from one
 * shared item list.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using EvleTix.Controls;
using EvleTix.Library.Mathematics.Geometry;
using GeometryNS = EvleTix.Library.Mathematics;
using System.Collections.Generic;
using System.Linq;
using SmartAssembly.Attributes;

namespace EvleTix.Tools
{
    [DoNotObfuscate]
    class Geometry3DCylinderFragment : _BaseGeometryToolFragment
    {
        /// <summary>
        /// The checkable inputs r and h carry tags and are persisted; the four result fields hide
        /// their checkbox and have no tag, so they are neither saved nor checkable by the user.
        /// </summary>
        CheckedNumeric r, h, larea, barea, area, volume;
        Cylinder MyTool = new Cylinder();

        public Geometry3DCylinderFragment() : base(ToolsEnum.Math_Geometry3D_Cylinder)
        { }

        protected override string ConfigFileName => "MathGeometry3DCylinder";
        protected override int FigureResource => Resource.Drawable.MathGeom3DCylinder;
        protected override int IndependentCount => MyTool.IndependentCount;

        protected override void PrepareInputControls()
        {
            r = AddCheckedNumeric("r", Unit, true, nameof(r));
            h = AddCheckedNumeric("h", Unit, true, nameof(h));

            AddMargin();

            larea = AddCheckedNumeric(Resources.GetString(Resource.String.LabelLateralArea), Unit2, false, null);
            barea = AddCheckedNumeric(Resources.GetString(Resource.String.LabelBaseArea), Unit2, false, null);
            area = AddCheckedNumeric(Resources.GetString(Resource.String.LabelArea), Unit2, false, null);
            volume = AddCheckedNumeric(Resources.GetString(Resource.String.LabelVolume), Unit3, false, null);

            r.Required = true;
            h.Required = true;
        }

        protected override void SetDefaultData()
        {
            r.Checked = true;
            h.Checked = true;

            // Default case: r = 4 and h = 2 are both given, and the remaining fields are derived.
            r.Value = 4;
            h.Value = 2;
        }

        protected override GeometryResultEnum DoCalculations()
        {
            // Fields are written back through SetValueIfNotChecked, except area and volume, which
            // are assigned outright; the status is returned in every case so PrepareCalculations
            // can report failures.
            Cylinder.Result res = MyTool.Calculate(r.ValueIfChecked, h.ValueIfChecked);
            if (res.OK)
            {
                r.SetValueIfNotChecked(res.r);
                h.SetValueIfNotChecked(res.h);

                larea.SetValueIfNotChecked(res.LateralArea);
                barea.SetValueIfNotChecked(res.BaseArea);
                area.Value = res.Area;
                volume.Value = res.Volume;
            }

            return res.Status;
        }
    }



    [DoNotObfuscate]
    class Geometry3DRegularPrismFragment : _BaseGeometryToolFragment
    {
        /// <summary>
        /// Five checkable inputs; r_in and r_out are labelled "r" and "R" but persisted under their
        /// own field names.
        /// </summary>
        CheckedNumeric n, a, r_in, r_out, h, area, larea, barea, volume;
        RegularPrism MyTool = new RegularPrism();

        public Geometry3DRegularPrismFragment() : base(ToolsEnum.Math_Geometry3D_RegularPrism)
        { }

        protected override string ConfigFileName => "MathGeometry3DRegularPrism";
        protected override int FigureResource => Resource.Drawable.MathGeom3DRegularPrism;
        protected override int IndependentCount => MyTool.IndependentCount;

        protected override void PrepareInputControls()
        {
            // n is labelled with the Sides string instead of a length unit, and it is restricted
            // to integers.
            n = AddCheckedNumeric("n", Sides, true, nameof(n));
            a = AddCheckedNumeric("a", Unit, true, nameof(a));
            r_in = AddCheckedNumeric("r", Unit, true, nameof(r_in));
            r_out = AddCheckedNumeric("R", Unit, true, nameof(r_out));
            h = AddCheckedNumeric("h", Unit, true, nameof(h));

            AddMargin();

            larea = AddCheckedNumeric(Resources.GetString(Resource.String.LabelLateralArea), Unit2, false, null);
            barea = AddCheckedNumeric(Resources.GetString(Resource.String.LabelBaseArea), Unit2, false, null);
            area = AddCheckedNumeric(Resources.GetString(Resource.String.LabelArea), Unit2, false, null);
            volume = AddCheckedNumeric(Resources.GetString(Resource.String.LabelVolume), Unit3, false, null);

            n.Required = true;
            n.OnlyInteger = true;

            h.Required = true;
        }

        protected override void SetDefaultData()
        {
            n.Checked = true;
            a.Checked = true;
            h.Checked = true;

            // Defaults: n = 8 with a = 4 and h = 3; r_in and r_out stay unchecked for the
            // calculator to fill in.
            n.Value = 8;
            a.Value = 4;
            h.Value = 3;
        }

        protected override GeometryResultEnum DoCalculations()
        {
            // The value of n is cast to int? to match the calculator's integer parameter.
            RegularPrism.Result res = MyTool.Calculate((int?)n.ValueIfChecked, a.ValueIfChecked, r_in.ValueIfChecked, r_out.ValueIfChecked, h.ValueIfChecked);
            if (res.OK)
            {
                n.SetValueIfNotChecked(res.n);
                a.SetValueIfNotChecked(res.a);
                r_in.SetValueIfNotChecked(res.r_in);
                r_out.SetValueIfNotChecked(res.r_out);
                h.SetValueIfNotChecked(res.h);

                // Unlike the cylinder, all four results are assigned outright.
                larea.Value = res.LateralArea;
                barea.Value = res.BaseArea;
                area.Value = res.Area;
                volume.Value = res.Volume;
            }

            return res.Status;
        }
    }



    [DoNotObfuscate]
    class Geometry3DSphereFragment : _BaseGeometryToolFragment
    {
        CheckedNumeric r, d, area, volume;
        Sphere MyTool = new Sphere();

        public Geometry3DSphereFragment() : base(ToolsEnum.Math_Geometry3D_Sphere)
        { }

        protected override string ConfigFileName => "MathGeometry3DSphere";
        protected override int FigureResource => Resource.Drawable.MathGeom3DSphere;
        protected override int IndependentCount => MyTool.IndependentCount;

        protected override void PrepareInputControls()
        {
            r = AddCheckedNumeric("r", Unit, true, nameof(r));
            d = AddCheckedNumeric("d", Unit, true, nameof(d));

            AddMargin();

            area = AddCheckedNumeric(Resources.GetString(Resource.String.LabelArea), Unit2, false, null);
            volume = AddCheckedNumeric(Resources.GetString(Resource.String.LabelVolume), Unit3, false, null);
        }

        /// <summary>
        /// r and d are mutually exclusive inputs: with r checked, checking d sets r.Checked to
        /// false, and the reverse also holds. Programmatic changes skip this rule because
        /// Item_CheckedChanged ignores events while IgnoreTextChanged is set.
        /// </summary>
        protected override void ControlCheckedChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (sender.Equals(r) && e.IsChecked && d.Checked)
            {
                d.Checked = false;
            }
            else if (sender.Equals(d) && e.IsChecked && r.Checked)
            {
                r.Checked = false;
            }
        }

        protected override void SetDefaultData()
        {
            // Only r is set here; FillDefaultData has already unchecked d through ClearData.
            r.Checked = true;
            r.Value = 4;
        }

        protected override GeometryResultEnum DoCalculations()
        {
            Sphere.Result res = MyTool.Calculate(r.ValueIfChecked, d.ValueIfChecked);
            if (res.OK)
            {
                r.SetValueIfNotChecked(res.r);
                d.SetValueIfNotChecked(res.d);

                area.Value = res.Area;
                volume.Value = res.Volume;
            }

            return res.Status;
        }
    }



    [DoNotObfuscate]
    class Geometry3DSphericalCapFragment : _BaseGeometryToolFragment
    {
        CheckedNumeric R, r_cap, h, carea, barea, area, volume;
        SphericalCap MyTool = new SphericalCap();

        public Geometry3DSphericalCapFragment() : base(ToolsEnum.Math_Geometry3D_SphericalCap)
        { }

        protected override string ConfigFileName => "MathGeometry3DSphericalCap";
        protected override int FigureResource => Resource.Drawable.MathGeom3DSphericalCap;
        protected override int IndependentCount => MyTool.IndependentCount;

        protected override void PrepareInputControls()
        {
            R = AddCheckedNumeric("R", Unit, true, nameof(R));
            r_cap = AddCheckedNumeric("r", Unit, true, nameof(r_cap));
            h = AddCheckedNumeric("h", Unit, true, nameof(h));

            AddMargin();

            carea = AddCheckedNumeric(Resources.GetString(Resource.String.LabelCapArea), Unit2, false, null);
            barea = AddCheckedNumeric(Resources.GetString(Resource.String.LabelBaseArea), Unit2, false, null);
            area = AddCheckedNumeric(Resources.GetString(Resource.String.LabelArea), Unit2, false, null);
            volume = AddCheckedNumeric(Resources.GetString(Resource.String.LabelVolume), Unit3, false, null);
        }

        protected override void SetDefaultData()
        {
            // Defaults check R = 4 and h = 2 and leave r_cap to be derived.
            R.Checked = true;
            h.Checked = true;

            R.Value = 4;
            h.Value = 2;
        }

        protected override GeometryResultEnum DoCalculations()
        {
            SphericalCap.Result res = MyTool.Calculate(R.ValueIfChecked, r_cap.ValueIfChecked, h.ValueIfChecked);
            if (res.OK)
            {
                R.SetValueIfNotChecked(res.R);
                r_cap.SetValueIfNotChecked(res.r_cap);
                h.SetValueIfNotChecked(res.h);

                // carea and barea go through SetValueIfNotChecked like the inputs, while area and
                // volume are assigned outright.
                carea.SetValueIfNotChecked(res.CapArea);
                barea.SetValueIfNotChecked(res.BaseArea);
                area.Value = res.Area;
                volume.Value = res.Volume;
            }

            return res.Status;
        }
    }



    [DoNotObfuscate]
    abstract class _BaseGeometryToolFragment : _BaseToolFragment
    {
        /// <summary>
        /// Status line that shows the outcome or the reason no calculation ran.
        /// </summary>
        protected ResultStatus ctlStatus;
        /// <summary>
        /// Set while code changes field values, so the resulting TextOrCheckedChanged and
        /// CheckedChanged events neither recalculate nor run ControlCheckedChanged.
        /// </summary>
        protected bool IgnoreTextChanged;
        /// <summary>
        /// Every field created by AddCheckedNumeric, in creation order; used for event wiring,
        /// clearing, counting checked fields and persistence.
        /// </summary>
        List<CheckedNumeric> inputControls;
        LinearLayout content;

        protected abstract int FigureResource { get; }
        protected abstract int IndependentCount { get; }

        protected abstract void PrepareInputControls();
        protected abstract void SetDefaultData();
        protected abstract GeometryResultEnum DoCalculations();

        internal _BaseGeometryToolFragment(ToolsEnum toolID) : base(toolID)
        { }

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_math_geometry, container, false);

            ctlStatus = view.FindViewById<ResultStatus>(Resource.Id.MathGeometingToolStatus);

            FigureCardView cv = view.FindViewById<FigureCardView>(Resource.Id.MathGeometryCardView);
            cv.SetImageResource(FigureResource);

            content = view.FindViewById<LinearLayout>(Resource.Id.MathGeometryContent);
            // content must be found and the list created before PrepareInputControls runs, because
            // AddCheckedNumeric appends to both.
            inputControls = new List<CheckedNumeric>();

            PrepareInputControls();

            // Handlers are attached only after all fields are built, so nothing set during
            // PrepareInputControls reaches them.
            foreach (CheckedNumeric c in inputControls)
            {
                c.TextOrCheckedChanged += TextOrCheckedChanged;
                c.CheckedChanged += Item_CheckedChanged;
            }

            return view;
        }

        private void Item_CheckedChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (!IgnoreTextChanged)
            {
                ControlCheckedChanged(sender, e);
            }
        }

        private void TextOrCheckedChanged(object sender, EventArgs e)
        {
            if (!IgnoreTextChanged)
            {
                PrepareCalculations();
            }
        }

        /// <summary>
        /// Tag is the prefix for the preference keys; a field that is not checkable or has no tag
        /// is never saved or loaded.
        /// </summary>
        protected CheckedNumeric AddCheckedNumeric(string Title, string Unit, bool Checkable = false, string Tag = null)
        {
            CheckedNumeric ctl = new CheckedNumeric(Context);
            ctl.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
            ctl.Title = Title;
            ctl.Unit = Unit;
            ctl.CheckVisible = Checkable;
            ctl.TagString = Tag;
            ctl.TextGravity = GravityFlags.Center;
            content.AddView(ctl);
            inputControls.Add(ctl);

            return ctl;
        }

        protected View AddMargin()
        {
            View empty = new View(Context);
            // Spacer 5 dp high; dp holds the pixel size of one dp, so at 2.0 pixels per dp the
            // spacer is 10 px.
            empty.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, (int)(5 * dp));
            content.AddView(empty);

            return empty;
        }

        /// <summary>
        /// Unchecks every checkable field and empties all values with events suppressed, then
        /// recalculates once. With nothing checked, All over the empty set is true, so
        /// PrepareCalculations reports WrongParamCount unless IndependentCount is 0.
        /// </summary>
        protected override void ClearData()
        {
            IgnoreTextChanged = true;

            foreach (CheckedNumeric ctl in inputControls)
            {
                if (ctl.CheckVisible)
                {
                    // Only checkable fields are unchecked; result fields keep their check state
                    // but lose their value.
                    ctl.Checked = false;
                }
                ctl.ClearValue();
            }

            IgnoreTextChanged = false;
            PrepareCalculations();
        }

        /// <summary>
        /// Empties every unchecked field after a failed calculation, so no stale derived values
        /// remain on screen.
        /// </summary>
        private void ClearUncheckedControls()
        {
            IgnoreTextChanged = true;

            foreach (CheckedNumeric ctl in inputControls.Where(itm => !itm.Checked))
            {
                ctl.ClearValue();
            }

            IgnoreTextChanged = false;
        }

        protected override void FillDefaultData()
        {
            // Clearing first removes checks that the defaults do not set, such as a checked d in
            // the sphere tool.
            ClearData();

            IgnoreTextChanged = true;
            SetDefaultData();
            IgnoreTextChanged = false;

            PrepareCalculations();
        }

        /// <summary>
        /// The geometry units are fixed resource strings, so there is nothing to reset.
        /// </summary>
        internal override void ResetUnits()
        { }

        private void PrepareCalculations()
        {
            IEnumerable<CheckedNumeric> checkedItems = inputControls.Where(ch => ch.Checked);
            int checkedCount = checkedItems.Count();

            // Missing values are reported before a wrong count: with r checked and holding a value
            // but h checked and empty, the result is MissingRequired even if the count is right.
            if (!checkedItems.All(ch => ch.HasNumericValue))
            {
                SetInfoMessage(GeometryResultEnum.MissingRequired);
                return;
            }
            else if (checkedCount != IndependentCount)
            {
                SetInfoMessage(GeometryResultEnum.WrongParamCount);
                return;
            }

            IgnoreTextChanged = true; // Not recursion loop

            // DoCalculations writes results into the fields, and each write would otherwise raise
            // TextOrCheckedChanged and re-enter this method.
            GeometryResultEnum retVal = DoCalculations();
            SetInfoMessage(retVal);
            // On any failure the unchecked fields are cleared; the status message has already been
            // shown by this point.
            if (retVal != GeometryResultEnum.ResultOK)
            {
                ClearUncheckedControls();
            }

            IgnoreTextChanged = false;
        }

        private void SetInfoMessage(GeometryResultEnum status)
        {
            if (status == GeometryResultEnum.ResultOK)
            {
                ctlStatus.SetTextAndStatus(Resource.String.LabelStatusOK, ResultStatus.StatusEnum.OK);
            }
            else
            {
                // The Error status is set first and each case only changes the text, so a status
                // with no matching case keeps the previous text.
                ctlStatus.Status = ResultStatus.StatusEnum.Error;

                switch (status)
                {
                    case GeometryResultEnum.MissingRequired:
                        ctlStatus.SetTextID(Resource.String.LabelStatusInputAtLeast);
                        break;
                    case GeometryResultEnum.WrongParamCount:
                        // The format string receives the expected number of checked inputs, for
                        // example 2 for a calculator needing two.
                        ctlStatus.Text = string.Format(Resources.GetString(Resource.String.LabelStatusWrongParamCount), IndependentCount);
                        break;
                    case GeometryResultEnum.DivideByZero:
                        ctlStatus.SetTextID(Resource.String.LabelStatusDivByZero);
                        break;
                    case GeometryResultEnum.Overflow:
                        ctlStatus.SetTextID(Resource.String.LabelStatusOverflow);
                        break;
                    case GeometryResultEnum.NegativeValueOrZero:
                        ctlStatus.SetTextID(Resource.String.LabelStatusCheckValues);
                        break;
                    case GeometryResultEnum.OutOfRange:
                        ctlStatus.SetTextID(Resource.String.LabelStatusOutOfRange);
                        break;
                    case GeometryResultEnum.NotValidParameters:
                        ctlStatus.SetTextID(Resource.String.LabelStatusNotValidParams);
                        break;
                    case GeometryResultEnum.UnknownCase:
                        ctlStatus.SetTextID(Resource.String.LabelStatusUnknownCase);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Unit labels for lengths, areas, volumes and angles; Sides labels the side count.
        /// </summary>
        protected string Sides => Resources.GetString(Resource.String.CommonSides);
        protected string Unit => Resources.GetString(Resource.String.CommonUnitCm);
        protected string Unit2 => Resources.GetString(Resource.String.CommonUnitCm2);
        protected string Unit3 => Resources.GetString(Resource.String.CommonUnitCm3);
        protected string Unit4 => Resources.GetString(Resource.String.CommonUnitDegrees);

        protected string DegreeSymbol => "°";
        protected string AlphaSymbol => "ɑ";
        protected string BetaSymbol => "β";
        protected string GammaSymbol => "ɣ";

        protected float dp => Helper.dpToPx(1, Context);

        protected override void LoadData(Android.Content.ISharedPreferences prefs)
        {
            // Events stay suppressed while defaults and saved values are applied, so the tool
            // calculates only once, at the end.
            IgnoreTextChanged = true;

            // Defaults are applied first and act as fallbacks: a key missing from preferences
            // keeps the default, so on first run the cylinder shows r = 4 and h = 2 checked. Keys
            // are the tag plus "_Checked" or "_Value", e.g. "r_Checked".
            SetDefaultData();

            foreach (CheckedNumeric ctl in inputControls.Where(itm => itm.CheckVisible && !string.IsNullOrEmpty(itm.TagString)))
            {
                ctl.Checked = prefs.GetBoolean(ctl.TagString + "_Checked", ctl.Checked);
                ctl.Value = prefs.GetFloat(ctl.TagString + "_Value", (float)ctl.Value);
            }

            IgnoreTextChanged = false;
            PrepareCalculations();
        }

        protected override void SaveData(Android.Content.ISharedPreferencesEditor editor)
        {
            foreach (CheckedNumeric ctl in inputControls.Where(itm => itm.CheckVisible && !string.IsNullOrEmpty(itm.TagString)))
            {
                editor.PutBoolean(ctl.TagString + "_Checked", ctl.Checked);
                // Values are saved whether or not the field is checked; the float cast matches the
                // preference type.
                editor.PutFloat(ctl.TagString + "_Value", (float)ctl.Value);
            }
        }

        /// <summary>
        /// Hook for rules between fields. It runs for every check change made while
        /// IgnoreTextChanged is false, including changes the hook makes itself.
        /// </summary>
        protected virtual void ControlCheckedChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
        { }
    }



    [DoNotObfuscate]
    class TestToolFragment : _BaseToolFragment
    {
        bool IgnoreTextChanged;
    
        Spinner cmbTest;
   
        public TestToolFragment() : base(ToolsEnum.TestTool)
        { }

        protected override string ConfigFileName => "TestTool";

        protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_test_tool, container, false);

            cmbTest = view.FindViewById<Spinner>(Resource.Id.TestToolCmbSearchProperty);
           
            // A single two-item list feeds both the Spinner adapter and the TitledSpinner.
            ImageTextItem[] items = new ImageTextItem[2]
            {
            new ImageTextItem { Image = Resource.Drawable.HomeTools, Title = "Title 1" },
            new ImageTextItem { Image = Resource.Drawable.ToolbarBack, Title = "Title 2" }
            };

            ImageTextAdapter adapter = new ImageTextAdapter(Context, items);
            cmbTest.Adapter = adapter;

            TitledSpinner ts = view.FindViewById<TitledSpinner>(Resource.Id.MathDataPointsConnectorXtitled);
            ts.SetDataSource(items);

            return view;
        }

        protected override void ClearData()
        {
            bool ignoreTextChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;
     
            IgnoreTextChanged = ignoreTextChanged;
        }

        protected override void FillDefaultData()
        {
            bool ignoreTextChanged = IgnoreTextChanged;
            IgnoreTextChanged = true;
    
            IgnoreTextChanged = ignoreTextChanged;

            DoCalculations();
        }

        internal override void ResetUnits()
        { }

        protected override void LoadData(Android.Content.ISharedPreferences prefs)
        { }

        protected override void SaveData(Android.Content.ISharedPreferencesEditor editor)
        { }

        internal void DoCalculations()
        { }
    }
}
