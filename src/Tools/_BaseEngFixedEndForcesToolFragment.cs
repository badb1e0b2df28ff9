/*
 * Builds the shared screen for fixed-end-force tools: a spinner of four beam support types, a
 * figure, a status line, eight result read-outs, and an input area each subclass fills through
 * AddNumericControl. CreateLayout finds the views and lets the subclass add its inputs. It then
 * routes every input's ValueChanged and the spinner's ItemSelected to PrepareCalculations. That
 * method checks that all inputs hold valid values, then calls the subclass's CheckValues, and only
 * then calls DoCalculations and copies the result into the read-outs. IgnoreValueChanged
 * suppresses that path while clearing, defaulting or loading, so each batch ends with one explicit
 * recalculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using SmartAssembly.Attributes;

namespace EvleTix.Tools;

[DoNotObfuscate]
internal abstract class _BaseEngFixedEndForcesToolFragment : _BaseToolFragment
{
    /// <summary>
    /// This is protected so subclasses can also batch changes; while it is true, OnValueChanged
    /// skips PrepareCalculations. The methods here set it back to false rather than restoring an
    /// earlier value.
    /// </summary>
    protected bool IgnoreValueChanged = false;

    /// <summary>
    /// Filled only by AddNumericControl; it drives validation, clearing, unit resets and
    /// persistence.
    /// </summary>
    List<Controls.NumericWithUnit> inputControls;
    /// <summary>
    /// These eight output read-outs are cleared together whenever the inputs fail a check.
    /// </summary>
    List<Controls.NumericWithUnit> resultControls;

    LinearLayout inputLayout;
    Controls.ResultStatus ctlStatus;
    Controls.FigureCardView imgFigure;

    protected Controls.TitledSpinner cmbBeamSupports;
    Controls.NumericWithUnit numMa;
    Controls.NumericWithUnit numMb;
    Controls.NumericWithUnit numMpos;
    Controls.NumericWithUnit numXpos;
    Controls.NumericWithUnit numVa;
    Controls.NumericWithUnit numVb;
    Controls.NumericWithUnit numRa;
    Controls.NumericWithUnit numRb;
    View sepMpos;

    protected abstract int FigureFixedTwoEndsResource { get; }
    protected abstract int FigureFixedOneEndsResource { get; }
    protected abstract int FigureSimplySupportedResource { get; }
    protected abstract int FigureCantileverResource { get; }

    protected abstract void PrepareControls();
    protected abstract bool CheckValues();
    protected abstract void SetDefaultData();
    protected abstract Library.Engineering.FixedEndForces.FixedEndForcesResult DoCalculations();

    internal _BaseEngFixedEndForcesToolFragment(ToolsEnum toolID) : base(toolID) { }

    protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        var root = inflater.Inflate(Resource.Layout.fragment_engineering_singlecalc, container, false);

        inputLayout = root.FindViewById<LinearLayout>(Resource.Id.inputLayout);

        ctlStatus = root.FindViewById<Controls.ResultStatus>(Resource.Id.ctlStatus);

        // SelectedBeamSupportTypes casts the spinner position straight to BeamSupportTypes, so
        // this item order has to agree with the enum's numeric values.
        var supportsTypes = new ImageTextItem[]
        {
            new ImageTextItem { Image = Resource.Drawable.button_BeamSupport_FixedTwoEnds, Title = Resources.GetString(Resource.String.eng_BeamSupportType_FixedTwoEnds) },
            new ImageTextItem { Image = Resource.Drawable.button_BeamSupport_FixedOneEnd, Title = Resources.GetString(Resource.String.eng_BeamSupportType_FixedOneEnd) },
            new ImageTextItem { Image = Resource.Drawable.button_BeamSupport_SimplySupported, Title = Resources.GetString(Resource.String.eng_BeamSupportType_SimplySupported) },
            new ImageTextItem { Image = Resource.Drawable.button_BeamSupport_Cantilever, Title = Resources.GetString(Resource.String.eng_BeamSupportType_Cantilever) },
        };
        cmbBeamSupports = root.FindViewById<Controls.TitledSpinner>(Resource.Id.cmbBeamSupports);
        cmbBeamSupports.SetDataSource(supportsTypes);

        numMa = root.FindViewById<Controls.NumericWithUnit>(Resource.Id.numMa);
        numMb = root.FindViewById<Controls.NumericWithUnit>(Resource.Id.numMb);
        numMpos = root.FindViewById<Controls.NumericWithUnit>(Resource.Id.numMpos);
        numXpos = root.FindViewById<Controls.NumericWithUnit>(Resource.Id.numXpos);
        numVa = root.FindViewById<Controls.NumericWithUnit>(Resource.Id.numVa);
        numVb = root.FindViewById<Controls.NumericWithUnit>(Resource.Id.numVb);
        numRa = root.FindViewById<Controls.NumericWithUnit>(Resource.Id.numRa);
        numRb = root.FindViewById<Controls.NumericWithUnit>(Resource.Id.numRb);
        sepMpos = root.FindViewById<View>(Resource.Id.sepMpos);

        imgFigure = root.FindViewById<Controls.FigureCardView>(Resource.Id.imgFigure);
        // Shows the fixed-two-ends figure until a selection is handled.
        imgFigure.SetImageResource(FigureFixedTwoEndsResource);

        // Both lists must exist before PrepareControls, because AddNumericControl appends to
        // inputControls and adds views to the inputLayout found above.
        inputControls = new List<Controls.NumericWithUnit>();
        resultControls = new List<Controls.NumericWithUnit> { numMa, numMb, numMpos, numXpos, numVa, numVb, numRa, numRb };
        PrepareControls();

        cmbBeamSupports.ItemSelected += (s, e) =>
        {
            switch (SelectedBeamSupportTypes)
            {
                case Library.Engineering.FixedEndForces.BeamSupportTypes.FixedTwoEnds:
                    imgFigure.SetImageResource(FigureFixedTwoEndsResource);
                    break;

                case Library.Engineering.FixedEndForces.BeamSupportTypes.FixedOneEnd:
                    imgFigure.SetImageResource(FigureFixedOneEndsResource);
                    break;

                case Library.Engineering.FixedEndForces.BeamSupportTypes.SimplySupported:
                    imgFigure.SetImageResource(FigureSimplySupportedResource);
                    break;

                case Library.Engineering.FixedEndForces.BeamSupportTypes.Cantilever:
                    imgFigure.SetImageResource(FigureCantileverResource);
                    break;
            }
            // A cantilever hides the positive-moment value, its position and their separator;
            // every other type shows them again.
            if (SelectedBeamSupportTypes == Library.Engineering.FixedEndForces.BeamSupportTypes.Cantilever)
            {
                numMpos.Visibility = ViewStates.Gone;
                numXpos.Visibility = ViewStates.Gone;
                sepMpos.Visibility = ViewStates.Gone;
            }
            else
            {
                numMpos.Visibility = ViewStates.Visible;
                numXpos.Visibility = ViewStates.Visible;
                sepMpos.Visibility = ViewStates.Visible;
            }
            // Going through OnValueChanged means a support change recalculates only while changes
            // are not suppressed.
            OnValueChanged(s, EventArgs.Empty);
        };

        // Wired after PrepareControls so that every input added there gets the handler; a control
        // added later through AddNumericControl would not.
        foreach (var ctrl in inputControls)
            ctrl.ValueChanged += OnValueChanged;

        return root;
    }

    void OnValueChanged(object sender, EventArgs e)
    {
        if (!IgnoreValueChanged)
            PrepareCalculations();
    }

    protected Library.Engineering.FixedEndForces.BeamSupportTypes SelectedBeamSupportTypes
    {
        get => (Library.Engineering.FixedEndForces.BeamSupportTypes)cmbBeamSupports.SelectedPosition;
        set => cmbBeamSupports.SelectedPosition = (int)value;
    }

    protected Controls.NumericWithUnit AddNumericControl(string title, Library.Units.UnitTypes unitType, bool allowZero = false, bool allowNegative = false, string tag = null)
    {
        var ctrl = new Controls.NumericWithUnit(Context)
        {
            LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
        };

        // The tag is the control's preference key, and without one the title is used, so titles
        // within one tool need to differ or they would share a saved value.
        if (string.IsNullOrEmpty(tag))
            tag = title;
        ctrl.Title = title;
        ctrl.UnitType = unitType;
        ctrl.UnitVisible = true;
        ctrl.AllowZero = allowZero;
        ctrl.AllowNegative = allowNegative;
        ctrl.ReadOnly = false;
        ctrl.TagString = tag;
        ctrl.TextGravity = GravityFlags.Center;

        inputControls.Add(ctrl);
        inputLayout.AddView(ctrl);
        return ctrl;
    }

    protected View AddMargin()
    {
        // The height is 5 dp converted to pixels and truncated by the int cast; for example, a
        // 2.75 pixels-per-dp screen gives 13.75, stored as 13.
        var v = new View(Context) { LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)(5 * dp)) };
        inputLayout.AddView(v);
        return v;
    }

    /// <summary>
    /// The pixel size of one dp for the current context, used as a multiplier.
    /// </summary>
    protected float dp => Helper.dpToPx(1, Context);

    protected override void ClearData()
    {
        // Clearing each input would otherwise fire ValueChanged once per control; suppressing it
        // lets one check run afterwards.
        IgnoreValueChanged = true;
        foreach (Controls.NumericWithUnit ctrl in inputControls)
            ctrl.ClearValue();
        IgnoreValueChanged = false;
        PrepareCalculations();
        // Results are cleared after that check, so they end up empty whatever the check decided.
        ClearResult();
    }

    protected void ClearResult()
    {
        foreach (Controls.NumericWithUnit ctrl in resultControls)
            ctrl.ClearValue();
    }

    protected override void FillDefaultData()
    {
        // Starts from a cleared state, then applies the defaults with events suppressed and
        // recalculates once.
        ClearData();
        IgnoreValueChanged = true;
        SetDefaultData();
        IgnoreValueChanged = false;
        PrepareCalculations();
    }

    internal override void ResetUnits()
    {
        foreach (Controls.NumericWithUnit ctrl in inputControls)
            ctrl.ResetUnit();
        foreach (Controls.NumericWithUnit ctrl in resultControls)
            ctrl.ResetUnit();
    }

    protected override void LoadData(ISharedPreferences prefs)
    {
        IgnoreValueChanged = true;
        // Defaults go in first, so each control's current Value becomes the fallback when its key
        // is missing from prefs.
        SetDefaultData();
        // A missing SupportTypes key falls back to position 0.
        cmbBeamSupports.SelectedPosition = prefs.GetInt("SupportTypes", 0);
        foreach (Controls.NumericWithUnit ctrl in inputControls)
            ctrl.Value = prefs.GetFloat(ctrl.TagString, (float)ctrl.Value);
        IgnoreValueChanged = false;
        PrepareCalculations();
    }

    protected override void SaveData(ISharedPreferencesEditor editor)
    {
        editor.PutInt("SupportTypes", cmbBeamSupports.SelectedPosition);
        foreach (Controls.NumericWithUnit ctrl in inputControls)
            editor.PutFloat(ctrl.TagString, (float)ctrl.Value);
    }

    void PrepareCalculations()
    {
        // Any input without a valid value reports missing values. CheckValues is reached only when
        // all inputs are valid, so subclasses can read every Value there.
        if (!inputControls.All(ctrl => ctrl.IsValidValue))
        {
            SetInfoMessage(Statuses.MissingValues);
            return;
        }

        if (!CheckValues())
        {
            SetInfoMessage(Statuses.NotValidInputs);
            return;
        }

        // The status is set to OK before the read-outs are filled; a failing status instead clears
        // them in SetInfoMessage, so stale numbers are not left beside an error.
        var res = DoCalculations();
        SetInfoMessage(Statuses.Valid);
        FillResultControls(res);
    }

    void SetInfoMessage(Statuses status)
    {
        switch (status)
        {
            case Statuses.NotValidInputs:
                {
                    ctlStatus.SetTextAndStatus(Resource.String.common_NotValidInputMsg, Controls.ResultStatus.StatusEnum.Error);
                    ClearResult();
                }
                break;

            case Statuses.MissingValues:
                {
                    ctlStatus.SetTextAndStatus(Resource.String.common_MissingInputsMsg, Controls.ResultStatus.StatusEnum.Error);
                    ClearResult();
                }
                break;

            // Valid, and any status not handled above, lands here; the results are left for
            // FillResultControls to overwrite.
            default:
                {
                    ctlStatus.SetTextAndStatus(Resource.String.common_InputsOKMsg, Controls.ResultStatus.StatusEnum.OK);
                }
                break;
        }
    }

    void FillResultControls(Library.Engineering.FixedEndForces.FixedEndForcesResult result)
    {
        numMa.Value = result.Ma;
        numMb.Value = result.Mb;
        numMpos.Value = result.Mpos;
        numXpos.Value = result.Xpos;
        numVa.Value = result.Va;
        numVb.Value = result.Vb;
        numRa.Value = result.Ra;
        numRb.Value = result.Rb;
    }

    private enum Statuses
    {
        Valid,
        NotValidInputs,
        MissingValues
    }
}
