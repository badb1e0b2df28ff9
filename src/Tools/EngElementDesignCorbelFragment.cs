/*
 * Collects corbel geometry, shear and tension forces and concrete materials, runs
 * Corbel.DesignCorbel, and shows the two reinforcement areas with a status message. Every input's
 * TextChanged, the materials' ValueChanged and the minimum-tension checkbox all lead to
 * DoCalculations. The IgnoreTextChanged flag silences those handlers while a method writes many
 * fields at once. Each such method runs one calculation after it clears or restores the flag. When
 * the checkbox is ticked, N is derived from V and made read-only.
 */
using System.Linq;
using System.Collections.Generic;

using Android.OS;
using Android.Views;
using Android.Content;
using Android.Widget;

using EvleTix.Library.Concrete.SyrianCode;
using EvleTix.Library.Concrete.SyrianCode.ElementDesign;
using static EvleTix.Library.Concrete.SyrianCode.ElementDesign.Corbel;
using static EvleTix.Library.Units;
using EvleTix.Controls;
using EvleTix.Tools;

namespace EvleTix.Tools
{
	[SmartAssembly.Attributes.DoNotObfuscate]
	class EngElementDesignCorbelFragment : _BaseToolFragment
	{
		/// <summary>
		/// While true, DoCalculations returns at once, so fields written in bulk don't each start a
		/// calculation through their change events.
		/// </summary>
		private bool IgnoreTextChanged = false;

		private FigureCardView imgFigure;

		private NumericWithUnit numL;
		private NumericWithUnit numAv;
		private NumericWithUnit numH;
		private NumericWithUnit numB;
		private NumericWithUnit numA;
		private ConcreteMaterials ctlMaterials;

		private NumericWithUnit numV_in;
		private NumericWithUnit numN_in;
		private CheckBox chkMinimumN;

		private NumericWithUnit numAs_out;
		private NumericWithUnit numAh_out;
		private ResultStatus ctlStatus;

		/// <summary>
		/// numN_in is in this list even when it is derived, so it is cleared, reset and checked for
		/// a valid value with the typed inputs.
		/// </summary>
		private List<NumericWithUnit> AllInputControls;
		private List<NumericWithUnit> AllOutputControls;

		#region ===== Initialize =====

		public EngElementDesignCorbelFragment() : base(ToolsEnum.Eng_ElementDesign_Corbel)
		{
		}

		protected override string ConfigFileName => "EngElementDesignCorbel";

		#endregion

		protected override View CreateLayout(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.EngElementDesign_Corbel, container, false);

			imgFigure = view.FindViewById<FigureCardView>(Resource.Id.imgFigure);
			numL = view.FindViewById<NumericWithUnit>(Resource.Id.numL);
			numAv = view.FindViewById<NumericWithUnit>(Resource.Id.numAv);
			numH = view.FindViewById<NumericWithUnit>(Resource.Id.numH);
			numB = view.FindViewById<NumericWithUnit>(Resource.Id.numB);
			numA = view.FindViewById<NumericWithUnit>(Resource.Id.numA);
			ctlMaterials = view.FindViewById<ConcreteMaterials>(Resource.Id.ctlMaterials);

			numV_in = view.FindViewById<NumericWithUnit>(Resource.Id.numV_in);
			numN_in = view.FindViewById<NumericWithUnit>(Resource.Id.numN_in);
			chkMinimumN = view.FindViewById<CheckBox>(Resource.Id.chkMinimumN);

			numAs_out = view.FindViewById<NumericWithUnit>(Resource.Id.numAs_out);
			numAh_out = view.FindViewById<NumericWithUnit>(Resource.Id.numAh_out);

			ctlStatus = view.FindViewById<ResultStatus>(Resource.Id.ctlStatus);

			AllInputControls = new List<NumericWithUnit>(
				new NumericWithUnit[] { numL, numAv, numH, numB, numA, numN_in, numV_in } );
			AllOutputControls = new List<NumericWithUnit>(
				new NumericWithUnit[] { numAs_out, numAh_out });

			foreach(var item in AllInputControls)
			{
				item.TextChanged +=
					(o, e) =>
					{
						// In minimum-tension mode DoCalculations writes N itself, so a change to
						// N's text there does not start another calculation.
						if(!((o == numN_in) && (chkMinimumN.Checked)))
							DoCalculations();
					};
			}

			ctlMaterials.ValueChanged +=
				(o, e) => DoCalculations();

			chkMinimumN.CheckedChange += 
				(o, e) => 
				{
					// Unticking only makes N editable again, keeping its last derived value and
					// running no calculation; ticking recalculates so N is derived at once.
					numN_in.ReadOnly = chkMinimumN.Checked;
					if(chkMinimumN.Checked)
						DoCalculations(); 
				};

			imgFigure.SetImageResource(Resource.Drawable.img_ED_Corbel);

			return view;
		}

		protected override void ClearData()
		{
			// The flag is saved and restored rather than forced to false, so a caller that already
			// suppresses calculation keeps doing so.
			bool lastIgnoreTextChanged = IgnoreTextChanged;
			IgnoreTextChanged = true;

			AllInputControls.ForEach(item => item.ClearValue());
			AllOutputControls.ForEach(item => item.ClearValue());

			IgnoreTextChanged = lastIgnoreTextChanged;

			DoCalculations();
		}

		void ClearResult()
		{
			AllOutputControls.ForEach(item => item.ClearValue());
		}

		void ClearIfZero()
		{
			bool lastIgnoreTextChanged = IgnoreTextChanged;
			IgnoreTextChanged = true;

			foreach (var item in AllInputControls)
			{
				// Preferences return 0 for absent keys, so a zero in a field that doesn't allow
				// zero becomes empty and is reported as missing rather than used.
				if ((item.Value == 0) && (!item.AllowZero))
					item.ClearValue();
			}

			IgnoreTextChanged = lastIgnoreTextChanged;

			// When called from LoadData the flag is still true, so this call returns at once and
			// LoadData runs the real calculation afterwards.
			DoCalculations();
		}

		protected override void FillDefaultData()
		{
			// Starting from cleared fields means any field not set below stays empty.
			ClearData();

			bool lastIgnoreTextChanged = IgnoreTextChanged;
			IgnoreTextChanged = true;

			numL.Value = 1000;
			numAv.Value = 800;
			numH.Value = 1000;
			numB.Value = 400;
			numA.Value = 30;

			numV_in.Value = 800 * 1000;
			// If the state changes, CheckedChange makes N read-only, and its DoCalculations
			// returns early because the flag is set. The final call then derives N = 0.2 × 800000
			// = 160000.
			chkMinimumN.Checked = true;

			ctlMaterials.LoadValues();

			IgnoreTextChanged = lastIgnoreTextChanged;

			DoCalculations();
		}

		internal override void ResetUnits()
		{
			AllInputControls.ForEach(item => item.ResetUnit());
			AllOutputControls.ForEach(item => item.ResetUnit());
			ctlMaterials.ResetUnits();
		}

		protected override void LoadData(ISharedPreferences prefs)
		{
			// Forced to true and later to false rather than saved and restored.
			IgnoreTextChanged = true;

			numL.Value = prefs.GetFloat("L", 0);
			numAv.Value = prefs.GetFloat("av", 0);
			numH.Value = prefs.GetFloat("H", 0);
			numB.Value = prefs.GetFloat("B", 0);
			numA.Value = prefs.GetFloat("a", 0);

			numV_in.Value = prefs.GetFloat("ShearForce", 0);
			numN_in.Value = prefs.GetFloat("TensionForce", 0);
			// With no stored key the box starts ticked, so N is derived.
			chkMinimumN.Checked = prefs.GetBoolean("MinimumTension", true);

			ctlMaterials.LoadValues();

			ClearIfZero();

			IgnoreTextChanged = false;

			DoCalculations();
		}

		protected override void SaveData(ISharedPreferencesEditor editor)
		{
			editor.PutFloat("L", (float)numL.Value);
			editor.PutFloat("av", (float)numAv.Value);
			editor.PutFloat("H", (float)numH.Value);
			editor.PutFloat("B", (float)numB.Value);
			editor.PutFloat("a", (float)numA.Value);

			editor.PutFloat("ShearForce", (float)numV_in.Value);
			editor.PutFloat("TensionForce", (float)numN_in.Value);
			editor.PutBoolean("MinimumTension", chkMinimumN.Checked);

			ctlMaterials.SaveValues();
		}

		internal void DoCalculations()
		{
			if (IgnoreTextChanged)
				return;

			// For example, V = 800000 gives N = 160000. If V is invalid, N is emptied and the
			// missing-value check below fails.
			if (chkMinimumN.Checked)
			{
				if (numV_in.IsValidValue)
					numN_in.Value = 0.2 * numV_in.Value;
				else
					numN_in.ClearValue();
			}

			//  Check if any value is missing
			if (!CheckMissingValues())
			{
				ClearResult();
				return;
			}

			CorbelResult res = Corbel.DesignCorbel(numV_in.Value, numN_in.Value, numL.Value, numH.Value, numB.Value, numA.Value, numAv.Value, ctlMaterials.Fc, ctlMaterials.FyReduced);
			ShowInformation(res.State);

			// Only ResultOK shows areas. Every other state empties the outputs, and
			// ShowInformation has already set the status message.
			if (res.State == CorbelResultStateEnum.ResultOK)
			{
				numAs_out.Value = res.As;
				numAh_out.Value = res.Ah;
			}
			else
			{
				ClearResult();
			}
		}

		bool CheckMissingValues()
		{
			// Only visible inputs are checked, so a field the layout hides doesn't block the
			// calculation.
			if(!AllInputControls.Where(nc => nc.Visibility == ViewStates.Visible).All(nc => nc.IsValidValue) || (!ctlMaterials.AllHasValidValues))
			{
				ctlStatus.SetTextAndStatus(Resource.String.Msg_Empty, ResultStatus.StatusEnum.Error);
				return false;
			}
			return true;
		}

		void ShowInformation(CorbelResultStateEnum resultState)
		{
			if (resultState == CorbelResultStateEnum.ResultOK)
				ctlStatus.Status = ResultStatus.StatusEnum.OK;
			else
				ctlStatus.Status = ResultStatus.StatusEnum.Error;

			switch (resultState)
			{
				case CorbelResultStateEnum.ResultOK:
					ctlStatus.SetTextID(Resource.String.Msg_ED_Corbel_ResultOK);
					break;
				case CorbelResultStateEnum.SmallSection:
					ctlStatus.SetTextID(Resource.String.Msg_ED_Corbel_SmallSection);
					break;
				case CorbelResultStateEnum.NotValidDimensions:
					ctlStatus.SetTextID(Resource.String.Msg_ED_NotValidDimensions);
					break;
				case CorbelResultStateEnum.NotCorbel:
					ctlStatus.SetTextID(Resource.String.Msg_ED_Corbel_NotCorbel);
					break;
				case CorbelResultStateEnum.NotValidForces:
					ctlStatus.SetTextID(Resource.String.Msg_ED_NotValidForces);
					break;
				// Any state not listed shows "-" with the error status.
				default:
					ctlStatus.Text = "-";
					break;
			}
		}
	}
}
