/*
 * Corrects a measured concrete strength Fc to the value shown as Fc28, using CalculateStrength
 * from the statically imported ConcreteStrengthCorrection with specimen shape, specimen age and
 * cement type chosen in three spinners. Each spinner selection and each text change in Fc
 * recomputes at once unless IgnoreTextChanged is set. Clearing, defaulting and loading set it so
 * that several changes lead to a single calculation. Inputs persist under the keys SpecimenShape,
 * SpecimenAge, CementType and Fc.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using EvleTix.Controls;
using SmartAssembly.Attributes;
using static EvleTix.Library.Concrete.SyrianCode.ConcreteStrengthCorrection;

namespace EvleTix.Tools;

[DoNotObfuscate]
internal class EngOthersConcreteStrengthCorrectionFragment : _BaseToolFragment
{
    /// <summary>
    /// While true, the four handlers wired in SetupEvents skip DoCalculations.
    /// </summary>
    bool IgnoreTextChanged = false;

    ScrollView root;
    TitledSpinner cmbShape;
    TitledSpinner cmbAge;
    TitledSpinner cmbCementType;
    NumericWithUnit numFc;
    NumericWithUnit numFc28;

    public EngOthersConcreteStrengthCorrectionFragment() : base(ToolsEnum.Eng_Others_ConcreteStrengthCorrection) { }

    protected override string ConfigFileName => "EngOthersConcreteStrengthCorrection";

    protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        var root = inflater.Inflate(Resource.Layout.fragment_engOthersConcreteStrengthCorrection, container, false);

        this.root = root.FindViewById<ScrollView>(Resource.Id.rootScene);
        cmbShape = root.FindViewById<TitledSpinner>(Resource.Id.cmbShape);
        cmbAge = root.FindViewById<TitledSpinner>(Resource.Id.cmbAge);
        cmbCementType = root.FindViewById<TitledSpinner>(Resource.Id.cmbCementType);
        numFc = root.FindViewById<NumericWithUnit>(Resource.Id.numFc);
        numFc28 = root.FindViewById<NumericWithUnit>(Resource.Id.numFc28);

        // DoCalculations casts the spinner positions straight to SpecimenShapes, SpecimenAges and
        // CementTypes, so each array's item order has to match its enum's numeric values.
        cmbShape.SetDataSource(Resource.Array.conc_specimen_shapes);
        cmbAge.SetDataSource(Resource.Array.conc_specimen_ages);
        cmbCementType.SetDataSource(Resource.Array.conc_cement_types);

        SetupEvents();

        return root;
    }

    void SetupEvents()
    {
        cmbShape.ItemSelected += (o, e) =>
        {
            if (!IgnoreTextChanged)
                DoCalculations();
        };
        cmbAge.ItemSelected += (o, e) =>
        {
            if (!IgnoreTextChanged)
                DoCalculations();
        };
        cmbCementType.ItemSelected += (o, e) =>
        {
            if (!IgnoreTextChanged)
                DoCalculations();
        };
        numFc.TextChanged += (o, e) =>
        {
            if (!IgnoreTextChanged)
                DoCalculations();
        };
    }

    protected override void ClearData()
    {
        // The previous flag is kept and restored rather than reset to false, so a caller that had
        // already suppressed recalculation stays suppressed.
        bool tempIgnoreTextChanged = IgnoreTextChanged;
        IgnoreTextChanged = true;
        // Emptying Fc would otherwise fire TextChanged and compute; the spinners keep their
        // positions.
        numFc.ValueString = "";
        IgnoreTextChanged = tempIgnoreTextChanged;

        ClearResult();
    }

    void ClearResult()
    {
        numFc28.ClearValue();
    }

    protected override void FillDefaultData()
    {
        bool tempIgnoreTextChanged = IgnoreTextChanged;
        IgnoreTextChanged = true;

        cmbShape.SelectedPosition = 0;
        // Age default is position 2, the same fallback LoadData uses when SpecimenAge is missing.
        cmbAge.SelectedPosition = 2;
        cmbCementType.SelectedPosition = 0;
        numFc.Value = 20;

        IgnoreTextChanged = tempIgnoreTextChanged;
        DoCalculations();
    }

    internal override void ResetUnits()
    {
        numFc.ResetUnit();
        numFc28.ResetUnit();
    }

    protected override void LoadData(ISharedPreferences prefs)
    {
        // Unlike ClearData, this leaves the flag false whatever it was before, then runs one
        // calculation on the loaded inputs.
        IgnoreTextChanged = true;

        cmbShape.SelectedPosition = prefs.GetInt("SpecimenShape", 0);
        cmbAge.SelectedPosition = prefs.GetInt("SpecimenAge", 2);
        cmbCementType.SelectedPosition = prefs.GetInt("CementType", 0);
        numFc.Value = prefs.GetFloat("Fc", 20);

        IgnoreTextChanged = false;
        DoCalculations();
    }

    protected override void SaveData(ISharedPreferencesEditor editor)
    {
        editor.PutInt("SpecimenShape", cmbShape.SelectedPosition);
        editor.PutInt("SpecimenAge", cmbAge.SelectedPosition);
        editor.PutInt("CementType", cmbCementType.SelectedPosition);
        editor.PutFloat("Fc", (float)numFc.Value);
    }

    internal void DoCalculations()
    {
        int posSpecimenShape = cmbShape.SelectedPosition;
        SpecimenAges selectedAge = (SpecimenAges)cmbAge.SelectedPosition;
        CementTypes selectedCementType = (CementTypes)cmbCementType.SelectedPosition;
        double fc = numFc.Value;

        // No range check happens here; Fc is passed as it stands along with the three cast
        // selections, and the result goes straight to the read-out control.
        double fc28 = CalculateStrength((SpecimenShapes)posSpecimenShape, selectedAge, selectedCementType, fc);

        numFc28.Value = fc28;
    }
}
