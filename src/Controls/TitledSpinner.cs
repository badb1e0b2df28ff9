/*
 * Label and spinner pair whose title text, visibility, width and weights can be set from XML
 * attributes or from properties. The inflated layout's children are moved into this LinearLayout,
 * and the title is aligned to the reading direction. The spinner's selection events are re-raised
 * with this control as sender. Items come from a string array, a string-array resource or
 * ImageTextItem values through an adapter.
 */
using System;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace EvleTix.Controls
{
    public class TitledSpinner : LinearLayout
    {
        public event EventHandler<AdapterView.ItemSelectedEventArgs> ItemSelected;
        public TitledSpinner(Context context) : this(context, null, 0) { }
        public TitledSpinner(Context context, Android.Util.IAttributeSet attrs) : this(context, attrs, 0) { }
        public TitledSpinner(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs);
        }
        private Context context;
        private void Initialize(Context context, Android.Util.IAttributeSet attrs)
        {
            this.context = context;
            SetupLayout();
            if (attrs != null)
            { SetupCustomProperties(attrs); }
            SetupEvents();
        }

        private TextView lblTitle;
        private Spinner cmbList;
        private void SetupLayout()
        {
            var container = (LinearLayout)LayoutInflater.From(context).Inflate(Resource.Layout.TitleDropdownListLayout, this, false);
            int count = container.ChildCount;
            for (int i = 0; i < count; i++)
            {
                var v = container.GetChildAt(0);
                container.RemoveViewAt(0);
                AddView(v);
            }

            lblTitle = FindViewById<TextView>(Resource.Id.lblTitleSpinner);
            cmbList = FindViewById<Spinner>(Resource.Id.cmbListSpinner);

            if (Helper.IsRightToLeft(base.Context))
            {
                lblTitle.Gravity = GravityFlags.Right;
            }
            else
            {
                lblTitle.Gravity = GravityFlags.Left;
            }
        }
        private void SetupCustomProperties(Android.Util.IAttributeSet attrs)
        {
            // Runs after SetupLayout because every property here writes to the label and spinner
            // already found. A missing width attribute keeps the layout's width; title weight
            // defaults to 0 and value weight to 100. The typed array is disposed once it has been
            // read.
            var styles = context.ObtainStyledAttributes(attrs, Resource.Styleable.TitledSpinner);
            Title = styles.GetString(Resource.Styleable.TitledSpinner_title);
            TitleVisible = styles.GetBoolean(Resource.Styleable.TitledSpinner_titleVisible, true);
            TitleWidth = (int)styles.GetDimension(Resource.Styleable.TitledSpinner_titleWidth, TitleWidth);
            TitleWeight = styles.GetFloat(Resource.Styleable.TitledSpinner_titleWeight, 0);
            ValueWeight = styles.GetFloat(Resource.Styleable.TitledSpinner_valueWeight, 100);
            ValueAutosize = styles.GetBoolean(Resource.Styleable.TitledSpinner_valueAutospace, false);
            styles.Dispose();
        }

        private void SetupEvents()
        {
            cmbList.ItemSelected += (o, e) => ItemSelected?.Invoke(this, e);
        }

        /// <summary>
        /// Both state overrides only defer to the base view.
        /// </summary>
        protected override IParcelable OnSaveInstanceState()
        {
            return base.OnSaveInstanceState();
        }

        protected override void OnRestoreInstanceState(IParcelable state)
        {
            base.OnRestoreInstanceState(state);
        }

        #region Properties
        public string Title
        {
            get { return lblTitle.Text; }
            set
            {
                // GetString yields null when the attribute is absent, so a null title becomes the
                // placeholder text.
                if (value == null) value = "Title";
                lblTitle.Text = value;
            }
        }
        public bool TitleVisible
        {
            get { return lblTitle.Visibility == ViewStates.Visible; }
            set { lblTitle.Visibility = value ? ViewStates.Visible : ViewStates.Gone; }
        }
        /// <summary>
        /// This is the requested layout width, which may be the MatchParent or WrapContent
        /// constant. TitleActualWidth gives the measured pixels, which are 0 before layout.
        /// </summary>
        public int TitleWidth
        {
            get { return lblTitle.LayoutParameters.Width; }
            set { lblTitle.LayoutParameters.Width = value; }
        }
        public int TitleActualWidth
        {
            get { return lblTitle.Width; }
        }
        /// <summary>
        /// The casts rely on the children having LinearLayout parameters. That holds because they
        /// were inflated with a LinearLayout parent.
        /// </summary>
        public float TitleWeight
        {
            get { return ((LinearLayout.LayoutParams)lblTitle.LayoutParameters).Weight; }
            set { ((LinearLayout.LayoutParams)lblTitle.LayoutParameters).Weight = value; }
        }
        public float ValueWeight
        {
            get { return ((LinearLayout.LayoutParams)cmbList.LayoutParameters).Weight; }
            set { ((LinearLayout.LayoutParams)cmbList.LayoutParameters).Weight = value; }
        }
        public bool ValueAutosize
        {
            get { return ((LinearLayout.LayoutParams)cmbList.LayoutParameters).Width == LayoutParams.WrapContent; }
            // Only true has an effect, setting the weight to 0 and the width to WrapContent;
            // setting false does not restore either.
            set
            {
                if (value)
                {
                    ValueWeight = 0;
                    ((LinearLayout.LayoutParams)cmbList.LayoutParameters).Width = LayoutParams.WrapContent;
                }
            }
        }

        public int SelectedPosition
        {
            get { return cmbList.SelectedItemPosition; }
            set { cmbList.SetSelection(value); }
        }
        /// <summary>
        /// Requires a data source to have been set first.
        /// </summary>
        public int ItemCount => cmbList.Adapter.Count;
        #endregion

        /// <summary>
        /// Reads the string-array resource and shows it with the platform's simple list item
        /// layout.
        /// </summary>
        public void SetDataSource(int dataId)
        {
            SetDataSource(Resources.GetStringArray(dataId));
        }
        public void SetDataSource(string[] data)
        {
            cmbList.Adapter = new ArrayAdapter(base.Context, Android.Resource.Layout.SimpleListItem1, data);
        }

        internal void SetDataSource(ImageTextItem[] data)
        {
            cmbList.Adapter = new ImageTextAdapter(base.Context, data);
        }
    }
}
