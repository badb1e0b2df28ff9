/*
 * Hosts an editable list of bar rows inside a card, where each row gives a diameter, a length and
 * a count, and three buttons insert before, insert after or delete. The rows list is kept in the
 * same order as the children of layoutItems. Each row's displayed ID is its 1-based position,
 * which ResetIDs rewrites whenever OnValueChanged runs. The row that has focus decides where the
 * buttons insert or delete. Edits in a row are passed up through OnValueChanged to the grid's
 * ValueChanged event, which IgnoreValueChanged mutes during bulk clears and loads. Values can be
 * exported as BarsInfo entries, or saved to and restored from shared preferences under 1-based
 * keys.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using EvleTix.Library;
using EvleTix.Library.Concrete.BarCalculator;
using System;
using System.Collections.Generic;

namespace EvleTix.Controls
{
    public class BarsWeightInputGrid : CardView
    {
        /// <summary>
        /// When true, OnValueChanged does nothing, so bulk operations neither renumber rows nor
        /// raise ValueChanged for each row.
        /// </summary>
        bool IgnoreValueChanged = false;

        Context context;
        TextView lblLength;
        LinearLayout layoutItems;
        /// <summary>
        /// Kept in the same order as the children of layoutItems. Item, the ID numbering and the
        /// saved preference keys all index into it.
        /// </summary>
        List<BarsWeightInputRow> rows = new List<BarsWeightInputRow>();
        ImageButton ibtnInsertAfter;
        ImageButton ibtnInsertBefore;
        ImageButton ibtnDelete;

        public event EventHandler ValueChanged;
        public event EventHandler<BeforeAddRowArgs> BeforeAddRow;

        public BarsWeightInputGrid(Context context) : this(context, null, 0)
        {
        }

        public BarsWeightInputGrid(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public BarsWeightInputGrid(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs);
        }

        private void Initialize(Context context, IAttributeSet attrs)
        {
            this.context = context;

            SetupLayout();
            SetupEvents();
        }

        private void SetupLayout()
        {
            UseCompatPadding = true;

            ViewGroup v = (ViewGroup)LayoutInflater.From(context).Inflate(Resource.Layout.BarsWeightInputGrid_CardView_layout, this, false);

            FrameLayout.LayoutParams layoutParams = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            int margin = (int)Resources.GetDimension(Resource.Dimension.activity_vertical_margin);
            layoutParams.SetMargins(margin, margin, margin, margin);
            v.LayoutParameters = layoutParams;

            lblLength = v.FindViewById<TextView>(Resource.Id.lblLength);
            // The layout's original caption is kept in Tag so ResetUnitInTitles can rebuild the
            // text from it instead of appending a second unit suffix.
            lblLength.Tag = lblLength.Text;
            ResetUnitInTitles();

            layoutItems = v.FindViewById<LinearLayout>(Resource.Id.layoutItems);
            ibtnInsertAfter = v.FindViewById<ImageButton>(Resource.Id.ibtnInsertAfter);
            ibtnInsertBefore = v.FindViewById<ImageButton>(Resource.Id.ibtnInsertBefore);
            ibtnDelete = v.FindViewById<ImageButton>(Resource.Id.ibtnDelete);

            AddView(v);
        }

        private void SetupEvents()
        {
            ibtnInsertAfter.Click += (o, e) =>
            {
                int ID = CurrentID;
                // With no focused row, or with the last row focused, the new row is appended.
                // Otherwise ID + 1 makes AddNewRow insert at list index ID. Example: with three
                // rows and row 2 focused, AddNewRow(3) inserts at index 2, so the new row becomes
                // row 3.
                if ((ID < 0) || (ID == ItemCount)) AddNewRow();
                else AddNewRow(ID + 1);
            };

            ibtnInsertBefore.Click += (o, e) =>
            {
                // CurrentID is -1 when no row has focus, and AddNewRow treats that as append. With
                // row 1 focused, the new row is inserted at index 0.
                AddNewRow(CurrentID);
            };

            ibtnDelete.Click += (o, e) =>
            {
                int ID = CurrentID;
                // Does nothing when no row has focus.
                if (ID > 0) RemoveRow(ID);
            };
        }

        /// <summary>
        /// aboveID is a 1-based row ID. The new row is placed at index aboveID - 1, so it takes
        /// that ID and pushes the existing row down; a negative value appends. Returns null when a
        /// BeforeAddRow handler cancels.
        /// </summary>
        public BarsWeightInputRow AddNewRow(int aboveID = -1)
        {
            bool Cancel = false;
            OnBeforeAddRow(ref Cancel);
            if (Cancel) return null;

            // Read before the new row exists and takes focus, so it is the row that was focused
            // when the insert was requested.
            BarsWeightInputRow model = Current;

            BarsWeightInputRow item = new BarsWeightInputRow(context);
            LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            item.LayoutParameters = layoutParams;

            if (aboveID < 0)
            {
                layoutItems.AddView(item);
                rows.Add(item);
            }
            else
            {
                layoutItems.AddView(item, aboveID - 1);
                rows.Insert(aboveID - 1, item);
            }

            // A new row inherits diameter and length from the focused row but starts with a count
            // of zero. Without a focused row it falls back to diameter 10 and length 12000.
            if (model != null)
            {
                item.Dia = model.Dia;
                item.BarCount = 0;
                item.BarLength = model.BarLength;
            }
            else
            {
                item.Dia = 10;
                item.BarCount = 0;
                item.BarLength = 12000;
            }
            

            // Forwards every edit in this row to the grid's own notification path.
            item.ValueChanged += (o, e) => OnValueChanged();

            // Focusing the new row makes it Current for the next button press.
            item.RequestFocus();

            // Renumbers all rows so the inserted row and the rows after it show their new
            // positions.
            OnValueChanged();
            return item;
        }

        public void RemoveRow(int ID)
        {
            // Accepts only IDs from 1 to ItemCount.
            if ((ID <= 0) || (ID > ItemCount)) return;

            BarsWeightInputRow item = Item(ID);

            layoutItems.RemoveView(item);
            rows.Remove(item);

            // Focus moves to the row now at the removed position, or to the previous row when the
            // last row was removed. Example: with three rows, removing row 3 leaves two rows and
            // focuses row 2. Removing row 2 instead focuses the former row 3, now at position 2.
            if (ItemCount != 0)
            {
                if (ID == ItemCount + 1) Item(ID - 1).RequestFocus();
                else Item(ID).RequestFocus();
            }

            OnValueChanged();
        }

        /// <summary>
        /// Clears both the views and the list without renumbering and without raising ValueChanged.
        /// </summary>
        public void RemoveAll()
        {
            layoutItems.RemoveAllViews();
            rows.Clear();
        }

        private void ResetIDs()
        {
            for (int i = 0; i < rows.Count; i++) rows[i].ID = i + 1;
        }

        private void OnBeforeAddRow(ref bool Cancel)
        {
            if (BeforeAddRow != null)
            {
                // All handlers share one args object, so Cancel holds whatever value it has after
                // the last handler runs.
                BeforeAddRowArgs e = new BeforeAddRowArgs();
                BeforeAddRow(this, e);
                Cancel = e.Cancel;
            }
        }

        public class BeforeAddRowArgs : EventArgs
        {
            public bool Cancel = false;
        }

        /// <summary>
        /// ID is 1-based. An ID of 0, or one greater than ItemCount, makes the list indexer throw.
        /// </summary>
        public BarsWeightInputRow Item(int ID)
        {
            return rows[ID - 1];
        }

        public int ItemCount
        {
            get { return rows.Count; }
        }

        public BarsWeightInputRow Current
        {
            get
            {
                // Casts the focused view's grandparent to a row, so this relies on the focusable
                // inputs sitting one container below the row. Returns null when nothing in the
                // list has focus.
                View FocusedView = layoutItems.FindFocus();
                if (FocusedView == null) return null;
                return (BarsWeightInputRow)FocusedView.Parent.Parent;
            }
        }

        public int CurrentID
        {
            get
            {
                BarsWeightInputRow Current = this.Current;
                if (Current == null) return -1;
                else return Current.ID;
            }
        }

        private void OnValueChanged()
        {
            if (IgnoreValueChanged) return;

            ResetIDs();

            if (ValueChanged != null) ValueChanged(this, new EventArgs());
        }

        public bool AllHasValidValues
        {
            get
            {
                // Returns true for an empty grid. Otherwise every row must report a valid length
                // and count.
                foreach (BarsWeightInputRow row in rows) if (!row.AllHasValidValues()) return false;
                return true;
            }
        }

        private void ResetUnitInTitles()
        {
            Units Units = Global.Units;
            // Without global units the caption keeps its current text.
            if (Units == null) return;

            lblLength.Text = lblLength.Tag + " (" + Units.GetCurrentUnitName(Library.Units.UnitTypes.Length, false) + ")";
        }

        public void ResetUnits()
        {
            ResetUnitInTitles();
            foreach (BarsWeightInputRow row in rows) row.ResetUnits();
        }

        public void ClearControls()
        {
            // Per-row change events are muted while clearing, so listeners get a single
            // ValueChanged at the end.
            IgnoreValueChanged = true;
            foreach (BarsWeightInputRow item in rows) item.ClearValues();
            IgnoreValueChanged = false;
            OnValueChanged();
        }

        /// <summary>
        /// Builds one entry per row in display order, copying each row's diameter, length and
        /// count.
        /// </summary>
        internal BarsWeightPerCount.BarsInfo[] GetBarsInfo()
        {
            BarsWeightPerCount.BarsInfo[] barsInfo = new BarsWeightPerCount.BarsInfo[ItemCount];
            for (int i = 0; i < ItemCount; i++)
            {
                barsInfo[i].Dia = rows[i].Dia;
                barsInfo[i].Length = rows[i].BarLength;
                barsInfo[i].Count = rows[i].BarCount;
            }
            return barsInfo;
        }

        public void LoadValues(ISharedPreferences prefs)
        {
            // Muted for the whole load. IDs are set by the explicit ResetIDs call below, and no
            // ValueChanged is raised afterwards.
            IgnoreValueChanged = true;

            rows.Clear();
            layoutItems.RemoveAllViews();

            int RowCount = prefs.GetInt("RowCount", 0);
            for (int i = 0; i < RowCount; i++)
            {
                // Each added row first copies diameter and length from the focused row, as
                // AddNewRow does, and then takes the stored values. A stored length of zero keeps
                // that copied or default length.
                BarsWeightInputRow rowItem = AddNewRow();
                if (rowItem != null)
                {
                    double L = prefs.GetFloat("BarLength" + (i + 1).ToString(), 0);
                    if (L != 0) rowItem.BarLength = L;
                    rowItem.Dia = prefs.GetInt("Dia" + (i + 1).ToString(), 10);
                    rowItem.BarCount = prefs.GetFloat("BarCount" + (i + 1).ToString(), 0);
                }
            }

            ResetIDs();

            IgnoreValueChanged = false;
        }

        public void SaveValues(ISharedPreferencesEditor editor)
        {
            // Keys use the same 1-based suffixes that LoadValues reads. Length and count are
            // narrowed to float when stored.
            editor.PutInt("RowCount", ItemCount);
            for (int i = 0; i < ItemCount; i++)
            {
                editor.PutFloat("BarLength" + (i + 1).ToString(), (float)rows[i].BarLength);
                editor.PutInt("Dia" + (i + 1).ToString(), rows[i].Dia);
                editor.PutFloat("BarCount" + (i + 1).ToString(), (float)rows[i].BarCount);
            }
        }
    }
}
