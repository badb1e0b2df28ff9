/*
 * Read-only result line for a bar schedule that shows ID, diameter, length, count and weight in
 * text labels. Length and weight go through the global unit converter before formatting; diameter
 * is shown as a plain integer and count is only formatted. The inflated layout's children are
 * moved straight into this LinearLayout, so no extra nesting level is added.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;


namespace EvleTix.Controls
{
    public class BarsWeightResultRow : LinearLayout
    {

        public BarsWeightResultRow(Context context) : this(context, null, 0) { }
        public BarsWeightResultRow(Context context, Android.Util.IAttributeSet attrs) : this(context, attrs, 0) { }
        public BarsWeightResultRow(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs);
        }
        private Context context;
        private void Initialize(Context context, Android.Util.IAttributeSet attrs)
        {
            this.context = context;
            SetupLayout();
        }

        TextView lblID, lblDia, lblLength, lblCount, lblWeight;
        private void SetupLayout()
        {
            LinearLayout container = (LinearLayout)LayoutInflater.From(context).Inflate(Resource.Layout.BarsWeightResultRowLayout, this, false);
            // Child 0 is taken each time because removing it shifts the next child down to index
            // 0. The count is read beforehand so that every child gets moved.
            int count = container.ChildCount;
            for (int i = 0; i < count; i++)
            {
                var v = container.GetChildAt(0);
                container.RemoveViewAt(0);
                AddView(v);
            }

            lblID = FindViewById<TextView>(Resource.Id.lblBarsSchedulerIDValue);
            lblDia = FindViewById<TextView>(Resource.Id.lblBarsSchedulerDbValue);
            lblLength = FindViewById<TextView>(Resource.Id.lblBarsSchedulerLengthValue);
            lblCount = FindViewById<TextView>(Resource.Id.lblBarsSchedulerCountValue);
            lblWeight = FindViewById<TextView>(Resource.Id.lblBarsSchedulerWeightValue);
        }

        /// <summary>
        /// Only ID can be read back, by parsing the label text, so the getter throws while the
        /// label holds no integer.
        /// </summary>
        public int ID
        {
            get { return int.Parse(lblID.Text); }
            set { lblID.Text = value.ToString(); }
        }

        public int Dia
        {
            set { lblDia.Text = value.ToString(); }
        }

        public double Length
        {
            set
            {
                double v = Global.Units.ConvertUnit(Library.Units.UnitTypes.Length, value, false, true);
                // The pattern asks for thousands grouping and at most six decimal places, with
                // trailing zeros dropped.
                lblLength.Text = Helper.FormatNumber(v, format: "#,##0.######");
            }
        }

        public double Count
        {
            set { lblCount.Text = Helper.FormatNumber(value, format: "#,##0.######"); }
        }

        public double Weight
        {
            set
            {
                double v = Global.Units.ConvertUnit(Library.Units.UnitTypes.Weight, value, false, true);
                lblWeight.Text = Helper.FormatNumber(v, format: "#,##0.######");
            }
        }

        /// <summary>
        /// ID is left in place, so the row still reports which bar it belongs to.
        /// </summary>
        public void ClearValues()
        {
            lblDia.Text = "";
            lblLength.Text = "";
            lblCount.Text = "";
            lblWeight.Text = "";
        }
    }
}
