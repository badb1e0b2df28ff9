/*
 * Stacks two point inputs vertically and exposes them as one line, forwarding either point's
 * ValueChanged as its own. The start point is added first, so it sits above the end point. Both
 * points are titled from 1 until StartPointNumber is set again.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;
using EvleTix.Library.Mathematics.AnalyticGeometry;

namespace EvleTix.Controls
{
    /// <summary>
    /// Line input made of its two points, titled P{n} and P{n+1}.
    /// </summary>
    public class AnalyticGeometryLine : LinearLayout, IInputControl
    {
        AnalyticGeometryPoint pntStart, pntEnd;

        public event EventHandler<EventArgs> ValueChanged;

        public AnalyticGeometryLine(Context context) : this(context, null, 0) { }
        public AnalyticGeometryLine(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public AnalyticGeometryLine(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Orientation = Orientation.Vertical;
            pntStart = AddPoint(context);
            pntEnd = AddPoint(context);
            // Gives the default titles P1 and P2.
            StartPointNumber = 1;
        }

        AnalyticGeometryPoint AddPoint(Context context)
        {
            var point = new AnalyticGeometryPoint(context);
            point.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
            // Re-raises with this line as the sender, so listeners never see the inner point.
            point.ValueChanged += (o, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
            AddView(point);
            return point;
        }

        public int StartPointNumber
        {
            set
            {
                // For example, 3 titles the points P3 and P4.
                pntStart.Title = "P" + value;
                pntEnd.Title = "P" + (value + 1);
            }
        }

        public Line Line
        {
            get => new Line(pntStart.Point, pntEnd.Point);
            set
            {
                pntStart.Point = value.StartPoint;
                pntEnd.Point = value.EndPoint;
            }
        }

        /// <summary>
        /// The line is valid only when all four boxes parse.
        /// </summary>
        public bool IsValidValue => pntStart.IsValidValue && pntEnd.IsValidValue;

        public void ClearValue()
        {
            pntStart.ClearValue();
            pntEnd.ClearValue();
        }
    }
}
