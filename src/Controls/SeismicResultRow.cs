/*
 * Read-only result line that shows a story's ID with its force, moment and shear. Each value is
 * converted to the current display units and formatted before being written to its label. The
 * layout is inflated and its children moved into this LinearLayout, as in the other row controls.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace EvleTix.Controls
{
    public class SeismicResultRow : LinearLayout
    {

        public SeismicResultRow(Context context) : this(context, null, 0) { }
        public SeismicResultRow(Context context, Android.Util.IAttributeSet attrs) : this(context, attrs, 0) { }
        public SeismicResultRow(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs);
        }
        private Context context;
        private void Initialize(Context context, Android.Util.IAttributeSet attrs)
        {
            this.context = context;
            SetupLayout();
        }

        TextView lblID, lblForce, lblMoment, lblShear;
        private void SetupLayout()
        {
            LinearLayout container = (LinearLayout)LayoutInflater.From(context).Inflate(Resource.Layout.SeismicResultRowLayout, this, false);
            // Child 0 is taken on each pass because removing it shifts the next one down; the
            // count is captured first.
            int count = container.ChildCount;
            for (int i = 0; i < count; i++)
            {
                var v = container.GetChildAt(0);
                container.RemoveViewAt(0);
                AddView(v);
            }

            lblID = FindViewById<TextView>(Resource.Id.lblBarsSchedulerIDValue);
            lblForce = FindViewById<TextView>(Resource.Id.lblBarsSchedulerForceValue);
            lblMoment = FindViewById<TextView>(Resource.Id.lblBarsSchedulerMomentValue);
            lblShear = FindViewById<TextView>(Resource.Id.lblBarsSchedulerShearValue);
        }

        /// <summary>
        /// The getter parses the label text, so it throws until an ID has been set; ClearValues
        /// leaves the ID alone.
        /// </summary>
        public int ID
        {
            get { return int.Parse(lblID.Text); }
            set { lblID.Text = value.ToString(); }
        }
        /// <summary>
        /// Force and shear both convert with the force unit type, and moment with the moment unit
        /// type. The pattern asks for grouped thousands and up to six decimals.
        /// </summary>
        public double StoryForce
        {
            set
            {
                double v = Global.Units.ConvertUnit(Library.Units.UnitTypes.Force, value, false, true);
                lblForce.Text = Helper.FormatNumber(v, format: "#,##0.######");
            }
        }
        public double StoryMoment
        {
            set
            {
                double v = Global.Units.ConvertUnit(Library.Units.UnitTypes.Moment, value, false, true);
                lblMoment.Text = Helper.FormatNumber(v, format: "#,##0.######");
            }
        }
        public double StoryShear
        {
            set
            {
                double v = Global.Units.ConvertUnit(Library.Units.UnitTypes.Force, value, false, true);
                lblShear.Text = Helper.FormatNumber(v, format: "#,##0.######");
            }
        }

        /// <summary>
        /// Empties only the result values, so the row keeps its story number.
        /// </summary>
        public void ClearValues()
        {
            lblForce.Text = "";
            lblMoment.Text = "";
            lblShear.Text = "";
        }
    }
}
