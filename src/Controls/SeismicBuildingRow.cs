/*
 * One editable story line for SeismicBuildingGrid, holding an ID label plus numeric-with-unit
 * fields for height, weight and level, built by moving the inflated layout's children into this
 * LinearLayout. Only height and weight edits raise ValueChanged; the grid fills in the level field
 * from the running sum of heights.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace EvleTix.Controls
{
    public class SeismicBuildingRow : LinearLayout
    {
        public event EventHandler ValueChanged;

        public SeismicBuildingRow(Context context) : this(context, null, 0) { }
        public SeismicBuildingRow(Context context, Android.Util.IAttributeSet attrs) : this(context, attrs, 0) { }
        public SeismicBuildingRow(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs);
        }
        private Context context;
        private void Initialize(Context context, Android.Util.IAttributeSet attrs)
        {
            this.context = context;
            SetupLayout();
            if (attrs != null)
            { SetupCustomProperties(attrs); }
            SetupEvents();
        }

        private TextView lblID;
        private NumericWithUnit numHeight, numWeight, numLevel;

        private void SetupLayout()
        {
            LinearLayout container = (LinearLayout)LayoutInflater.From(context).Inflate(Resource.Layout.SeismicBuildingRowLayout, this, false);
            int count = container.ChildCount;
            // Child 0 is taken each time because each removal shifts the rest down. The count is
            // read first so that every child moves.
            for (int i = 0; i < count; i++)
            {
                View v = container.GetChildAt(0);
                container.RemoveViewAt(0);
                AddView(v);
            }

            // The grid writes ID when it renumbers rows. The getter's int.Parse throws while the
            // label holds no integer.
            lblID = FindViewById<TextView>(Resource.Id.lblBarsSchedulerIDValue);
            numHeight = FindViewById<NumericWithUnit>(Resource.Id.numHeight);
            numWeight = FindViewById<NumericWithUnit>(Resource.Id.numWeight);
            numLevel = FindViewById<NumericWithUnit>(Resource.Id.numLevel);

        }
        private void SetupCustomProperties(Android.Util.IAttributeSet attrs)
        {
        }
        private void SetupEvents()
        {
            numHeight.TextChanged += (o, e) => { ValueChanged?.Invoke(this, new System.EventArgs()); };
            numWeight.TextChanged += (o, e) => { ValueChanged?.Invoke(this, new System.EventArgs()); };
        }
        #region Properties
        public int ID
        {
            get { return int.Parse(lblID.Text); }
            set { lblID.Text = value.ToString(); }
        }

        /// <summary>
        /// Height, weight and level pass straight through to their fields' Value.
        /// </summary>
        public double StoryHeight
        {
            get { return numHeight.Value; }
            set { numHeight.Value = value; }
        }
        public double StoryWeight
        {
            get { return numWeight.Value; }
            set { numWeight.Value = value; }
        }
        public double StoryLevel
        {
            get { return numLevel.Value; }
            set { numLevel.Value = value; }
        }
        #endregion

        public void ClearValues()
        {
            numWeight.ValueString = "";
            numHeight.ValueString = "";
            numLevel.ValueString = "";
        }

        public void ResetUnits()
        {
            numHeight.ResetUnit();
            numWeight.ResetUnit();
            numLevel.ResetUnit();
        }

        /// <summary>
        /// Level is not checked because the grid derives it rather than the user entering it.
        /// </summary>
        public bool AllHasValidValues()
        {
            return ((numHeight.IsValidValue && numWeight.IsValidValue) == true);
        }
    }
}
