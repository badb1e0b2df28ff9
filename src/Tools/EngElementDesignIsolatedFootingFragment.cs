/*
 * Sizes and checks an isolated footing from soil, column, load, cover and material inputs. With
 * auto sizing ticked, IsolatedFooting.CalcFootingDimensions computes L, W and H and writes them
 * into read-only dimension fields. Otherwise the typed dimensions are used.
 * CheckFootingAndCalcReinforcement then returns the reinforcement areas, a set of check flags and
 * a stress value, shown through a formatted status text. As in the corbel tool, an
 * IgnoreTextChanged flag suppresses calculations during bulk writes, and one calculation follows.
 */
using Android.OS;
using Android.Views;
using Android.Content;
using Android.Widget;
using System.Linq;
using System.Collections.Generic;

using EvleTix.Library.Concrete.SyrianCode.ElementDesign;
using static EvleTix.Library.Concrete.SyrianCode.ElementDesign.IsolatedFooting;
using static EvleTix.Library.Units;
using EvleTix.Controls;
using EvleTix.Tools;

namespace EvleTix.Tools
{
	[SmartAssembly.Attributes.DoNotObfuscate]
	class EngElementDesignIsolatedFootingFragment : _BaseToolFragment
	{
		/// <summary>
		/// While true, DoCalculations returns at once. ClearData, ClearIfZero, FillDefaultData and
		/// LoadData set it while writing fields.
		/// </summary>
		private bool IgnoreTextChanged = false;

		private FigureCardView imgFigure;
		private NumericWithUnit numSigma;
		private NumericWithUnit numDf;
		private NumericWithUnit numGamma;
		private NumericWithUnit numExtraW;
		private NumericWithUnit numCL;
		private NumericWithUnit numCW;
		private NumericWithUnit numNu;
		private NumericWithUnit numLoadFactor;
		private CheckBox chkAutoCalcDim;
		private NumericWithUnit numL;
		private NumericWithUnit numW;
		private NumericWithUnit numH;
		private NumericWithUnit numA;
		private NumericWithUnit numAsL;
		private NumericWithUnit numAsW;
		private NumericWithUnit numAsL_m;
		private NumericWithUnit numAsW_m;
		private ConcreteMaterials ctlMaterials;
		private ResultStatus ctlStatus;

		private List<NumericWithUnit> AllInputControls;
		private List<NumericWithUnit> AllOutputControls;
		/// <summary>
		/// L, W and H are kept apart from the other inputs because they are outputs when auto
		/// sizing is on and inputs when it is off. Each method treats them according to
		/// chkAutoCalcDim.
		/// </summary>
		private List<NumericWithUnit> FootingDimControls;

		#region ===== Initialize =====

		public EngElementDesignIsolatedFootingFragment() : base(ToolsEnum.Eng_ElementDesign_IsolatedFooting)
		{
		}

		protected override string ConfigFileName => "EngElementDesignIsolatedFooting";

		#endregion

		protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.EngElementDesign_IsolatedFooting, container, false);

			imgFigure = view.FindViewById<FigureCardView>(Resource.Id.imgFigure);

			numSigma = view.FindViewById<NumericWithUnit>(Resource.Id.numSigma);
			numDf = view.FindViewById<NumericWithUnit>(Resource.Id.numDf);
			numGamma = view.FindViewById<NumericWithUnit>(Resource.Id.numGamma);
			numExtraW = view.FindViewById<NumericWithUnit>(Resource.Id.numExtraW);
			numCL = view.FindViewById<NumericWithUnit>(Resource.Id.numCL);
			numCW = view.FindViewById<NumericWithUnit>(Resource.Id.numCW);
			
			numNu = view.FindViewById<NumericWithUnit>(Resource.Id.numNu);
			numLoadFactor = view.FindViewById<NumericWithUnit>(Resource.Id.numLoadFactor);

			chkAutoCalcDim = view.FindViewById<CheckBox>(Resource.Id.chkAutoCalcDim);
			numL = view.FindViewById<NumericWithUnit>(Resource.Id.numL);
			numW = view.FindViewById<NumericWithUnit>(Resource.Id.numW);
			numH = view.FindViewById<NumericWithUnit>(Resource.Id.numH);
			numA = view.FindViewById<NumericWithUnit>(Resource.Id.numA);

			numAsL = view.FindViewById<NumericWithUnit>(Resource.Id.numAsL);
			numAsW = view.FindViewById<NumericWithUnit>(Resource.Id.numAsW);
			numAsL_m = view.FindViewById<NumericWithUnit>(Resource.Id.numAsL_m);
			numAsW_m = view.FindViewById<NumericWithUnit>(Resource.Id.numAsW_m);

			ctlMaterials = view.FindViewById<ConcreteMaterials>(Resource.Id.ctlMaterials);
			ctlStatus = view.FindViewById<ResultStatus>(Resource.Id.ctlStatus);

			AllInputControls= new List<NumericWithUnit>(
				new NumericWithUnit[] { numSigma, numDf, numGamma, numExtraW, numCL, numCW, numNu, numLoadFactor, numA });
			FootingDimControls = new List<NumericWithUnit>(
				new NumericWithUnit[] { numL, numW, numH });

			AllOutputControls = new List<NumericWithUnit>(
				new NumericWithUnit[] { numAsL, numAsW, numAsL_m, numAsW_m });

			foreach(var item in AllInputControls)
			{
				item.TextChanged	+=
					(o, e) => DoCalculations();
			}
			foreach (var item in FootingDimControls)
			{
				// With auto sizing on, DoCalculations writes these fields itself, so their text
				// changes do not start another calculation.
				item.TextChanged += (o, e) => 
				{
					if (!chkAutoCalcDim.Checked)
						DoCalculations(); 
				};
			}

			ctlMaterials.ValueChanged +=
				(o, e) => DoCalculations();

			chkAutoCalcDim.CheckedChange += 
				(o, e) => 
				{
					// Unlike the corbel tool, both ticking and unticking recalculate. Unticking
					// keeps the last computed dimensions as editable starting values.
					FootingDimControls.ForEach(item => item.ReadOnly = chkAutoCalcDim.Checked);
					DoCalculations(); 
				};

			imgFigure.SetImageResource(Resource.Drawable.img_ED_IsolatedFooting);

			return view;
		}

		protected override void ClearData()
		{
			bool lastIgnoreTextChanged = IgnoreTextChanged;
			IgnoreTextChanged = true;

			AllInputControls.ForEach(item => item.ClearValue());
			FootingDimControls.ForEach(item => item.ClearValue());
			AllOutputControls.ForEach(item => item.ClearValue());

			IgnoreTextChanged = lastIgnoreTextChanged;

			DoCalculations();
		}

		void ClearResult()
		{
			AllOutputControls.ForEach(item => item.ClearValue());

			// Computed dimensions are emptied with the results in auto mode, while typed
			// dimensions are kept.
			if (chkAutoCalcDim.Checked)
				FootingDimControls.ForEach(item => item.ClearValue());
		}
		void ClearIfZero()
		{
			bool lastIgnoreTextChanged = IgnoreTextChanged;
			IgnoreTextChanged = true;

			foreach (var item in AllInputControls)
			{
				if ((item.Value == 0) && (!item.AllowZero))
					item.ClearValue();
			}
			// Dimension fields are only treated as inputs when typed by the user. In auto mode
			// their values come from the calculation.
			if (!chkAutoCalcDim.Checked)
			{
				foreach (var item in FootingDimControls)
				{
					if ((item.Value == 0) && (!item.AllowZero))
						item.ClearValue();
				}
			}

			IgnoreTextChanged = lastIgnoreTextChanged;

			DoCalculations();
		}

		protected override void FillDefaultData()
		{
			// ClearData empties every field first, so L, W and H, which are not set below, are
			// left for the auto calculation to fill.
			ClearData();

			bool lastIgnoreTextChanged = IgnoreTextChanged;
			IgnoreTextChanged = true;

			numSigma.Value = 0.25;
			numDf.Value = 1500;
			numGamma.Value = 18 * 1e-6;
			numExtraW.Value = 0.0;
			numCL.Value = 400;
			numCW.Value = 250;
			numNu.Value = 1000000;
			numLoadFactor.Value = 1.5;
			// If the state changes, CheckedChange makes the dimension fields read-only, and its
			// DoCalculations returns early because the flag is set.
			chkAutoCalcDim.Checked = true;
			numA.Value = 30;

			ctlMaterials.LoadValues();

			IgnoreTextChanged = lastIgnoreTextChanged;

			DoCalculations();
		}

		internal override void ResetUnits()
		{
			AllInputControls.ForEach(item => item.ResetUnit());
			FootingDimControls.ForEach(item => item.ResetUnit());
			AllOutputControls.ForEach(item => item.ResetUnit());
			ctlMaterials.ResetUnits();
		}

		protected override void LoadData(ISharedPreferences prefs)
		{
			IgnoreTextChanged = true;

			numSigma.Value = prefs.GetFloat("BearingCapacity", 0);
			numDf.Value = prefs.GetFloat("Df", 0);
			numGamma.Value = prefs.GetFloat("SoilVolumeWeight", 0);
			numExtraW.Value = prefs.GetFloat("ExtraW", 0);
			numCL.Value = prefs.GetFloat("ColLength", 0);
			numCW.Value = prefs.GetFloat("ColWidth", 0);
			numNu.Value = prefs.GetFloat("Nu", 0);
			numLoadFactor.Value = prefs.GetFloat("LoadFactor", 0);
			numA.Value = prefs.GetFloat("Cover", 0);
			chkAutoCalcDim.Checked = prefs.GetBoolean("AutoCalcDim", true);
			// Stored dimensions are only read back in manual mode. In auto mode the final
			// calculation recomputes them.
			if (!chkAutoCalcDim.Checked)
			{
				numL.Value = prefs.GetFloat("Length", 0);
				numW.Value = prefs.GetFloat("Width", 0);
				numH.Value = prefs.GetFloat("Height", 0);
			}

			ctlMaterials.LoadValues();

			ClearIfZero();

			IgnoreTextChanged = false;

			DoCalculations();
		}

		protected override void SaveData(ISharedPreferencesEditor editor)
		{
			editor.PutFloat("BearingCapacity", (float)numSigma.Value);
			editor.PutFloat("Df", (float)numDf.Value);
			editor.PutFloat("SoilVolumeWeight", (float)numGamma.Value);
			editor.PutFloat("ExtraW", (float)numExtraW.Value);
			editor.PutFloat("ColLength", (float)numCL.Value);
			editor.PutFloat("ColWidth", (float)numCW.Value);
			editor.PutFloat("Nu", (float)numNu.Value);
			editor.PutFloat("LoadFactor", (float)numLoadFactor.Value);
			editor.PutFloat("Cover", (float)numA.Value);
			editor.PutBoolean("AutoCalcDim", chkAutoCalcDim.Checked);
			// These are saved in both modes, but LoadData ignores them when auto sizing is ticked.
			editor.PutFloat("Length", (float)numL.Value);
			editor.PutFloat("Width", (float)numW.Value);
			editor.PutFloat("Height", (float)numH.Value);

			ctlMaterials.SaveValues();
		}

		internal void DoCalculations()
		{
			if (IgnoreTextChanged)
				return;

			//  Check if any value is missing
			if (!CheckMissingValues())
			{
				ClearResult();
				return;
			}

			var colDim = new ColumnDimensions(numCL.Value, numCW.Value);
			// Df is passed with its sign flipped, and the last SoilProperties argument is fixed at
			// 0.
			var soil = new SoilProperties(numSigma.Value, -numDf.Value, numGamma.Value, numExtraW.Value, 0);
			IsolatedFootingDimensions footingDim;
			if (chkAutoCalcDim.Checked)
			{
				footingDim = IsolatedFooting.CalcFootingDimensions(numNu.Value, numLoadFactor.Value, colDim, numA.Value, soil, ctlMaterials.Fc);
				// Any TextChanged raised by these writes is ignored by the dimension handler,
				// because auto sizing is on.
				numL.Value = footingDim.Length;
				numW.Value = footingDim.Width;
				numH.Value = footingDim.Height;
			}
			else
			{
				footingDim = new IsolatedFootingDimensions(numL.Value, numW.Value, numH.Value, numA.Value);
			}

			// Both modes reach the same check, so typed dimensions are verified just like computed
			// ones.
			IsolatedFootingResult res = IsolatedFooting.CheckFootingAndCalcReinforcement(numNu.Value, numLoadFactor.Value, colDim, footingDim, soil, ctlMaterials.Fc, ctlMaterials.FyReduced);
			ShowInformation(res.State, res.Check, res.Stress);

			// Only the Reinforcement flag decides whether areas are shown. A footing whose stress
			// or shear check failed still displays its areas next to the failed-check message.
			// ClearResult also empties computed dimensions in auto mode.
			if (!res.Check.HasFlag(CheckResult.Reinforcement))
			{
				numAsL.Value = res.AsL;
				numAsW.Value = res.AsW;
				numAsL_m.Value = res.AsLPerMeter;
				numAsW_m.Value = res.AsWPerMeter;
			}
			else
			{
				ClearResult();
			}
		}

		bool CheckMissingValues()
		{
			var visiableAllInputControls = AllInputControls.Where(nc => nc.Visibility == ViewStates.Visible);
			// Fails when any visible input is invalid, when typed dimensions are invalid in manual
			// mode, or when a material value is invalid.
			if(!visiableAllInputControls.All(nc => nc.IsValidValue) 
					|| (!chkAutoCalcDim.Checked && !FootingDimControls.All(nc => nc.IsValidValue)) 
					|| (!ctlMaterials.AllHasValidValues)
				)
			{
				ctlStatus.SetTextAndStatus(Resource.String.Msg_Empty, ResultStatus.StatusEnum.Error);
				return false;
			}
			return true;
		}

		void ShowInformation(IsolatedFootingResultStates resultState, CheckResult check, double stress)
		{
			if (resultState == IsolatedFootingResultStates.ResultOK)
				ctlStatus.Status = ResultStatus.StatusEnum.OK;
			else
				ctlStatus.Status = ResultStatus.StatusEnum.Error;

			// The template takes six arguments: the stress text, then five yes/no answers in the
			// order stress, stiffness, punching, one-way shear, reinforcement.
			string Msg_ResultText = Resources.GetString(Resource.String.Msg_IsolatedFooting_ResultText);
			string No_Msg = Resources.GetString(Resource.String.Msg_No);
			string Yes_Msg = Resources.GetString(Resource.String.Msg_Yes);

			// The stress is converted to the current stress unit and that unit's name is appended.
			string Stress = Global.Units.ConvertUnit(UnitTypes.Stress, stress, false, true).ToString() + " " + Global.Units.GetCurrentUnitName(UnitTypes.Stress, false);

			switch (resultState)
			{
				case IsolatedFootingResultStates.ResultOK:
					// A passing result answers No in all five check slots.
					Msg_ResultText = string.Format(Msg_ResultText, Stress, No_Msg, No_Msg, No_Msg, No_Msg, No_Msg);
					ctlStatus.Text = Msg_ResultText;
					break;
				case IsolatedFootingResultStates.NotValidDimensions:
					ctlStatus.SetTextID(Resource.String.Msg_ED_NotValidDimensions);
					break;
				case IsolatedFootingResultStates.InvalidLoadFactor:
					ctlStatus.SetTextID(Resource.String.Msg_ED_InvalidLoadFactor);
					break;
				case IsolatedFootingResultStates.CheckFailed:
					// Each slot reads Yes when its flag is set in check, and No otherwise.
					var StressState = check.HasFlag(CheckResult.Stress) ? Yes_Msg : No_Msg;
					var Stiffness = check.HasFlag(CheckResult.Stiffness) ? Yes_Msg : No_Msg;
					var PunchingTwoWay = check.HasFlag(CheckResult.Punching) ? Yes_Msg : No_Msg;
					var OneWayShear = check.HasFlag(CheckResult.ShearOneWay) ? Yes_Msg : No_Msg;
					var Reinforcement = check.HasFlag(CheckResult.Reinforcement) ? Yes_Msg : No_Msg;
					Msg_ResultText = string.Format(Msg_ResultText, Stress, StressState, Stiffness, PunchingTwoWay, OneWayShear, Reinforcement);
					ctlStatus.Text = Msg_ResultText;
					break;
				default:
					// Any state not listed shows "-" with the error status.
					ctlStatus.Text = "-";
					break;
			}
		}
	}
}
