/*
 * Grid of EditTexts for entering an n×n linear system, where each table row holds n coefficient
 * boxes labelled x[1] + … x[n] = followed by a constant box. All boxes live in editTexts in
 * row-major order, n + 1 per equation. GetCoefficientsArray, GetCoefficientsString and both
 * SetCoefficients overloads rely on that order. Any edit raises ValueChanged. Changing the size
 * rebuilds every box, so values must be set after the size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace EvleTix.Controls
{
    public class SystemOfEquations : TableLayout
    {
        public event EventHandler ValueChanged;
        public SystemOfEquations(Context context) : this(context, null) { }
        public SystemOfEquations(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context, attrs);
        }
        private Context context;
        private void Initialize(Context context, Android.Util.IAttributeSet attrs)
        {

            this.context = context;
            SetupLayout();
            if (attrs != null)
            {
                SetupCustomProperties(attrs);
            }
        }
        private void SetupLayout()
        {
            // Starts with a single equation. mSystemSize is still 0 here, so the rebuild is not
            // skipped.
            SetSystemSize(1);
        }

        private void SetupCustomProperties(Android.Util.IAttributeSet attrs)
        {
        }
        private void SetupEvents()
        {
        }
        private Android.Widget.EditText CreateEditText()
        {
            EditText et = (EditText)Android.Views.View.Inflate(context, Resource.Layout.SystemOfEquationValueLayout, null);
            TableRow.LayoutParams editTextLayParams = new TableRow.LayoutParams(TableRow.LayoutParams.WrapContent, TableRow.LayoutParams.WrapContent);
            et.SetMinWidth(Helper.dpToPx(30, context));
            et.LayoutParameters = editTextLayParams;
            et.TextDirection = TextDirection.Ltr;
            // Uses a signed decimal numeric keyboard, and text direction is forced left-to-right
            // even when the layout is right-to-left.
            et.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal | InputTypes.NumberFlagSigned;
            et.SetSelectAllOnFocus(true);
            et.TextChanged += TextChanged;
            return et;
        }

        private void TextChanged(object sender, TextChangedEventArgs e)
        {
            ValueChanged?.Invoke(this, new System.EventArgs());
        }

        int mSystemSize = 0;
        internal int SystemSize { get { return mSystemSize; } set { SetSystemSize(value); } }
        /// <summary>
        /// Returns early for an unchanged size. Otherwise it removes all rows, unhooks and disposes
        /// the old boxes and builds new empty ones, so existing entries are lost. E.g. size 2 gives
        /// two rows of the form box x[1] + box x[2] = box, 6 boxes in all.
        /// </summary>
        private void SetSystemSize(int systemSize)
        {
            if (systemSize == mSystemSize) { return; }
            RemoveAllViews();
            editTexts.ForEach(et1 =>
            {
                et1.TextChanged -= TextChanged;
                et1.Dispose();
            });
            editTexts.Clear();
            mSystemSize = systemSize;
            for (int i = 0; i < systemSize; i++)
            {
                TableRow row = new TableRow(context);
                for (int j = 0; j < systemSize; j++)
                {
                    var et = CreateEditText();
                    row.AddView(et);
                    editTexts.Add(et);
                    var tv = new TextView(context);
                    string format = "x[" + (j + 1).ToString() + "]";
                    if (j == systemSize - 1)
                    {
                        format += " = ";
                    }
                    else
                    {
                        format += " + ";
                    }
                    tv.TextFormatted = Helper.FromHtml(format, true);
                    row.AddView(tv);
                }
                var valueEdit = CreateEditText();
                row.AddView(valueEdit);
                editTexts.Add(valueEdit);
                AddView(row);
            }
        }

        List<EditText> editTexts = new List<EditText>();

        internal bool AllHasValues
        {
            get
            {
                // Every box, constants included, must parse; an empty box fails.
                return editTexts.All(et =>
                {
                    return Helper.TryParseDouble(et.Text, out double v);
                });
            }
        }

        internal void ClearValues()
        {
            editTexts.ForEach(et => { et.Text = ""; });
        }

        internal double[,] GetCoefficientsArray()
        {
            // Column n holds the constant term. E.g. for n = 2, editTexts[3] lands in v[1, 0].
            double[,] v = new double[mSystemSize, mSystemSize + 1];
            int index = 0;
            for (int r = 0; r < mSystemSize; r++)
            {
                for (int c = 0; c < mSystemSize + 1; c++)
                {
                    v[r, c] = EditTextValue(editTexts[index]);
                    index++;
                }
            }
            return v;
        }

        private double EditTextValue(EditText ed)
        {
            // The success flag is ignored and the out value is returned as is.
            Helper.TryParseDouble(ed.Text, out double d);
            return d;
        }

        internal string GetCoefficientsString()
        {
            // Raw box text is joined with commas, and empty boxes give empty fields.
            return string.Join(",", editTexts.Select(ed => ed.Text).ToArray());
        }

        internal void SetCoefficients(double[,] v)
        {
            // Size is taken from the first dimension and the loop fills row-major, so the array is
            // expected to have n + 1 columns to line up with the boxes.
            SetSystemSize(v.GetUpperBound(0) + 1);
            int index = 0;
            for (int r = 0; r < v.GetUpperBound(0) + 1; r++)
            {
                for (int c = 0; c < v.GetUpperBound(1) + 1; c++)
                {
                    editTexts[index].Text = v[r, c].ToString();
                    index++;
                }
            }
        }

        /// <summary>
        /// Fills boxes in order from comma-separated text without changing the size. Extra values
        /// are dropped, and boxes beyond the list keep their text. Null or empty input clears
        /// everything.
        /// </summary>
        internal void SetCoefficients(string v)
        {
            if (string.IsNullOrEmpty(v))
            {
                ClearValues();
                return;
            }
            string[] values = v.Split(new char[] { ',' });
            for (int i = 0; i < Math.Min(values.Length, editTexts.Count); i++)
            {
                editTexts[i].Text = values[i];
            }
        }
    }
}
