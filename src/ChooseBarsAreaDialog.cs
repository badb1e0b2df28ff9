/*
 * Lets the user build a reinforcement from two bar counts and two diameters, showing the total
 * area after every edit and handing the group to the callback only on OK. The constructor fills
 * the boxes and spinners from the given group, or from default when none is given, and then wires
 * each of them to ShowArea. ShowArea and the OK handler both read the Group property, which builds
 * a new BarsGroup from the controls on each read, so nothing is cached between edits.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Widget;
using EvleTix.Library.Concrete.BarCalculator;
using UnitTypes = EvleTix.Library.Units.UnitTypes;

namespace EvleTix
{
    /// <summary>
    /// Picks a reinforcement as N1 bars of one diameter plus N2 of another, showing their area,
    /// and hands the group to the callback on OK.
    /// </summary>
    class ChooseBarsAreaDialog : Dialog
    {
        /// <summary>
        /// Both spinner adapters are built from this array, so a spinner's selected position is
        /// also an index into it.
        /// </summary>
        readonly int[] diameters = BarCalculator.GetIntBarDiameters().ToArray();
        readonly EditText txtNo1, txtNo2;
        readonly Spinner cmbDia1, cmbDia2;
        readonly TextView lblArea;

        internal ChooseBarsAreaDialog(Context context, Action<BarsGroup> callback, BarsGroup? barsGroup) : base(context)
        {
            SetContentView(Resource.Layout.dialog_choose_bars_area);
            SetTitle(Resource.String.BarsInfo);

            txtNo1 = FindViewById<EditText>(Resource.Id.txtNo1);
            txtNo2 = FindViewById<EditText>(Resource.Id.txtNo2);
            cmbDia1 = FindViewById<Spinner>(Resource.Id.cmbDia1);
            cmbDia2 = FindViewById<Spinner>(Resource.Id.cmbDia2);
            lblArea = FindViewById<TextView>(Resource.Id.lblArea);

            BarsGroup group = barsGroup ?? default;
            txtNo1.Text = group.No1.ToString();
            txtNo2.Text = group.No2.ToString();
            cmbDia1.Adapter = new ArrayAdapter(context, Android.Resource.Layout.SimpleSpinnerDropDownItem, diameters);
            cmbDia2.Adapter = new ArrayAdapter(context, Android.Resource.Layout.SimpleSpinnerDropDownItem, diameters);
            // A diameter missing from the list makes IndexOf return -1, and Math.Max turns that
            // into the first entry instead of an invalid selection.
            cmbDia1.SetSelection(Math.Max(0, Array.IndexOf(diameters, group.Kind1.Diameter)));
            cmbDia2.SetSelection(Math.Max(0, Array.IndexOf(diameters, group.Kind2.Diameter)));

            // Any change to a count or a diameter recomputes the whole area from the current
            // Group.
            txtNo1.TextChanged += delegate { ShowArea(); };
            txtNo2.TextChanged += delegate { ShowArea(); };
            cmbDia1.ItemSelected += delegate { ShowArea(); };
            cmbDia2.ItemSelected += delegate { ShowArea(); };
            // Fills the label once before any edit, since setting up the controls is not relied on
            // to raise the events.
            ShowArea();

            FindViewById<Button>(Resource.Id.btnOK).Click += delegate
            {
                // The group is read at the moment of the click, so it reflects the last edits;
                // Cancel dismisses without calling the callback.
                callback(Group);
                Dismiss();
            };
            FindViewById<Button>(Resource.Id.btnCancel).Click += delegate { Dismiss(); };
        }

        BarsGroup Group => new BarsGroup(Helper.GetEditTextIntValue(txtNo1, 0), diameters[cmbDia1.SelectedItemPosition],
            Helper.GetEditTextIntValue(txtNo2, 0), diameters[cmbDia2.SelectedItemPosition]);

        void ShowArea()
        {
            lblArea.Text = Global.Units.ConvertUnitStandardString(UnitTypes.Reinforcement, Group.TotalArea, true);
        }
    }
}
