/*
 * Plots a caller-supplied spectrum function over a period range, scaled to fit the view. Periods
 * map linearly from the range onto the width and values onto the height, with the sampled peak
 * near the top. SetFunction, SetPeriod and ClearFunction only store state and invalidate. OnDraw
 * samples the function again on each draw and draws the axes, both curves, the corner-period lines
 * and the period marker. Nothing is drawn until a function is set, or while its sampled peak is
 * not positive.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace EvleTix.Controls
{
    /// <summary>
    /// Draws a response spectrum Sa(T) and the design spectrum Sa(T)/scale, with marked corner
    /// periods and the structure's period.
    /// </summary>
    public class ResponseSpectrumView : View
    {
        const float TEXT_SIZE_SP = 12;

        Func<float, float> function;
        float scale, tFrom, tTo, tStep, period;
        float[] markers;

        Paint pText, pCurve, pDesign, pAxes, pMarker;

        public ResponseSpectrumView(Context context) : this(context, null) { }
        public ResponseSpectrumView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            SetLayerType(LayerType.Software, null);
            InitPaint();
        }

        /// <summary>
        /// f is plotted from 'from' to 'to' seconds in steps of 'step'; markers are periods to mark
        /// on the curve.
        /// </summary>
        public void SetFunction(Func<float, float> f, float scale, float from, float to, float step, float[] markers)
        {
            function = f;
            this.scale = scale;
            tFrom = from;
            tTo = to;
            tStep = step;
            this.markers = markers;
            Invalidate();
        }

        public void SetPeriod(float T)
        {
            period = T;
            Invalidate();
        }

        public void ClearFunction()
        {
            function = null;
            Invalidate();
        }

        int ConvertSpToPixels(float sp)
        {
            return (int)TypedValue.ApplyDimension(ComplexUnitType.Sp, sp, Context.Resources.DisplayMetrics);
        }
        int ConvertDpToPixels(float dp)
        {
            return (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, Context.Resources.DisplayMetrics);
        }

        void InitPaint()
        {
            pText = new Paint();
            pText.TextSize = ConvertSpToPixels(TEXT_SIZE_SP);
            pText.Color = Color.Gray;
            pText.AntiAlias = true;

            pAxes = new Paint();
            pAxes.Color = Color.Gray;
            pAxes.StrokeWidth = 2;
            pAxes.SetStyle(Paint.Style.Stroke);

            pCurve = new Paint();
            pCurve.Color = Color.Blue;
            pCurve.StrokeWidth = 3;
            pCurve.SetStyle(Paint.Style.Stroke);

            pDesign = new Paint();
            pDesign.Color = Color.DarkGreen;
            pDesign.StrokeWidth = 3;
            pDesign.SetStyle(Paint.Style.Stroke);

            pMarker = new Paint();
            pMarker.Color = Color.Red;
            pMarker.StrokeWidth = 2;
            pMarker.SetStyle(Paint.Style.Stroke);
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            if (function == null) return;

            // Number of steps over the range; e.g. 0 to 4 s with a step of 0.02 gives n = 200, so
            // 201 samples including both ends. Rounding absorbs float error in the division.
            int n = (int)Math.Round((tTo - tFrom) / tStep);
            // The peak starts at 0, so negative samples never lower it; only the response curve is
            // sampled for it, not the design curve.
            float maxS = 0;
            for (int i = 0; i <= n; i++)
                maxS = Math.Max(maxS, function(tFrom + i * tStep));
            // With no positive sample the Y mapping would divide by zero or flip, so nothing at
            // all is drawn, not even the axes.
            if (maxS <= 0) return;

            // Plot box: the 35 dp left margin leaves room for the peak value label, and two text
            // heights above and below hold the axis titles and the period labels.
            float left = ConvertDpToPixels(35), right = Width - ConvertDpToPixels(10);
            float top = pText.TextSize * 2, bottom = Height - pText.TextSize * 2;
            float X(float T) => left + (T - tFrom) * (right - left) / (tTo - tFrom);
            // maxS*1.1 maps to top, so the peak sits at bottom minus (bottom-top)/1.1, about 91%
            // of the plot height, leaving headroom above it.
            float Y(float S) => bottom - S * (bottom - top) / (maxS * 1.1f);

            canvas.DrawLine(left, top, left, bottom, pAxes);
            canvas.DrawLine(left, bottom, right, bottom, pAxes);

            // pText is shared, and the period label further down leaves it red and realigned, so
            // colour and alignment are reset at the start of each draw.
            pText.Color = Color.Gray;
            pText.TextAlign = Paint.Align.Left;
            canvas.DrawText(Resources.GetString(Resource.String.SpectrumValue), left, top - pText.TextSize / 2, pText);
            pText.TextAlign = Paint.Align.Right;
            canvas.DrawText(Resources.GetString(Resource.String.Period) + " (s)", right, Height - 2, pText);
            // The peak value is written right-aligned just left of the vertical axis, at the
            // peak's height.
            canvas.DrawText(Helper.FormatNumber(maxS, 3), left - 2, Y(maxS), pText);

            // Segments join consecutive samples, so starting at i = 1 gives n segments for n + 1
            // samples; the design curve uses the same samples divided by scale.
            for (int i = 1; i <= n; i++)
            {
                float t0 = tFrom + (i - 1) * tStep, t1 = tFrom + i * tStep;
                float s0 = function(t0), s1 = function(t1);
                canvas.DrawLine(X(t0), Y(s0), X(t1), Y(s1), pCurve);
                canvas.DrawLine(X(t0), Y(s0 / scale), X(t1), Y(s1 / scale), pDesign);
            }

            // Corner periods: a line up to the curve and the period below the axis.
            pText.TextAlign = Paint.Align.Center;
            // A null marker array draws no markers.
            foreach (float m in markers ?? new float[0])
            {
                canvas.DrawLine(X(m), bottom, X(m), Y(function(m)), pAxes);
                canvas.DrawText(Helper.FormatNumber(m, 3), X(m), bottom + pText.TextSize, pText);
            }

            // A period of 0, the default, hides the marker, so SetPeriod(0) removes it.
            if (period > 0)
            {
                float s = function(period);
                canvas.DrawLine(X(period), bottom, X(period), Y(s), pMarker);
                canvas.DrawCircle(X(period), Y(s), ConvertDpToPixels(3), pMarker);
                pText.Color = Color.Red;
                // The label extends away from the nearer edge: right-aligned in the right half so
                // it ends at the point, left-aligned otherwise.
                pText.TextAlign = X(period) > (left + right) / 2 ? Paint.Align.Right : Paint.Align.Left;
                canvas.DrawText("T = " + Helper.FormatNumber(period, 3) + " s, Sa = " + Helper.FormatNumber(s, 3)
                    + ", Sa / " + Helper.FormatNumber(scale, 2) + " = " + Helper.FormatNumber(s / scale, 3), X(period), Y(s) - pText.TextSize, pText);
            }
        }
    }
}
