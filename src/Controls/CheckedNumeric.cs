using System;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace EvleTix.Controls
{
    /// <summary>
    /// Geometry row: a check box marking the value as an input, a title, a numeric box and a plain
    /// unit label. Checked reads false while the check box is hidden.
    /// </summary>
    public class CheckedNumeric : LinearLayout
    {
        CheckBox chkChecked;
        TextView lblTitle;
        EditText txtValue;
        TextView lblUnit;

        Context context;
        bool required;

        public event EventHandler TextOrCheckedChanged;
        public event EventHandler<CompoundButton.CheckedChangeEventArgs> CheckedChanged;

        public CheckedNumeric(Context context) : this(context, null, 0) { }
        public CheckedNumeric(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public CheckedNumeric(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            this.context = context;
            SetupLayout();
            SetupEvents();
        }

        void SetupLayout()
        {
            // The inflated children are moved into this row, as NumericWithUnit does.
            LinearLayout view = (LinearLayout)LayoutInflater.From(context).Inflate(Resource.Layout.CheckedNumericLayout, this, false);
            int count = view.ChildCount;
            for (int i = 0; i < count; i++)
            {
                var v = view.GetChildAt(0);
                view.RemoveViewAt(0);
                AddView(v);
            }

            chkChecked = FindViewById<CheckBox>(Resource.Id.chkChecked);
            lblTitle = FindViewById<TextView>(Resource.Id.lblTitle);
            txtValue = FindViewById<EditText>(Resource.Id.txtValue);
            lblUnit = FindViewById<TextView>(Resource.Id.lblUnit);
        }

        void SetupEvents()
        {
            chkChecked.CheckedChange += (o, e) =>
            {
                CheckedChanged?.Invoke(this, e);
                TextOrCheckedChanged?.Invoke(this, EventArgs.Empty);
            };
            txtValue.TextChanged += (o, e) => TextOrCheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        public string Title
        {
            set => lblTitle.Text = value;
        }
        // Shown through Helper.FromHtml, so the "<2>" of "cm<2>" is a superscript.
        public string Unit
        {
            set => lblUnit.TextFormatted = Helper.FromHtml(value, true);
        }
        public GravityFlags TextGravity
        {
            set => txtValue.Gravity = value;
        }
        internal string TagString { get; set; }

        /// <summary>
        /// A hidden box keeps its place, so the titles of all rows stay aligned.
        /// </summary>
        public bool CheckVisible
        {
            get => chkChecked.Visibility == ViewStates.Visible;
            set => chkChecked.Visibility = value ? ViewStates.Visible : ViewStates.Invisible;
        }
        public bool Checked
        {
            get => CheckVisible && chkChecked.Checked;
            // A required row cannot be unticked, also not by ClearData or LoadData.
            set => chkChecked.Checked = value || required;
        }
        /// <summary>
        /// The row stays ticked and its check box is disabled.
        /// </summary>
        public bool Required
        {
            set
            {
                required = value;
                chkChecked.Enabled = !value;
                if (value)
                    chkChecked.Checked = true;
            }
        }
        public bool OnlyInteger
        {
            set => txtValue.InputType = value ? InputTypes.ClassNumber : InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;
        }

        public bool HasNumericValue => Helper.TryParseDouble(txtValue.Text, out _);
        /// <summary>
        /// NaN for an empty or unparsable box, and NaN empties the box, so an empty row survives a
        /// save and reload.
        /// </summary>
        public double Value
        {
            get => Helper.TryParseDouble(txtValue.Text, out double v) ? v : double.NaN;
            set => txtValue.Text = double.IsNaN(value) ? "" : Helper.FormatNumber(value);
        }
        public double? ValueIfChecked => Checked && HasNumericValue ? Value : null;

        public void SetValueIfNotChecked(double value)
        {
            if (!Checked)
                Value = value;
        }
        public void ClearValue()
        {
            txtValue.Text = "";
        }
    }
}
