/*
 * Builds one row of bar input from an ID label, a diameter spinner filled from BarCalculator's
 * integer diameters, and numeric fields for length and count. The children of the inflated layout
 * are moved directly into this LinearLayout, so the row itself is their container. A change in any
 * of the three inputs raises ValueChanged. The properties read and write the inputs directly, and
 * the diameter goes through the spinner's string list.
 */
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvleTix.Library;
using EvleTix.Library.Concrete.BarCalculator;
using System;
using System.Linq;

namespace EvleTix.Controls
{
    public class BarsWeightInputRow : LinearLayout
    {
        TextView lblID;
        Spinner cmbDia;
        string[] diameters;
        NumericWithUnit numLength;
        NumericWithUnit numCount;

        Context context;

        public event EventHandler ValueChanged;

        public BarsWeightInputRow(Context context) : this(context, null, 0)
        {
        }

        public BarsWeightInputRow(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public BarsWeightInputRow(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs);
        }

        private void Initialize(Context context, IAttributeSet attrs)
        {
            this.context = context;

            SetupLayout();
            if (attrs != null) SetupCustomProperties(attrs);
            SetupEvents();
        }

        private void SetupLayout()
        {
            LinearLayout layout = (LinearLayout)LayoutInflater.From(context).Inflate(Resource.Layout.BarsWeightInputRow_layout, this, false);
            // The count is captured first and child 0 is taken each time, because each removal
            // shifts the remaining children down.
            int count = layout.ChildCount;
            for (int i = 0; i < count; i++)
            {
                View child = layout.GetChildAt(0);
                layout.RemoveViewAt(0);
                AddView(child);
            }

            lblID = FindViewById<TextView>(Resource.Id.lblID);

            cmbDia = FindViewById<Spinner>(Resource.Id.cmbDia);
            // Diameters are held as strings so the same array backs the spinner and the Dia
            // lookup, whether by position or by IndexOf.
            diameters = BarCalculator.GetIntBarDiameters().Select(b => b.ToString()).ToArray();
            cmbDia.Adapter = new ArrayAdapter(Context, Android.Resource.Layout.SimpleListItem1, diameters);

            numLength = FindViewById<NumericWithUnit>(Resource.Id.numLength);

            numCount = FindViewById<NumericWithUnit>(Resource.Id.numCount);

            Dia = 10;
        }

        private void SetupCustomProperties(IAttributeSet attrs)
        {
        }

        private void SetupEvents()
        {
            cmbDia.ItemSelected += (o, e) => 
            {
                ValueChanged?.Invoke(this, new EventArgs());
            };

            numLength.TextChanged += (o, e) =>
            {
                ValueChanged?.Invoke(this, new EventArgs());
            };

            numCount.TextChanged += (o, e) =>
            {
                ValueChanged?.Invoke(this, new EventArgs());
            };
        }

        public int ID
        {
            // Parses the label text, so it expects a number written by the setter; non-numeric
            // text makes int.Parse throw.
            get { return int.Parse(lblID.Text); }
            set { lblID.Text = value.ToString(); }
        }

        public int Dia
        {
            // Maps the spinner position back into diameters. The setter finds the position of the
            // matching string and ignores 0.
            get { return int.Parse(diameters[cmbDia.SelectedItemPosition]); }
            set
            {
                if (value != 0) cmbDia.SetSelection(Array.IndexOf(diameters, value.ToString()));
            }
        }

        public double BarLength
        {
            get { return numLength.Value; }
            set { numLength.Value = value; }
        }

        public double BarCount
        {
            get { return numCount.Value; }
            set { numCount.Value = value; }
        }

        /// <summary>
        /// Resets the diameter to 10 and empties both numeric fields. The text changes may raise
        /// ValueChanged, which the grid mutes while clearing.
        /// </summary>
        public void ClearValues()
        {
            Dia = 10;
            numLength.ValueString = "";
            numCount.ValueString = "";
        }

        public void ResetUnits()
        {
            // Only the length field has its unit refreshed.
            numLength.ResetUnit();
        }

        public bool AllHasValidValues()
        {
            return numLength.IsValidValue && numCount.IsValidValue;
        }
    }
}
