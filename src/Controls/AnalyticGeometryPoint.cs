/*
 * Holds a titled pair of numeric boxes for one point's X and Y, built by moving the inflated
 * layout's children into this view. The Point getter parses the boxes and the setter formats
 * numbers into them. Every text change in either box raises ValueChanged, including changes made
 * by the Point setter and by ClearValue. ReadOnly switches both boxes between a signed decimal
 * keyboard and no input, and the width and weight properties size the title and the boxes within
 * the row.
 */
using System;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvleTix.Library.Mathematics.AnalyticGeometry;

namespace EvleTix.Controls
{
    /// <summary>
    /// Point input: a title and X and Y boxes. Negative values and zero are valid.
    /// </summary>
    public class AnalyticGeometryPoint : LinearLayout, IInputControl
    {
        TextView lblTitle;
        EditText txtX, txtY;
        bool readOnly;

        public event EventHandler<EventArgs> ValueChanged;

        public AnalyticGeometryPoint(Context context) : this(context, null, 0) { }
        public AnalyticGeometryPoint(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public AnalyticGeometryPoint(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            // The inflated children are moved into this view, as in AnalyticGeometryCircle.
            var view = (LinearLayout)LayoutInflater.From(context).Inflate(Resource.Layout.AnalyticGeometryPointLayout, this, false);
            // The count is taken before the loop because each removal shrinks ChildCount, and
            // index 0 is always used because the next child shifts to the front; with 3 children,
            // the loop moves the child at index 0 three times.
            int count = view.ChildCount;
            for (int i = 0; i < count; i++)
            {
                var v = view.GetChildAt(0);
                view.RemoveViewAt(0);
                AddView(v);
            }
            // These lookups work only after the move, because the children now belong to this
            // view.
            lblTitle = FindViewById<TextView>(Resource.Id.lblTitle);
            txtX = FindViewById<EditText>(Resource.Id.txtX);
            txtY = FindViewById<EditText>(Resource.Id.txtY);

            if (attrs != null)
            {
                // The title comes from XML only when attributes are given; points created in code
                // get it through Title.
                var a = context.ObtainStyledAttributes(attrs, Resource.Styleable.AnalyticGeometryPoint, 0, 0);
                Title = a.GetString(Resource.Styleable.AnalyticGeometryPoint_title);
                a.Dispose();
            }

            txtX.TextChanged += (o, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
            txtY.TextChanged += (o, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public string Title
        {
            set => lblTitle.Text = value;
        }

        /// <summary>
        /// An empty or unparsable box reads as 0.
        /// </summary>
        public Point Point
        {
            get
            {
                Helper.TryParseDouble(txtX.Text, out double x);
                Helper.TryParseDouble(txtY.Text, out double y);
                return new Point(x, y);
            }
            set
            {
                // Each box raises its own TextChanged, so one assignment raises ValueChanged
                // twice.
                txtX.Text = Helper.FormatNumber(value.X);
                txtY.Text = Helper.FormatNumber(value.Y);
            }
        }

        /// <summary>
        /// Unlike Point, which reads an empty box as 0, an empty box here makes the point invalid.
        /// </summary>
        public bool IsValidValue => Helper.TryParseDouble(txtX.Text, out _) && Helper.TryParseDouble(txtY.Text, out _);

        public void ClearValue()
        {
            txtX.Text = "";
            txtY.Text = "";
        }

        public int TitleWidth
        {
            get => lblTitle.LayoutParameters.Width;
            set => lblTitle.LayoutParameters.Width = value;
        }
        public float TitleWeight
        {
            // The cast depends on the title carrying LinearLayout layout parameters.
            get => ((LinearLayout.LayoutParams)lblTitle.LayoutParameters).Weight;
            set => ((LinearLayout.LayoutParams)lblTitle.LayoutParameters).Weight = value;
        }
        /// <summary>
        /// The weight of each of the two boxes.
        /// </summary>
        public float ValueWeight
        {
            get => ((LinearLayout.LayoutParams)txtX.LayoutParameters).Weight;
            set
            {
                ((LinearLayout.LayoutParams)txtX.LayoutParameters).Weight = value;
                ((LinearLayout.LayoutParams)txtY.LayoutParameters).Weight = value;
            }
        }
        public bool ReadOnly
        {
            get => readOnly;
            set
            {
                // The flag is stored because the getter cannot read the state back from the boxes.
                readOnly = value;
                foreach (var t in new[] { txtX, txtY })
                {
                    // Turning off focus keeps the keyboard from opening, and InputTypes.Null stops
                    // typing; clearing ReadOnly restores signed decimal input, which allows
                    // negative values.
                    t.Focusable = !value;
                    t.FocusableInTouchMode = !value;
                    t.InputType = value ? InputTypes.Null : InputTypes.ClassNumber | InputTypes.NumberFlagDecimal | InputTypes.NumberFlagSigned;
                }
            }
        }
    }
}
