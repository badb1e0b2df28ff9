/*
 * Builds a compound numeric input row with a title label, a text box, a unit label and an optional
 * calculator button. The constructor inflates a layout, moves its children into this LinearLayout,
 * applies XML attributes and wires events. Value converts between the number typed in the user's
 * current unit and the internal value through Global.Units, while ValueString is the raw text. The
 * button shows only for reinforcement values, and opens a bar calculator or bar-choosing dialog. A
 * chosen bar group is remembered in lastSelectedBarsGroup until the text changes again.
 */
using System;
using System.Linq;

using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

using Android.OS;
using Android.Runtime;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;

using AndroidX.Core.Content;

using static Android.Widget.TextView;


using EvleTix.Library.Concrete.BarCalculator;
using static EvleTix.Library.Units;

namespace EvleTix.Controls
{
    /// <summary>
    /// Validation is exposed through IsNumeric and IsValidValue, which apply the AllowZero and
    /// AllowNegative rules to the converted Value.
    /// </summary>
    public class NumericWithUnit : LinearLayout, IInputControl
    {
        TextView lblTitle;
        EditText txtValue;
        TextView lblUnit;
        Button btnDialog;

        Context context;

        UnitTypes unitType = UnitTypes.Currency;

        string hint;
        string unitOverride;
        bool readOnly;
        bool allowNegative;
        bool allowZero;

        public NumericWithUnit(Context context) : this(context, null, 0) { }
        public NumericWithUnit(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public NumericWithUnit(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs);
        }

        /// <summary>
        /// Layout must come first because SetupCustomProperties and SetupEvents use the child views
        /// it finds.
        /// </summary>
        void Initialize(Context context, IAttributeSet attrs)
        {
            this.context = context;

            SetupLayout();

            if (attrs != null)
                SetupCustomProperties(attrs);

            SetupEvents();
        }

        void SetupLayout()
        {
            // Inflated with attachToRoot false, then each child is moved into this view. Index 0
            // is always taken because removing a child shifts the rest down, and count is read
            // before the loop since ChildCount shrinks; original order is kept.
            LinearLayout view = (LinearLayout)LayoutInflater.From(context).Inflate(Resource.Layout.numericWithUnit, this, false);
            int count = view.ChildCount;
            for (int i = 0; i < count; i++)
            {
                var v = view.GetChildAt(0);
                view.RemoveViewAt(0);
                AddView(v);
            }

            lblTitle = FindViewById<TextView>(Resource.Id.lblTitle);
            txtValue = FindViewById<EditText>(Resource.Id.txtValue);
            lblUnit = FindViewById<TextView>(Resource.Id.lblUnit);
            btnDialog = FindViewById<Button>(Resource.Id.btnDialog);

            // Title and unit text are aligned to the reading direction's start edge.
            if (Helper.IsRightToLeft(Context))
            {
                lblTitle.Gravity = GravityFlags.Right;
                lblUnit.Gravity = GravityFlags.Right;
            }
            else
            {
                lblTitle.Gravity = GravityFlags.Left;
                lblUnit.Gravity = GravityFlags.Left;
            }

            ResetButtonVisibility();
        }
        /// <summary>
        /// Re-applies the label alignment whenever the layout direction is changed after
        /// construction.
        /// </summary>
        public override LayoutDirection LayoutDirection
        {
            get => base.LayoutDirection;
            set
            {
                base.LayoutDirection = value;
                if (value == LayoutDirection.Rtl)
                {
                    lblTitle.Gravity = GravityFlags.Right;
                    lblUnit.Gravity = GravityFlags.Right;
                }
                else
                {
                    lblTitle.Gravity = GravityFlags.Left;
                    lblUnit.Gravity = GravityFlags.Left;
                }
            }
        }

        /// <summary>
        /// Order matters. UnitOverride is set before UnitType, whose setter calls ResetUnit. The
        /// UnitVisible default reads unitType and unitOverride, so both must already be assigned:
        /// it is visible for any non-Currency type or when an override text exists.
        /// </summary>
        void SetupCustomProperties(IAttributeSet attrs)
        {
            TypedArray typedArray = context.ObtainStyledAttributes(attrs, Resource.Styleable.NumericWithUnit, 0, 0);

            Title = typedArray.GetString(Resource.Styleable.NumericWithUnit_title);
            TitleVisible = typedArray.GetBoolean(Resource.Styleable.NumericWithUnit_titleVisible, true);

            Hint = typedArray.GetString(Resource.Styleable.NumericWithUnit_hint);
            UnitOverride = typedArray.GetString(Resource.Styleable.NumericWithUnit_unitOverride);

            TextGravity = (GravityFlags)typedArray.GetInt(Resource.Styleable.NumericWithUnit_textGravity, (int)GravityFlags.Center);
            ReadOnly = typedArray.GetBoolean(Resource.Styleable.NumericWithUnit_readOnly, false);
            AllowNegative = typedArray.GetBoolean(Resource.Styleable.NumericWithUnit_allowNegative, false);
            AllowZero = typedArray.GetBoolean(Resource.Styleable.NumericWithUnit_allowZero, false);
            UnitType = (UnitTypes)typedArray.GetInt(Resource.Styleable.NumericWithUnit_unitType, (int)UnitTypes.Currency);
            UnitVisible = typedArray.GetBoolean(Resource.Styleable.NumericWithUnit_unitVisible, unitType != UnitTypes.Currency || !string.IsNullOrEmpty(unitOverride));
            ButtonType = (ButtonTypes)typedArray.GetInt(Resource.Styleable.NumericWithUnit_buttonType, (int)ButtonTypes.Default);

            // Passing the current width as the default keeps the inflated layout's width when the
            // attribute is absent.
            TitleWidth = (int)typedArray.GetDimension(Resource.Styleable.NumericWithUnit_titleWidth, TitleWidth);
            UnitWidth = (int)typedArray.GetDimension(Resource.Styleable.NumericWithUnit_unitWidth, UnitWidth);

            // Defaults of 0, 100 and 0 give all spare width to the text box.
            TitleWeight = typedArray.GetFloat(Resource.Styleable.NumericWithUnit_titleWeight, 0);
            ValueWeight = typedArray.GetFloat(Resource.Styleable.NumericWithUnit_valueWeight, 100);
            UnitWeight = typedArray.GetFloat(Resource.Styleable.NumericWithUnit_unitWeight, 0);

            typedArray.Dispose();

            ResetButtonVisibility();
        }
        void SetupEvents()
        {
            // Long press copies the title and value only in read-only mode, where the box cannot
            // be focused for normal selection.
            txtValue.LongClick += delegate (object o, View.LongClickEventArgs e)
            {
                if (ReadOnly)
                    if (Helper.CopyTextToClipboard(context, lblTitle.Text, txtValue.Text))
                        Toast.MakeText(context, Resource.String.msgTextCopied, ToastLength.Short).Show();
            };

            // Any edit, including one made through the Value setter, forgets the remembered bar
            // group, then raises TextChanged followed by ValueChanged.
            txtValue.TextChanged += delegate (object o, TextChangedEventArgs e) {
                lastSelectedBarsGroup = null;
                TextChanged?.Invoke(this, e);
                ValueChanged?.Invoke(this, EventArgs.Empty);
            };

            btnDialog.Click += delegate {
                // Default resolves to the bar calculator for Reinforcement and does nothing
                // otherwise. Because ResetButtonVisibility shows the button only for
                // Reinforcement, other cases are reached only with that unit type.
                ButtonTypes bt = buttonType;

                if (bt == ButtonTypes.Default)
                {
                    if (unitType == UnitTypes.Reinforcement)
                        bt = ButtonTypes.BarCalculator;
                    else
                        bt = ButtonTypes.None;
                }

                switch (bt)
                {
                    case ButtonTypes.BarCalculator:
                        if (ReadOnly)
                        {
                            // Read-only boxes open the calculator screen with the current value,
                            // but only when there is text.
                            if (!string.IsNullOrEmpty(txtValue.Text))
                                ActivityStarterHelper.StartBarsCalculatorActivity(Context, Value);
                        }
                        else
                        {
                            // With no remembered choice and a positive value, a starting
                            // suggestion is taken as the first choice BarCalculator returns. It
                            // searches areas from Value to 1.5 × Value with 12 to 20 mm diameters;
                            // otherwise the dialog gets the remembered group, which may be null.
                            if (!lastSelectedBarsGroup.HasValue && Value > 0)
                                lastSelectedBarsGroup = BarCalculator
                                    .GetChoices(
                                        Value, Value * 1.5, 1, 30, 12, 20,
                                        true, BarCalculator.TwoKindsEnum.AnyNumber, default(BarsGroup),
                                        new int[] { 12, 14, 16, 18, 20 }.Select(d => new BarDiameter(d)).ToList()
                                    ).FirstOrDefault();

                            // Setting Value fires TextChanged, which clears lastSelectedBarsGroup,
                            // so the chosen group must be stored after the assignment.
                            ActivityStarterHelper.StartChooseBarsAreaDialog(context, (v) => {
                                Value = v.TotalArea;
                                lastSelectedBarsGroup = v;
                            }, lastSelectedBarsGroup);
                        }
                        break;
                    case ButtonTypes.StirrupsCalculator:
                        if (!string.IsNullOrEmpty(txtValue.Text))
                            ActivityStarterHelper.StartStirrupsCalculatorActivity(context, Value);
                        break;
                }
            };
        }

        protected override IParcelable OnSaveInstanceState()
        {
            return base.OnSaveInstanceState();
        }
        protected override void OnRestoreInstanceState(IParcelable state)
        {
            base.OnRestoreInstanceState(state);
        }

        /// <summary>
        /// A null title becomes "Title". Hint is re-applied so that a box with no explicit hint
        /// shows the new title as its hint.
        /// </summary>
        public string Title
        {
            get
            {
                return lblTitle.Text;
            }
            set
            {
                if (value == null)
                    value = "Title";
                lblTitle.Text = value;
                Hint = hint;
            }
        }
        public bool TitleVisible
        {
            get
            {
                return lblTitle.Visibility == ViewStates.Visible;
            }
            set
            {
                lblTitle.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        /// <summary>
        /// A null hint falls back to the title text.
        /// </summary>
        public string Hint
        {
            get => hint;
            set
            {
                hint = value;
                if (hint == null)
                    txtValue.Hint = Title;
                else
                    txtValue.Hint = hint;
            }
        }
        public string UnitOverride
        {
            get => unitOverride;
            set
            {
                unitOverride = value;
                ResetUnit();
            }
        }
        /// <summary>
        /// Real value after conversion
        /// </summary>
        public double Value
        {
            get
            {
                // The text is trimmed, parsed with Helper.TryParseDouble (whose success flag is
                // ignored), then passed through ConvertUnit for the current unit type.
                string val = ValueString.Trim();

                double result = 0;
                Helper.TryParseDouble(val, out result);

                return Global.Units.ConvertUnit(unitType, result, true, false);
            }
            set
            {
                // Calls ConvertUnit with the two flags swapped relative to the getter and writes
                // the formatted number. That raises TextChanged and ValueChanged like a user edit.
                double v = Global.Units.ConvertUnit(unitType, value, false, true);
                ValueString = Helper.FormatNumber(v);
            }
        }
        /// <summary>
        /// Raw value in the box
        /// </summary>
        public string ValueString
        {
            get => txtValue.Text;
            set => txtValue.Text = value;
        }
        public UnitTypes UnitType
        {
            get => unitType;
            set
            {
                // Changing the type refreshes both the unit label and whether the calculator
                // button shows.
                unitType = value;
                ResetUnit();
                ResetButtonVisibility();
            }
        }
        public ButtonTypes ButtonType { 
            get => buttonType;
            set
            {
                buttonType = value;
                ResetButtonVisibility();
            }
        }

        public GravityFlags TextGravity
        {
            get => txtValue.Gravity;
            set => txtValue.Gravity = value;
        }
        public bool UnitVisible
        {
            get => lblUnit.Visibility == ViewStates.Visible;
            set => lblUnit.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Writes straight into the existing layout params object instead of assigning new params.
        /// </summary>
        public int TitleWidth
        {
            get => lblTitle.LayoutParameters.Width;
            set => lblTitle.LayoutParameters.Width = value;
        }
        public int TitleActualWidth
        {
            get => lblTitle.Width;
        }
        public int UnitWidth
        {
            get => lblUnit.LayoutParameters.Width;
            set => lblUnit.LayoutParameters.Width = value;
        }
        /// <summary>
        /// The casts rely on the children holding LinearLayout.LayoutParams, as they do inside this
        /// LinearLayout.
        /// </summary>
        public float TitleWeight
        {
            get => ((LinearLayout.LayoutParams)lblTitle.LayoutParameters).Weight;
            set => ((LinearLayout.LayoutParams)lblTitle.LayoutParameters).Weight = value;
        }
        public float ValueWeight
        {
            get => ((LinearLayout.LayoutParams)txtValue.LayoutParameters).Weight;
            set => ((LinearLayout.LayoutParams)txtValue.LayoutParameters).Weight = value;
        }
        public float UnitWeight
        {
            get => ((LinearLayout.LayoutParams)lblUnit.LayoutParameters).Weight;
            set => ((LinearLayout.LayoutParams)lblUnit.LayoutParameters).Weight = value;
        }

        public bool ReadOnly
        {
            get => readOnly;
            set
            {
                readOnly = value;
                // Read-only disables focus, removes the input type so no keyboard appears, and
                // switches to the read-only text color.
                txtValue.Focusable = !value;
                txtValue.FocusableInTouchMode = !value;
                SetInputType();

                int textColor;
                if (value)
                    textColor = Resource.Color.numericWithUnit_text_readonly;
                else
                    textColor = Resource.Color.numericWithUnit_normal;

                Android.Graphics.Color color = new Android.Graphics.Color(ContextCompat.GetColor(Context, textColor));
                txtValue.SetTextColor(color);
            }
        }
        public bool AllowNegative
        {
            get => allowNegative;
            set
            {
                allowNegative = value;
                SetInputType();
            }
        }
        public bool AllowZero
        {
            get => allowZero;
            set => allowZero = value;
        }

        public bool IsNumeric
        {
            get
            {
                double d;
                return Helper.TryParseDouble(txtValue.Text, out d);
            }
        }
        /// <summary>
        /// Checks run in order: non-numeric text fails first, then zero unless AllowZero, then
        /// negatives unless AllowNegative. Example: "0" with AllowZero false fails; "-3" with
        /// AllowNegative false fails; "5" passes. Zero and sign are tested on the converted Value.
        /// </summary>
        public bool IsValidValue
        {
            get
            {
                bool result = true;

                if (!IsNumeric)
                    result = false;
                else if ((!allowZero) && (Value == 0))
                    result = false;
                else if (!allowNegative && Value < 0)
                    result = false;

                return result;
            }
        }
        internal string TagString { get; set; }


        /// <summary>
        /// Editable boxes accept decimal numbers, with the sign flag added only when negatives are
        /// allowed.
        /// </summary>
        void SetInputType()
        {
            if (readOnly)
            {
                txtValue.InputType = InputTypes.Null;
            }
            else
            {
                InputTypes type = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;
                if (allowNegative)
                {
                    type |= InputTypes.NumberFlagSigned;
                }
                txtValue.InputType = type;
            }
        }
        public void ClearValue()
        {
            txtValue.Text = "";
        }
        /// <summary>
        /// Currency acts as "no unit". It shows the override text, passed through Helper.FromHtml
        /// as formatted text, or leaves the label empty.
        /// </summary>
        public void ResetUnit()
        {
            if (unitType != UnitTypes.Currency)
            {
                lblUnit.Text = Global.Units.GetCurrentUnitName(unitType);
            }
            else
            {
                if (!string.IsNullOrEmpty(unitOverride))
                {
                    lblUnit.TextFormatted = Helper.FromHtml(unitOverride, true);
                }
                else
                {
                    lblUnit.Text = "";
                }
            }
        }

        public enum ButtonTypes { None, Default, BarCalculator, StirrupsCalculator }
        /// <summary>
        /// The button shows only when ButtonType is not None and the unit type is Reinforcement.
        /// </summary>
        void ResetButtonVisibility()
        {
            if (buttonType == ButtonTypes.None)
            {
                btnDialog.Visibility = ViewStates.Gone;
            }
            else
            {
                if (unitType != UnitTypes.Reinforcement)
                {
                    btnDialog.Visibility = ViewStates.Gone;
                }
                else
                {
                    btnDialog.Visibility = ViewStates.Visible;
                }
            }
        }

        /// <summary>
        /// Initialized Default before the constructor body runs, so the first ResetButtonVisibility
        /// call in SetupLayout already sees it.
        /// </summary>
        ButtonTypes buttonType = ButtonTypes.Default;
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<EventArgs> ValueChanged;

        /// <summary>
        /// Bar group last chosen in the dialog, passed back in as its starting choice; null means
        /// none is remembered.
        /// </summary>
        BarsGroup? lastSelectedBarsGroup = null;
    }
}
