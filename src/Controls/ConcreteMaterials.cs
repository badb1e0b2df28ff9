/*
 * Collects the concrete and steel strengths in a card and derives the reduced fy from fc and fy
 * whenever an input changes. Each of the four inputs in inputs refreshes the reduced value before
 * raising the card's ValueChanged, so listeners read a current FyReduced. LoadValues and
 * SaveValues keep those four values as floats under fixed keys in one private preferences file,
 * which every instance shares.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.CardView.Widget;
using EvleTix.Library.Concrete.SyrianCode;

namespace EvleTix.Controls
{
    /// <summary>
    /// Card of the material strengths shared by the concrete tools. The values live in the
    /// control's own preferences, so every tool shows the materials last entered in any of them.
    /// </summary>
    public class ConcreteMaterials : CardView
    {
        const string ConfigFileName = "ConcreteMaterials";

        NumericWithUnit numFc, numFy, numFyp, numFey, numFyReduced;
        NumericWithUnit[] inputs;

        public event EventHandler ValueChanged;

        public ConcreteMaterials(Context context) : this(context, null, 0) { }
        public ConcreteMaterials(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public ConcreteMaterials(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            UseCompatPadding = true;
            View v = LayoutInflater.From(context).Inflate(Resource.Layout.ConcreteMaterialsLayout, this, false);
            numFc = v.FindViewById<NumericWithUnit>(Resource.Id.numMatFc);
            numFy = v.FindViewById<NumericWithUnit>(Resource.Id.numMatFy);
            numFyp = v.FindViewById<NumericWithUnit>(Resource.Id.numMatFyp);
            numFey = v.FindViewById<NumericWithUnit>(Resource.Id.numMatFey);
            numFyReduced = v.FindViewById<NumericWithUnit>(Resource.Id.numMatFyReduced);
            // The reduced fy box is kept out of inputs, so it is neither saved nor validated, and
            // setting it in ShowFyReduced does not trigger another recompute.
            inputs = new[] { numFc, numFy, numFyp, numFey };
            foreach (var n in inputs)
                n.ValueChanged += (o, e) =>
                {
                    ShowFyReduced();
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                };
            AddView(v);
        }

        public double Fc => numFc.Value;
        public double Fy => numFy.Value;
        public double Fyp => numFyp.Value;
        public double Fey => numFey.Value;
        /// <summary>
        /// fy reduced by the fc table of the Syrian code (8.3.2.3-b).
        /// </summary>
        public double FyReduced => Formulas.GetReducedFy(Fc, Fy);

        public bool FypHidden
        {
            set => numFyp.Visibility = value ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>
        /// Hidden inputs, such as fyp after FypHidden is set, are skipped, so a hidden box that is
        /// empty does not block the check.
        /// </summary>
        public bool AllHasValidValues => inputs.Where(n => n.Visibility == ViewStates.Visible).All(n => n.IsValidValue);

        void ShowFyReduced()
        {
            // With fc or fy unparsable, the box is cleared rather than left with a stale value.
            if (numFc.IsValidValue && numFy.IsValidValue)
                numFyReduced.Value = FyReduced;
            else
                numFyReduced.ClearValue();
        }

        /// <summary>
        /// The preferences are fetched on each use; the fixed file name makes all instances share
        /// them.
        /// </summary>
        ISharedPreferences Prefs => Context.GetSharedPreferences(ConfigFileName, FileCreationMode.Private);

        /// <summary>
        /// Values are kept in N/mm²; the defaults are fc 20, fy 400 and 240 for spiral and stirrups.
        /// </summary>
        public void LoadValues()
        {
            ISharedPreferences prefs = Prefs;
            // Each assignment raises ValueChanged, so loading also refreshes the reduced fy; a
            // default applies only when its key is absent.
            numFc.Value = prefs.GetFloat("fc", 20);
            numFy.Value = prefs.GetFloat("fy", 400);
            numFyp.Value = prefs.GetFloat("fyp", 240);
            numFey.Value = prefs.GetFloat("fey", 240);
        }

        public void SaveValues()
        {
            ISharedPreferencesEditor editor = Prefs.Edit();
            // Values are narrowed to float for storage, so extra double precision is lost on
            // reload.
            editor.PutFloat("fc", (float)Fc);
            editor.PutFloat("fy", (float)Fy);
            editor.PutFloat("fyp", (float)Fyp);
            editor.PutFloat("fey", (float)Fey);
            // Apply writes in the background without reporting failure.
            editor.Apply();
        }

        public void ResetUnits()
        {
            foreach (var n in inputs)
                n.ResetUnit();
            // The reduced box is not in inputs, so its unit is refreshed separately.
            numFyReduced.ResetUnit();
        }
    }
}
