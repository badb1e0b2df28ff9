/*
 * Edits a building as a stack of SeismicBuildingRow stories inside a card, with buttons to insert
 * a story above or below the focused one or to delete it. The rows list runs bottom up, with
 * rows[0] being story 1, while layoutItems shows stories top down, so story k sits at view index
 * ItemCount - k. ResetIDsAndLevels rewrites IDs and levels from list order whenever OnValueChanged
 * runs unsuppressed. IgnoreValueChanged suppresses this during bulk clears and loads. Heights and
 * weights round-trip through shared preferences under 1-based keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace EvleTix.Controls
{
    public class SeismicBuildingGrid : AndroidX.CardView.Widget.CardView
    {
        /// <summary>
        /// Handlers set Cancel to stop AddNewRow before anything is created. All handlers share one
        /// instance, so the last one to write Cancel decides.
        /// </summary>
        public class BeforeAddStoryArgs : EventArgs
        {
            public bool Cancel;
        }
        public event EventHandler ValueChanged;
        public event EventHandler<BeforeAddStoryArgs> BeforeAddStory;
        private bool IgnoreValueChanged;


        public SeismicBuildingGrid(Context context) : this(context, null, 0) { }
        public SeismicBuildingGrid(Context context, Android.Util.IAttributeSet attrs) : this(context, attrs, 0) { }
        public SeismicBuildingGrid(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs);
        }
        private Context context;
        private void Initialize(Context context, Android.Util.IAttributeSet attrs)
        {
            this.context = context;
            SetupLayout();
            SetupEvents();
        }

        TextView lblHeight, lblWeight, lblLevel;

        LinearLayout layoutItems;
        ImageButton ibtnInsertAfter, ibtnInsertBefore, ibtnDelete;

        private List<SeismicBuildingRow> rows = new List<SeismicBuildingRow>();

        private void SetupLayout()
        {
            UseCompatPadding = true;
            ViewGroup container = (ViewGroup)LayoutInflater.From(context).Inflate(Resource.Layout.SeismicBuildingGridLayout, this, false);
            LayoutParams layoutParams = new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
            int margins = (int)Resources.GetDimension(Resource.Dimension.buildingContainerMargin);
            layoutParams.SetMargins(margins, margins, margins, margins);
            container.LayoutParameters = layoutParams;

            lblHeight = container.FindViewById<TextView>(Resource.Id.lblHeight);
            lblWeight = container.FindViewById<TextView>(Resource.Id.lblWeight);
            lblLevel = container.FindViewById<TextView>(Resource.Id.lblLevel);

            // Keeping the bare titles in Tag lets ResetUnitInTitles rebuild the title with its
            // unit suffix without stacking suffixes on repeated calls.
            lblHeight.Tag = lblHeight.Text;
            lblWeight.Tag = lblWeight.Text;
            lblLevel.Tag = lblLevel.Text;

            ResetUnitInTitles();

            layoutItems = container.FindViewById<LinearLayout>(Resource.Id.layoutBuildingRows);
            ibtnInsertAfter = container.FindViewById<ImageButton>(Resource.Id.ibtnBuildingInsertAfter);
            ibtnInsertBefore = container.FindViewById<ImageButton>(Resource.Id.ibtnBuildingInsertBefore);
            ibtnDelete = container.FindViewById<ImageButton>(Resource.Id.ibtnBuildingDelete);

            AddView(container);
        }

        private void SetupEvents()
        {
            // With nothing focused, or with the top story focused, a new top story is added.
            // Otherwise the new row becomes story id + 1, just above the focused one. E.g. with 3
            // stories and story 2 focused this calls AddNewRow(3), and the old story 3 becomes 4.
            ibtnInsertAfter.Click += (o, e) =>
            {
                int id = CurrentID;
                if (id < 0 || id == ItemCount)
                {
                    AddNewRow(-1);
                }
                else
                {
                    AddNewRow(id + 1);
                }
            };
            // The new row takes the focused story's ID and pushes that story up; with no focus it
            // goes on top.
            ibtnInsertBefore.Click += (o, e) => AddNewRow(CurrentID);
            ibtnDelete.Click += (o, e) =>
            {
                int id = CurrentID;
                if (id > 0)
                {
                    RemoveRow(id);
                }
            };
        }

        /// <summary>
        /// Returns null when a handler cancels. A negative underID adds a new top story; a positive
        /// one makes the new row story underID and shifts that story and all above it up. Height
        /// and weight are copied from the story focused on entry, or set to defaults when none is
        /// focused.
        /// </summary>
        public SeismicBuildingRow AddNewRow(int underID = -1)
        {
            bool Cancel = false;
            OnBeforeAddStory(ref Cancel);
            if (Cancel) { return null; }

            int index = GetIndex(underID);
            SeismicBuildingRow current = Current;
            SeismicBuildingRow newRow = new SeismicBuildingRow(context);

            LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
            newRow.LayoutParameters = layoutParams;
            if (underID < 0)
            {
                layoutItems.AddView(newRow, 0);
                rows.Add(newRow);
            }
            else
            {
                // Story underID sits at view index index, so index + 1 puts the new view just
                // below it, and list slot underID - 1 gives it that ID. E.g. with 4 stories and
                // underID 2, the view goes to index 3 and the list slot is 1; the old story 2
                // becomes 3.
                layoutItems.AddView(newRow, index + 1);
                rows.Insert(underID - 1, newRow);
            }

            if (current != null)
            {
                newRow.StoryWeight = current.StoryWeight;
                newRow.StoryHeight = current.StoryHeight;
            }
            else
            {
                newRow.StoryWeight = 1000 * 1000;// 1000tons
                newRow.StoryHeight = 3500;// mm
            }

            // Any edit renumbers the rows and recomputes levels, so a changed height moves every
            // level above it.
            newRow.ValueChanged += (o, e) => OnValueChanged();
            newRow.RequestFocus();
            OnValueChanged();
            return newRow;
        }

        /// <summary>
        /// Focus goes to the story that now holds ID, or to the new top story if the top was
        /// removed. E.g. removing story 2 of 3 focuses the former story 3, and removing story 3 of
        /// 3 focuses story 2.
        /// </summary>
        public void RemoveRow(int ID)
        {
            if (ID <= 0 || ID > ItemCount) { return; }

            SeismicBuildingRow row = Item(ID);
            layoutItems.RemoveView(row);
            rows.Remove(row);

            if (ItemCount != 0)
            {
                if (ID == ItemCount + 1)
                {
                    Item(ID - 1).RequestFocus();
                }
                else
                {
                    Item(ID).RequestFocus();
                }
            }

            OnValueChanged();
        }

        public void RemoveAll()
        {
            layoutItems.RemoveAllViews();
            rows.Clear();
        }

        /// <summary>
        /// Level is the running sum of heights from story 1 upward: heights 3500 and 3000 give
        /// levels 3500 and 6500.
        /// </summary>
        private void ResetIDsAndLevels()
        {
            double level = 0;
            for (int i = 0; i < rows.Count; i++)
            {
                rows[i].ID = i + 1;
                level += rows[i].StoryHeight;
                rows[i].StoryLevel = level;
            }
        }

        private void OnBeforeAddStory(ref bool Cancel)
        {
            if (BeforeAddStory != null)
            {
                BeforeAddStoryArgs Arg = new BeforeAddStoryArgs();
                BeforeAddStory(this, Arg);
                Cancel = Arg.Cancel;
            }
        }

        public SeismicBuildingRow Item(int ID)
        {
            return rows[ID - 1];
        }

        public int ItemCount => rows.Count;

        /// <summary>
        /// if no selection then returns null
        /// </summary>
        public SeismicBuildingRow Current
        {
            get
            {
                // Assumes the focused view is nested two levels inside its row; the cast depends
                // on that nesting.
                View currentFocus = layoutItems.FindFocus();
                if (currentFocus == null) { return null; }

                return (SeismicBuildingRow)currentFocus.Parent.Parent;
            }
        }

        public int CurrentID
        {
            get
            {
                SeismicBuildingRow row = Current;
                if (row == null) { return -1; }
                return row.ID;
            }
        }

        /// <summary>
        /// returns index of control from layoutItems Controls array
        /// which means that it needs to be reversed, you cant get the ID directly
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        private int GetIndex(int ID)
        {
            // E.g. with 5 stories, ID 5 is at view index 0 and ID 1 is at index 4.
            if (ID <= 0 || ItemCount == 0) { return -1; }
            return ItemCount - ID;
        }

        private void OnValueChanged()
        {
            if (IgnoreValueChanged) return;

            ResetIDsAndLevels();
            ValueChanged?.Invoke(this, new System.EventArgs());
        }

        public bool AllHasValidValues
        {
            get
            {
                foreach (SeismicBuildingRow row in rows)
                {
                    if (!row.AllHasValidValues())
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Weight is labelled with the force unit. With no unit system available, the titles keep
        /// their current text.
        /// </summary>
        private void ResetUnitInTitles()
        {
            var units = Global.Units;
            if (units == null) return;
            lblHeight.Text = lblHeight.Tag + " (" + units.GetCurrentUnitName(Library.Units.UnitTypes.Length, false) + ")";
            lblWeight.Text = lblWeight.Tag + " (" + units.GetCurrentUnitName(Library.Units.UnitTypes.Force, false) + ")";
            lblLevel.Text = lblLevel.Tag + " (" + units.GetCurrentUnitName(Library.Units.UnitTypes.Length, false) + ")";
        }

        public void ResetUnits()
        {
            ResetUnitInTitles();
            foreach (SeismicBuildingRow row in rows)
            {
                row.ResetUnits();
            }
        }

        public void ClearControls()
        {
            // Events are suppressed so that ValueChanged fires once at the end rather than once
            // per cleared field.
            IgnoreValueChanged = true;
            foreach (SeismicBuildingRow row in rows)
            {
                row.ClearValues();
            }
            IgnoreValueChanged = false;
            OnValueChanged();
        }

        #region Load - Save Values
        internal Library.Concrete.SyrianCode.Analysis.Seismic.StoryInfo[] GetStoriesInfo()
        {
            Library.Concrete.SyrianCode.Analysis.Seismic.StoryInfo[] stories =
                new Library.Concrete.SyrianCode.Analysis.Seismic.StoryInfo[ItemCount];
            for (int i = 0; i < ItemCount; i++)
            {
                stories[i].Height = rows[i].StoryHeight;
                stories[i].Weight = rows[i].StoryWeight;
            }

            return stories;
        }

        /// <summary>
        /// The story count is capped only when MaxStoryCount is positive. Rows start with the
        /// values AddNewRow copies or its defaults, then take stored WeightN and HeightN only when
        /// those are non-zero. A cancelled add drops that story's stored values. ValueChanged is
        /// not raised.
        /// </summary>
        public void LoadValues(ISharedPreferences prefs, int MaxStoryCount)
        {
            IgnoreValueChanged = true;
            rows.Clear();
            layoutItems.RemoveAllViews();
            int storiesCount = prefs.GetInt("StoryCount", 0);
            if (MaxStoryCount > 0)
            {
                storiesCount = Math.Min(storiesCount, MaxStoryCount);
            }
            for (int i = 0; i < storiesCount; i++)
            {
                SeismicBuildingRow row = AddNewRow();
                if (row != null)
                {
                    var v = prefs.GetFloat("Weight" + (i + 1), 0);
                    if (v != 0) row.StoryWeight = v;
                    v = prefs.GetFloat("Height" + (i + 1), 0);
                    if (v != 0) row.StoryHeight = v;
                }
            }

            ResetIDsAndLevels();
            IgnoreValueChanged = false;
        }

        public void SaveValues(ISharedPreferencesEditor editor)
        {
            // Uses the same key scheme as LoadValues. Values are narrowed to float, and keys left
            // over from a larger former count are not removed.
            editor.PutInt("StoryCount", ItemCount);
            for (int i = 0; i < ItemCount; i++)
            {
                editor.PutFloat("Weight" + (i + 1), (float)rows[i].StoryWeight);
                editor.PutFloat("Height" + (i + 1), (float)rows[i].StoryHeight);
            }
        }
        #endregion
    }


}
