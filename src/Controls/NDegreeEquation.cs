/*
 * Edits the coefficients of a polynomial equation as a horizontal row of number fields, one per
 * power of x up to the chosen degree, followed by a fixed " = 0". editTexts[i] and textViews[i]
 * hold the field and the text for power i. New pairs are inserted at the front of the row, so the
 * highest power appears leftmost. Changing the degree only shows or hides pairs, so fields beyond
 * the degree keep their text and reappear with it. The coefficient readers rely on the visible
 * fields being exactly indices 0 through the degree, which SetDegree keeps true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;

using Android.Text;

namespace EvleTix.Controls
{
    public class NDegreeEquation : LinearLayout
    {
        Context context;
        int mDegree;
        public event EventHandler ValueChanged;
        List<EditText> editTexts = new List<EditText>();
        List<TextView> textViews = new List<TextView>();

        //constructors
        public NDegreeEquation(Context context) : this(context, null, 0)
        {
        }
        public NDegreeEquation(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }
        public NDegreeEquation(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs);
        }

        //initialization        
        void Initialize(Context context, IAttributeSet attrs)
        {
            this.context = context;
            SetupLayout();            
            if (attrs != null)
                SetupCustomProperties(attrs);            
        }

        void SetupLayout()
        {
            Orientation = Orientation.Horizontal;
            // Left-to-right is forced so the row reads from the highest power to " = 0" whatever
            // the locale's direction.
            LayoutDirection = LayoutDirection.Ltr;
            // Degree 1 creates the constant field, the " = 0" text, and one x field with its " x +
            // " text.
            SetDegree(1);
        }

        void SetupCustomProperties(IAttributeSet attrs)
        {
        }
        void SetupEvents()
        {
        }
        EditText CreateEditText()
        {
            EditText et = (EditText)View.Inflate(context, Resource.Layout.NDegreeEquationChildEditText, null);
            LinearLayout.LayoutParams llp = new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            et.SetMinWidth(Helper.dpToPx(30, context));
            et.LayoutParameters = llp;
            // Only signed decimal numbers are accepted, and all text is selected on focus so
            // typing replaces the old coefficient.
            et.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal | InputTypes.NumberFlagSigned;
            et.SetSelectAllOnFocus(true);
            et.TextChanged += (o, e) =>
            {
                // Each field passes itself so OnValueChanged can ignore hidden fields.
                OnValueChanged((EditText)o);
            };
            return et;
        }

        TextView CreateTextView()
        {
            TextView tv = new TextView(context);
            LinearLayout.LayoutParams llp = new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            llp.Gravity = GravityFlags.CenterVertical;
            tv.LayoutParameters = llp;
            return tv;
        }
        protected void OnValueChanged(EditText sender)
        {
            // Hidden fields never raise the event, so writes to fields beyond the degree, such as
            // those from ClearValues or SetCoefficients, stay silent. Each visible field raises it
            // once per text change.
            if (ValueChanged != null && sender.Visibility == ViewStates.Visible)
            {
                ValueChanged(this, new EventArgs());
            }
        }
        #region Properties

        internal int EquationDegree
        {
            get
            {
                return mDegree;
            }
            set
            {
                SetDegree(value);
            }
        }

        void SetDegree(int degree)
        {
            mDegree = degree;
            // The first call creates the constant field and the " = 0" text, and neither is ever
            // hidden.
            if (editTexts.Count == 0)
            {
                EditText et = CreateEditText();
                AddView(et);
                editTexts.Add(et);
                TextView tv = CreateTextView();
                tv.Text = " = 0";
                AddView(tv);
                textViews.Add(tv);
            }
            var lastUsedIndex = editTexts.Count - 1;
            // Only the missing powers are created; raising the degree from 1 to 3 adds pairs for i
            // = 2 and i = 3.
            if (degree > lastUsedIndex)
            {
                for (int i = lastUsedIndex + 1; i < degree + 1; i++)
                {
                    TextView tv = CreateTextView();
                    if (i == 1)
                    {
                        tv.Text = " x + ";
                    }
                    else
                    {
                        tv.TextFormatted = Helper.FromHtml(" x<" + i.ToString() + "> + ", true);
                    }
                    // The text and then its field are inserted at index 0, which puts the field
                    // before its text and ahead of the previous highest power.
                    AddView(tv, 0);
                    textViews.Add(tv);

                    EditText et = CreateEditText();
                    AddView(et, 0);
                    editTexts.Add(et);
                }
            }
            // Index 0 is skipped so the constant field always stays visible; a degree of 0 hides
            // every x field.
            for (int h = 1; h < editTexts.Count; h++)
            {
                if (h <= degree)
                {
                    editTexts[h].Visibility = ViewStates.Visible;
                    textViews[h].Visibility = ViewStates.Visible;

                }
                else
                {
                    editTexts[h].Visibility = ViewStates.Gone;
                    textViews[h].Visibility = ViewStates.Gone;

                }
            }
        }
        #endregion
        internal bool AllHasValues
        {
            get
            {
                double v;
                // Only visible fields are checked, and any field that Helper.TryParseDouble
                // rejects makes this false.
                return editTexts.Where(et => et.Visibility == ViewStates.Visible).All(et => Helper.TryParseDouble(et.Text, out v));
            }
        }

        internal void ClearValues()
        {
            // Hidden fields are cleared too, so raising the degree later shows them empty.
            editTexts.ForEach(et => et.Text = "");
        }

        internal double[] GetCoefficientsArray()
        {
            // Coefficients come out in ascending power order, and trailing zeros (the highest
            // powers) are then dropped. Fields 1, 2, 0, 0 give [1, 2], and all zeros give an empty
            // array.
            List<double> result = editTexts.Where(ed => ed.Visibility == ViewStates.Visible).Select(ed => this.EditTextValue(ed)).ToList();
            for (int i = result.Count - 1; i >= 0; i--)
            {
                if (result[i] != 0) break;
                result.RemoveAt(i);
            }
            return result.ToArray();
        }

        double EditTextValue(EditText ed)
        {
            double d;
            Helper.TryParseDouble(ed.Text, out d);
            return d;
        }

        internal string GetCoefficientsString()
        {
            // Every field is joined, hidden ones included, lowest power first, so the string keeps
            // values beyond the current degree.
            return string.Join(",", editTexts.Select(ed => ed.Text).ToArray());
        }

        internal void SetCoefficients(string v)
        {
            if (string.IsNullOrEmpty(v))
            {
                ClearValues();
                return;
            }
            string[] sa = v.Split(',');
            // Values pair with fields by power: extra values are ignored, and fields past the end
            // of the string keep their text. The degree is not changed here.
            for (int i = 0; i < Math.Min(sa.Length, editTexts.Count); i++)
            {
                editTexts[i].Text = sa[i];
            }
        }

        /// <summary>
        /// Equation = {String + ISpan}
        /// </summary>
        internal Android.Text.ISpanned GetEquation()
        {
            string s = "";
            if (this.AllHasValues)
            {
                // Terms are written from the highest visible power down. editTexts[i] can be
                // indexed directly because the visible fields are indices 0 through the degree.
                for (int i = editTexts.Where(et => et.Visibility == ViewStates.Visible).Count() - 1; i >= 0; i--)
                {
                    double d = Helper.ParseDouble(editTexts[i].Text);
                    if (d != 0)
                    {
                        // A plus goes only between terms and a minus before any negative term. The
                        // number is left out for a coefficient of 1 or -1 except on the constant,
                        // so coefficients [-3, 0, 1] give "x<2> -3 = 0".
                        if (d > 0 && s.Length > 0) s += "+";
                        else if (d < 0) s += "-";
                        if (Math.Abs(d) != 1 || i == 0)
                            s += Math.Abs(d).ToString();
                        if (i > 1)
                        {
                            s += "x<" + i.ToString() + "> ";
                        }
                        else if (i == 1)
                        {
                            s += "x ";
                        }
                    }
                }
                s += " = 0";
            }
            // When any field lacks a valid value, an empty string is passed on; when every
            // coefficient is zero, only " = 0" remains.
            return Helper.FromHtml(s, true);
        }



    }



}
