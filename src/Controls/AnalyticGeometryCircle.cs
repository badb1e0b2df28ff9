/*
 * Combines a center-point input and a radius input into one circle input control. The two child
 * views come from an inflated layout and are moved into this view. Display settings and read-only
 * state are forwarded to both children, and an edit in either child is re-raised as this control's
 * ValueChanged. The getters for those shared settings read the center child only, so they stay
 * correct only while both children are set through these setters.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

using Java.Util;
using EvleTix.Library.Mathematics.AnalyticGeometry;
using System.ComponentModel;


namespace EvleTix.Controls
{
    public class AnalyticGeometryCircle : LinearLayout, IInputControl
    {
        AnalyticGeometryPoint pntCenter;
        NumericWithUnit numRadius;

        Context context;

        public event EventHandler<EventArgs> ValueChanged;

        //constructors
        public AnalyticGeometryCircle(Context context) : this(context, null, 0)
        {
        }

        public AnalyticGeometryCircle(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public AnalyticGeometryCircle(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs);
        }

        //initialization            

        private void Initialize(Context context, IAttributeSet attrs)
        {
            //set field
            this.context = context;

            //set layout
            SetupLayout();

            //custom properties
            if (attrs != null)
                SetupCustomProperties(attrs);

            // Events are wired last, after SetupLayout has assigned pntCenter and numRadius;
            // attaching them earlier would dereference null fields.
            SetupEvents();
        }

        private void SetupLayout()
        {
            // The layout is inflated without attaching it to this view, so its root LinearLayout
            // is discarded and only its children are moved in, which avoids an extra nested layout
            // level.
            var inflatedView = (LinearLayout)LayoutInflater.From(context).Inflate(Resource.Layout.AnalyticGeometryCircleControl, this, false);
            this.Orientation = inflatedView.Orientation;
            // The count is read once because each RemoveViewAt shrinks ChildCount. Index 0 is
            // always taken because removal shifts the next child to the front, so three children
            // are moved across in their original order.
            var childCount = inflatedView.ChildCount;
            for (int i = 0; i < childCount; ++i)
            {
                var child = inflatedView.GetChildAt(0);
                inflatedView.RemoveViewAt(0);
                AddView(child);
            }
            // The lookups run only after the children are added, since FindViewById searches this
            // control's own hierarchy.
            pntCenter = FindViewById<AnalyticGeometryPoint>(Resource.Id.pntCenter);
            numRadius = FindViewById<NumericWithUnit>(Resource.Id.numRadius);
        }

        private void SetupCustomProperties(IAttributeSet attrs)
        {
            //get attributes
            Android.Content.Res.TypedArray a = context.ObtainStyledAttributes(attrs, Resource.Styleable.AnalyticGeometryCircle, 0, 0);
            //load properties
            this.TitleWidth = (int)a.GetDimension(Resource.Styleable.AnalyticGeometryCircle_titleWidth, this.TitleWidth);
            // When an attribute is absent, the title weight defaults to 0 and the value weight to
            // 100. The title width defaults to whatever pntCenter already reports, which is why
            // SetupLayout must run before this method.
            this.TitleWeight = a.GetFloat(Resource.Styleable.AnalyticGeometryCircle_titleWeight, 0);
            this.ValueWeight = a.GetFloat(Resource.Styleable.AnalyticGeometryCircle_valueWeight, 100);
            this.ReadOnly = a.GetBoolean(Resource.Styleable.AnalyticGeometryCircle_isReadOnly, false);
            // The TypedArray is released only after all four values have been read.
            a.Dispose();
        }

        void SetupEvents()
        {
            // Both handlers raise the same event with empty arguments, so subscribers learn only
            // that something changed and must read Circle for the new value. Every text change in
            // the radius field raises it.
            pntCenter.ValueChanged += (o, e) =>
            {
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            };
            numRadius.TextChanged += (o, e) =>
            {
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            };
        }

        public override Android.Views.LayoutDirection LayoutDirection
        {
            get { return base.LayoutDirection; }
            set
            {
                // The direction is pushed down to both children so the point row and the radius
                // row mirror together.
                base.LayoutDirection = value;
                pntCenter.LayoutDirection = value;
                numRadius.LayoutDirection = value;
            }
        }

        public Circle Circle
        {
            get
            {
                // A new Circle is built from the children's current values on each read.
                return new Circle(pntCenter.Point, numRadius.Value);
            }
            set
            {
                this.pntCenter.Point = value.Center;
                this.numRadius.Value = value.Radius;
            }
        }

        public int TitleWidth
        {
            get
            {
                // Only pntCenter is read, because the setter writes the same value to both
                // children.
                return pntCenter.TitleWidth;
            }

            set
            {
                pntCenter.TitleWidth = value;
                numRadius.TitleWidth = value;
            }
        }

        public float TitleWeight
        {
            get
            {
                return pntCenter.TitleWeight;
            }

            set
            {
                pntCenter.TitleWeight = value;
                numRadius.TitleWeight = value;
            }
        }

        public float ValueWeight
        {
            get
            {
                return pntCenter.ValueWeight;
            }

            set
            {
                pntCenter.ValueWeight = value;
                numRadius.ValueWeight = value;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return pntCenter.ReadOnly;
            }

            set
            {
                pntCenter.ReadOnly = value;
                numRadius.ReadOnly = value;
            }
        }

        public void ClearValue()
        {
            pntCenter.ClearValue();
            numRadius.ClearValue();
        }

        public bool IsValidValue
        {
            get
            {
                // The circle is valid only when both the center and the radius report valid input.
                return pntCenter.IsValidValue && numRadius.IsValidValue;
            }
        }
    }
}
