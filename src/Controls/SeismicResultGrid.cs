/*
 * Card that shows one row of story results per story, with column titles that carry the current
 * units. The constructor stashes the layout's titles in their labels' Tag. ResetUnitInTitles
 * rebuilds each title from the stashed text plus the unit name, so it can run again after a unit
 * change without the units piling up. LoadData replaces all rows at once from an array of story
 * results.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using EvleTix.Library.Concrete.SyrianCode.Analysis;
using static EvleTix.Library.Units;

namespace EvleTix.Controls
{
    /// <summary>
    /// Card of the story forces, moments and shears, one SeismicResultRow per story with the top
    /// story first, as in SeismicBuildingGrid.
    /// </summary>
    public class SeismicResultGrid : CardView
    {
        Context context;
        TextView lblForce, lblMoment, lblShear;
        LinearLayout layoutItems;

        public SeismicResultGrid(Context context) : this(context, null, 0) { }
        public SeismicResultGrid(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public SeismicResultGrid(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.context = context;
            UseCompatPadding = true;
            ViewGroup v = (ViewGroup)LayoutInflater.From(context).Inflate(Resource.Layout.SeismicResultGridLayout, this, false);
            lblForce = v.FindViewById<TextView>(Resource.Id.lblForce);
            lblMoment = v.FindViewById<TextView>(Resource.Id.lblMoment);
            lblShear = v.FindViewById<TextView>(Resource.Id.lblShear);
            // The bare titles are kept in Tag, so each unit refresh rebuilds them.
            lblForce.Tag = lblForce.Text;
            lblMoment.Tag = lblMoment.Text;
            lblShear.Tag = lblShear.Text;
            ResetUnitInTitles();
            layoutItems = v.FindViewById<LinearLayout>(Resource.Id.layoutItems);
            AddView(v);
        }

        /// <summary>
        /// Element 0 is the lowest story, which is shown last.
        /// </summary>
        internal void LoadData(Seismic.StoryResult[] stories)
        {
            layoutItems.RemoveAllViews();
            for (int i = 0; i < stories.Length; i++)
            {
                SeismicResultRow row = new SeismicResultRow(context);
                row.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                row.ID = i + 1;
                row.StoryForce = stories[i].F;
                row.StoryShear = stories[i].V;
                row.StoryMoment = stories[i].M;
                // Inserting at 0 reverses the order: for 3 stories, the IDs appear as 3, 2, 1 from
                // top to bottom.
                layoutItems.AddView(row, 0);
            }
        }

        public void ClearValues()
        {
            // Each child is cast to SeismicResultRow, which holds because LoadData is the only
            // code here that adds rows.
            for (int i = 0; i < layoutItems.ChildCount; i++)
                ((SeismicResultRow)layoutItems.GetChildAt(i)).ClearValues();
        }

        public void ResetUnitInTitles()
        {
            var units = Global.Units;
            // Before the units are set up, the titles stay as the layout gives them.
            if (units == null) return;
            lblForce.Text = lblForce.Tag + " (" + units.GetCurrentUnitName(UnitTypes.Force, false) + ")";
            lblMoment.Text = lblMoment.Tag + " (" + units.GetCurrentUnitName(UnitTypes.Moment, false) + ")";
            // Shear is a force, so it shares the force unit.
            lblShear.Text = lblShear.Tag + " (" + units.GetCurrentUnitName(UnitTypes.Force, false) + ")";
        }
    }
}
