/*
 * Edits a continuous beam's spans in a card, keeping the rows list in the same order as the views
 * in layoutItems so a list index matches the position on screen. The insert and delete buttons act
 * on the row that holds focus. Every add, removal, box edit and beam-type change passes through
 * OnValueChanged, which renumbers the rows and raises ValueChanged unless IgnoreValueChanged is
 * set. LoadValues and SaveValues store the span count, beam type and per-span floats under keys
 * numbered from 1 in preferences supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using static EvleTix.Library.Concrete.SyrianCode.Analysis.ContinuousBeam;
using static EvleTix.Library.Units;

namespace EvleTix.Controls
{
    /// <summary>
    /// Card of the beam type and the spans from left to right, one row per span with its length
    /// and its dead and live loads. Rows are numbered from 1.
    /// </summary>
    public class ContinuousBeamGrid : CardView
    {
        /// <summary>
        /// Cancel starts false, so a span is added unless a handler sets it.
        /// </summary>
        public class BeforeAddSpanArgs : EventArgs
        {
            /// <summary>
            /// A BeforeAddSpan handler sets this to true to stop the span from being added.
            /// </summary>
            public bool Cancel;
        }
        public event EventHandler ValueChanged;
        public event EventHandler<BeforeAddSpanArgs> BeforeAddSpan;
        /// <summary>
        /// While true, edits neither renumber the rows nor raise ValueChanged.
        /// </summary>
        bool IgnoreValueChanged;

        /// <summary>
        /// The three boxes of every row, used for wiring, validation, unit refresh and clearing.
        /// </summary>
        static readonly int[] ValueIds = { Resource.Id.numLength, Resource.Id.numDL, Resource.Id.numLL };

        Context context;
        TitledSpinner cmbBeamType;
        TextView lblLength, lblDL, lblLL;
        LinearLayout layoutItems;
        /// <summary>
        /// Mirrors the children of layoutItems in the same order; every insert and removal updates
        /// both.
        /// </summary>
        List<View> rows = new List<View>();

        public ContinuousBeamGrid(Context context) : this(context, null, 0) { }
        public ContinuousBeamGrid(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public ContinuousBeamGrid(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.context = context;
            UseCompatPadding = true;
            ViewGroup v = (ViewGroup)LayoutInflater.From(context).Inflate(Resource.Layout.ContinuousBeamGridLayout, this, false);

            // Beam and Slab are the first two section types, in BeamTypeEnum order.
            cmbBeamType = v.FindViewById<TitledSpinner>(Resource.Id.cmbBeamType);
            cmbBeamType.SetDataSource(Resources.GetStringArray(Resource.Array.Tool_Eng_SectionDesign_Bending_Types).Take(2).ToArray());
            // A beam type change counts as a value change, like a span edit.
            cmbBeamType.ItemSelected += (o, e) => OnValueChanged();

            // The bare titles are kept in Tag, so each unit refresh rebuilds them.
            lblLength = v.FindViewById<TextView>(Resource.Id.lblLength);
            lblDL = v.FindViewById<TextView>(Resource.Id.lblDL);
            lblLL = v.FindViewById<TextView>(Resource.Id.lblLL);
            lblLength.Tag = lblLength.Text;
            lblDL.Tag = lblDL.Text;
            lblLL.Tag = lblLL.Text;
            ResetUnitInTitles();

            layoutItems = v.FindViewById<LinearLayout>(Resource.Id.layoutItems);
            // Without a focused row, both insert buttons append.
            v.FindViewById<ImageButton>(Resource.Id.ibtnInsertAfter).Click += (o, e) =>
            {
                int i = CurrentIndex;
                // With 3 rows and focus on index 1, Insert After adds at 2 and Insert Before at 1;
                // with no focus, both add at 3.
                AddNewRow(i < 0 ? rows.Count : i + 1);
            };
            v.FindViewById<ImageButton>(Resource.Id.ibtnInsertBefore).Click += (o, e) =>
            {
                int i = CurrentIndex;
                AddNewRow(i < 0 ? rows.Count : i);
            };
            v.FindViewById<ImageButton>(Resource.Id.ibtnDelete).Click += (o, e) =>
            {
                int i = CurrentIndex;
                // Delete does nothing without a focused row.
                if (i >= 0) RemoveRow(i);
            };
            AddView(v);
        }

        /// <summary>
        /// A new span copies the focused one; the first takes 5 m with DL 20 and LL 10 N/mm.
        /// Returns null when a BeforeAddSpan handler cancels.
        /// </summary>
        View AddNewRow(int index)
        {
            var args = new BeforeAddSpanArgs();
            BeforeAddSpan?.Invoke(this, args);
            // The veto comes before any view is created, so a cancelled add leaves no trace.
            if (args.Cancel) return null;

            View current = Current;
            View row = LayoutInflater.From(context).Inflate(Resource.Layout.ContinuousBeamRowLayout, layoutItems, false);
            // The focused row is read before the new row takes focus, so its values are the ones
            // copied.
            SetSpan(row, current != null ? GetSpan(current) : new SpanInfo(5000, 20, 10));
            foreach (int id in ValueIds)
                Num(row, id).ValueChanged += (o, e) => OnValueChanged();
            // The same index is used for the view and the list, which keeps them aligned.
            layoutItems.AddView(row, index);
            rows.Insert(index, row);
            // Focusing the new row makes the next insert relative to it and copy its values.
            row.RequestFocus();
            OnValueChanged();
            return row;
        }

        void RemoveRow(int index)
        {
            layoutItems.RemoveView(rows[index]);
            rows.RemoveAt(index);
            if (rows.Count > 0)
                rows[Math.Min(index, rows.Count - 1)].RequestFocus();
            OnValueChanged();
        }

        static NumericWithUnit Num(View row, int id) => row.FindViewById<NumericWithUnit>(id);

        static SpanInfo GetSpan(View row) => new SpanInfo(Num(row, Resource.Id.numLength).Value, Num(row, Resource.Id.numDL).Value, Num(row, Resource.Id.numLL).Value);

        static void SetSpan(View row, SpanInfo span)
        {
            Num(row, Resource.Id.numLength).Value = span.Length;
            Num(row, Resource.Id.numDL).Value = span.DL;
            Num(row, Resource.Id.numLL).Value = span.LL;
        }

        /// <summary>
        /// The row holding the focused box (box, NumericWithUnit, row), or null.
        /// </summary>
        View Current
        {
            get
            {
                View focused = layoutItems.FindFocus();
                // Relies on the focused box sitting two levels below its row, as a box inside a
                // NumericWithUnit inside the row.
                return focused == null ? null : (View)focused.Parent.Parent;
            }
        }

        /// <summary>
        /// IndexOf gives -1 when nothing is focused, because rows never holds null.
        /// </summary>
        int CurrentIndex => rows.IndexOf(Current);

        void ResetIDs()
        {
            for (int i = 0; i < rows.Count; i++)
                rows[i].FindViewById<TextView>(Resource.Id.lblID).Text = (i + 1).ToString();
        }

        void OnValueChanged()
        {
            // Muted calls skip the renumbering too, so callers that mute must call ResetIDs
            // themselves.
            if (IgnoreValueChanged) return;
            ResetIDs();
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        internal BeamTypeEnum BeamType
        {
            // The cast relies on the spinner entries being in BeamTypeEnum order.
            get => (BeamTypeEnum)cmbBeamType.SelectedPosition;
            set => cmbBeamType.SelectedPosition = (int)value;
        }

        public int ItemCount => rows.Count;

        /// <summary>
        /// An empty grid counts as valid.
        /// </summary>
        public bool AllHasValidValues => rows.All(r => ValueIds.All(id => Num(r, id).IsValidValue));

        /// <summary>
        /// Spans are returned in their order on screen, from left to right.
        /// </summary>
        internal SpanInfo[] GetSpansInfo() => rows.Select(GetSpan).ToArray();

        void ResetUnitInTitles()
        {
            var units = Global.Units;
            if (units == null) return;
            lblLength.Text = lblLength.Tag + " (" + units.GetCurrentUnitName(UnitTypes.Length, false) + ")";
            lblDL.Text = lblDL.Tag + " (" + units.GetCurrentUnitName(UnitTypes.UniformForceLiner, false) + ")";
            lblLL.Text = lblLL.Tag + " (" + units.GetCurrentUnitName(UnitTypes.UniformForceLiner, false) + ")";
        }

        public void ResetUnits()
        {
            ResetUnitInTitles();
            // Titles and every box switch to the current units.
            foreach (View row in rows)
                foreach (int id in ValueIds)
                    Num(row, id).ResetUnit();
        }

        public void ClearControls()
        {
            // One notification follows the muted per-box clears.
            IgnoreValueChanged = true;
            foreach (View row in rows)
                foreach (int id in ValueIds)
                    Num(row, id).ClearValue();
            // Rows stay in place; only their boxes are emptied.
            IgnoreValueChanged = false;
            OnValueChanged();
        }

        /// <summary>
        /// A maxCount of zero or less loads every saved span. Loading raises no ValueChanged.
        /// </summary>
        public void LoadValues(ISharedPreferences prefs, int maxCount)
        {
            // Muted so that each AddNewRow and the beam type assignment raise nothing while
            // loading.
            IgnoreValueChanged = true;
            // Both the list and the views are emptied, keeping them aligned.
            rows.Clear();
            layoutItems.RemoveAllViews();
            int count = prefs.GetInt("SpanCount", 0);
            // With 6 saved spans, a maxCount of 4 loads 4.
            if (maxCount > 0)
                count = Math.Min(count, maxCount);
            for (int i = 0; i < count; i++)
            {
                // BeforeAddSpan still runs while muted, and a cancelled span is skipped; each new
                // row first copies the focused one and is then overwritten with the saved values,
                // which fall back to the defaults when their keys are absent.
                View row = AddNewRow(i);
                if (row != null)
                    SetSpan(row, new SpanInfo(prefs.GetFloat("Length" + (i + 1), 5000), prefs.GetFloat("DL" + (i + 1), 20), prefs.GetFloat("LL" + (i + 1), 10)));
            }
            BeamType = (BeamTypeEnum)prefs.GetInt("BeamType", (int)BeamTypeEnum.Beam);
            // Renumbering is done here because OnValueChanged is muted during the load.
            ResetIDs();
            IgnoreValueChanged = false;
        }

        public void SaveValues(ISharedPreferencesEditor editor)
        {
            // The count tells LoadValues how many numbered keys to read, so keys left over from a
            // longer save are ignored.
            editor.PutInt("SpanCount", ItemCount);
            editor.PutInt("BeamType", (int)BeamType);
            for (int i = 0; i < ItemCount; i++)
            {
                SpanInfo span = GetSpan(rows[i]);
                // Keys are numbered from 1, as Length1 for the first span, and the values are
                // narrowed to float.
                editor.PutFloat("Length" + (i + 1), (float)span.Length);
                editor.PutFloat("DL" + (i + 1), (float)span.DL);
                editor.PutFloat("LL" + (i + 1), (float)span.LL);
            }
        }
    }
}
