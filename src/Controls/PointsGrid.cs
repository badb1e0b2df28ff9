/*
 * Keeps an ordered, editable list of polygon vertices that the user grows, shrinks and edits
 * through row controls and three buttons. The rows list and the children of layoutItems are kept
 * in step, index for index, so a row's position is its vertex number. Each add, remove and row
 * edit goes through OnValueChanged, which renumbers the titles and notifies listeners. LoadValues
 * and SaveValues keep the points in shared preferences as a count plus one-based X and Y keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using EvleTix.Library.Mathematics.AnalyticGeometry;

namespace EvleTix.Controls
{
    /// <summary>
    /// Card listing the vertices of a polygon in order, one AnalyticGeometryPoint per row titled
    /// P1, P2, ..., with buttons to insert before or after the focused row and to delete it.
    /// </summary>
    public class PointsGrid : CardView, IInputControl
    {
        /// <summary>
        /// While true, row edits neither renumber the rows nor raise ValueChanged.
        /// </summary>
        bool IgnoreValueChanged;

        Context context;
        LinearLayout layoutItems;
        /// <summary>
        /// Parallel to layoutItems' children: rows[i] is the i-th child, since each insert and
        /// removal touches both at the same index.
        /// </summary>
        List<AnalyticGeometryPoint> rows = new List<AnalyticGeometryPoint>();

        public event EventHandler<EventArgs> ValueChanged;

        public PointsGrid(Context context) : this(context, null, 0) { }
        public PointsGrid(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public PointsGrid(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.context = context;
            UseCompatPadding = true;
            ViewGroup v = (ViewGroup)LayoutInflater.From(context).Inflate(Resource.Layout.PointsGridLayout, this, false);
            layoutItems = v.FindViewById<LinearLayout>(Resource.Id.layoutItems);
            // Without a focused row, both insert buttons append.
            v.FindViewById<ImageButton>(Resource.Id.ibtnInsertAfter).Click += (o, e) =>
            {
                // E.g. with focus on P2 (index 1), insert after adds at index 2, and renumbering
                // turns the old P3 into P4.
                int i = CurrentIndex;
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
                if (i >= 0) RemoveRow(i);
            };
            AddView(v);
        }

        /// <summary>
        /// Inserts the row into both the view and the list, focuses it so the next button press
        /// acts relative to it, and reports the change, which renumbers all titles.
        /// </summary>
        AnalyticGeometryPoint AddNewRow(int index)
        {
            AnalyticGeometryPoint row = new AnalyticGeometryPoint(context);
            row.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            // Edits inside a row surface as this grid's ValueChanged.
            row.ValueChanged += (o, e) => OnValueChanged();
            layoutItems.AddView(row, index);
            rows.Insert(index, row);
            row.RequestFocus();
            OnValueChanged();
            return row;
        }

        void RemoveRow(int index)
        {
            layoutItems.RemoveView(rows[index]);
            rows.RemoveAt(index);
            // Focus moves to the row that took the removed place, or to the new last row.
            if (rows.Count > 0)
                rows[Math.Min(index, rows.Count - 1)].RequestFocus();
            OnValueChanged();
        }

        /// <summary>
        /// -1 when no row has focus.
        /// </summary>
        int CurrentIndex
        {
            get
            {
                View focused = layoutItems.FindFocus();
                // The focused view is taken to sit directly inside a row; if its parent is not one
                // of the rows, the cast gives null and IndexOf returns -1.
                return focused == null ? -1 : rows.IndexOf(focused.Parent as AnalyticGeometryPoint);
            }
        }

        void ResetTitles()
        {
            for (int i = 0; i < rows.Count; i++)
                rows[i].Title = "P" + (i + 1);
        }

        void OnValueChanged()
        {
            if (IgnoreValueChanged) return;
            ResetTitles();
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// An empty grid counts as valid, since All is true over no rows.
        /// </summary>
        public bool IsValidValue => rows.All(r => r.IsValidValue);

        /// <summary>
        /// Clears each row's value but keeps the rows.
        /// </summary>
        public void ClearValue()
        {
            foreach (var row in rows)
                row.ClearValue();
        }

        /// <summary>
        /// Points follow row order, so index i is vertex P(i+1).
        /// </summary>
        public Point[] GetPoints() => rows.Select(r => r.Point).ToArray();

        public void LoadValues(ISharedPreferences prefs)
        {
            // Rows are rebuilt with events muted; loading raises no ValueChanged.
            IgnoreValueChanged = true;
            // Old rows are dropped from both the list and the layout before rebuilding, keeping
            // the two in step.
            rows.Clear();
            layoutItems.RemoveAllViews();
            int count = prefs.GetInt("PointCount", 0);
            for (int i = 0; i < count; i++)
                AddNewRow(i).Point = new Point(prefs.GetFloat("X" + (i + 1), 0), prefs.GetFloat("Y" + (i + 1), 0));
            // Titles are set here because OnValueChanged skips renumbering while muted.
            ResetTitles();
            IgnoreValueChanged = false;
        }

        public void SaveValues(ISharedPreferencesEditor editor)
        {
            // The count is written first so LoadValues knows how many X and Y pairs to read;
            // coordinates go in as single-precision floats.
            editor.PutInt("PointCount", rows.Count);
            for (int i = 0; i < rows.Count; i++)
            {
                editor.PutFloat("X" + (i + 1), (float)rows[i].Point.X);
                editor.PutFloat("Y" + (i + 1), (float)rows[i].Point.Y);
            }
        }
    }
}
