/*
 * Shows a bar-weight result as a card. LoadData rebuilds one row per entry of the result's
 * BarsInfo, numbered from 1, and writes the total weight in the current weight unit. The column
 * titles carry the current length and weight unit names, and ResetUnitInTitles rebuilds them from
 * the bare titles kept in Tag. ClearValues blanks the rows and the total but leaves the rows in
 * place.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using EvleTix.Library.Concrete.BarCalculator;
using static EvleTix.Library.Units;

namespace EvleTix.Controls
{
    /// <summary>
    /// Card of the bar weights, one BarsWeightResultRow per bar group and the total weight below.
    /// </summary>
    public class BarsWeightResultGrid : CardView
    {
        Context context;
        TextView lblLength, lblWeight, lblTotalWeight;
        LinearLayout layoutItems;

        public BarsWeightResultGrid(Context context) : this(context, null, 0) { }
        public BarsWeightResultGrid(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public BarsWeightResultGrid(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.context = context;
            UseCompatPadding = true;
            ViewGroup v = (ViewGroup)LayoutInflater.From(context).Inflate(Resource.Layout.BarsWeightResultGridLayout, this, false);
            lblLength = v.FindViewById<TextView>(Resource.Id.lblLength);
            lblWeight = v.FindViewById<TextView>(Resource.Id.lblWeight);
            lblTotalWeight = v.FindViewById<TextView>(Resource.Id.lblTotalWeight);
            // The bare titles are kept in Tag, so each unit refresh rebuilds them.
            lblLength.Tag = lblLength.Text;
            lblWeight.Tag = lblWeight.Text;
            // Called before layoutItems is found, since it touches only the title labels.
            ResetUnitInTitles();
            layoutItems = v.FindViewById<LinearLayout>(Resource.Id.layoutItems);
            AddView(v);
        }

        internal void LoadData(BarsWeightPerCount.BarsWeightResult res)
        {
            // Rows are replaced rather than appended, so loading twice does not stack them.
            layoutItems.RemoveAllViews();
            for (int i = 0; i < res.BarsInfo.Length; i++)
            {
                BarsWeightResultRow row = new BarsWeightResultRow(context);
                row.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                // IDs start from 1, so the first bar group shows as 1.
                row.ID = i + 1;
                row.Dia = res.BarsInfo[i].Dia;
                row.Length = res.BarsInfo[i].Length;
                row.Count = res.BarsInfo[i].Count;
                row.Weight = res.BarsInfo[i].Weight;
                layoutItems.AddView(row);
            }
            // The total is converted to the current weight unit and formatted with grouping and up
            // to six decimals, so 1234.5 shows as 1,234.5 followed by the unit name.
            double total = Global.Units.ConvertUnit(UnitTypes.Weight, res.TotalWeight, false, true);
            lblTotalWeight.Text = Helper.FormatNumber(total, format: "#,##0.######") + " " + Global.Units.GetCurrentUnitName(UnitTypes.Weight, false);
        }

        public void ClearValues()
        {
            for (int i = 0; i < layoutItems.ChildCount; i++)
                ((BarsWeightResultRow)layoutItems.GetChildAt(i)).ClearValues();
            lblTotalWeight.Text = "";
        }

        public void ResetUnitInTitles()
        {
            var units = Global.Units;
            // Before units are set, the titles stay as they are.
            if (units == null) return;
            lblLength.Text = lblLength.Tag + " (" + units.GetCurrentUnitName(UnitTypes.Length, false) + ")";
            lblWeight.Text = lblWeight.Tag + " (" + units.GetCurrentUnitName(UnitTypes.Weight, false) + ")";
        }
    }
}
