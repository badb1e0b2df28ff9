/*
 * Draws a continuous beam and its analysis results as four stacked strips: the load case, bending
 * moments, shear forces and support reactions. DrawBeamResult stores the spans and result and
 * picks a pixels-per-meter scale. It then fills supX with the x position of every support, widens
 * the view to fit, and invalidates so OnDraw paints from supX, Spans and BeamResult. When an
 * ancestor HorizontalScrollView exists, the scale fits the whole beam to its width but stretches
 * so the shortest span is at least 50 dp, and strip titles follow the visible center while
 * scrolling. ClearData nulls supX, so OnDraw paints nothing until new data arrives.
 */
using System;
using System.Linq;
using System.Text;


using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

using static EvleTix.Library.Concrete.SyrianCode.Analysis.ContinuousBeam;
using static EvleTix.Library.Units;

namespace EvleTix.Controls
{
    public class ContinuousBeamView : View
    {
        /// <summary>
        /// Text size in sp; InitPaint converts it to pixels once at construction.
        /// </summary>
        const float TEXT_SIZE_SP = 12;

        Color clrText, clrDiag, clrDL, clrLL;
        int supHeight, beamDistance;

        /// <summary>
        /// X pixel of each support, one more entry than there are spans; null means there is
        /// nothing to draw.
        /// </summary>
        int[] supX;
        /// <summary>
        /// Empty pixels kept left of the first support and right of the last, 15 dp as set in the
        /// constructor.
        /// </summary>
        int beamMargin;

        /// <summary>
        /// Nearest HorizontalScrollView ancestor, found lazily on the first DrawBeamResult call;
        /// null if none exists.
        /// </summary>
        HorizontalScrollView parent;

        /// <summary>
        /// Shared paints; each draw method sets the color and alignment it needs before drawing.
        /// </summary>
        Paint pText, pBeam, pLines;

        SpanInfo[] Spans;
        ContinuousBeamResult BeamResult;

        public ContinuousBeamView(Context context) : this(context, null) { }
        public ContinuousBeamView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.SetLayerType(LayerType.Software, null);

            beamMargin = ConvertDpToPixels(15);
            InitPaint();
        }

        /// <summary>
        /// Must be called before anything is drawn: it is the only place that fills supX, Spans and
        /// BeamResult, which OnDraw and every draw method index into.
        /// </summary>
        internal void DrawBeamResult(SpanInfo[] spans, ContinuousBeamResult result)
        {
            if (parent == null)
                GetParentScrollView();

            Spans = spans;
            BeamResult = result;

            float minLength = ConvertDpToPixels(50);

            float pixelsPerMeter;

            // Example: the scroll view is 1090 px wide with a 45 px margin, leaving 1000 px; spans
            // of 9000 and 1000 give 10 m and 100 px/m. The shortest span is then 100 px; if
            // minLength is 150 px, the ratio 1.5 raises the scale to 150 px/m, and the 1500 px
            // beam overflows and scrolls.
            if (parent != null)
            {
                double minWidth_m = spans.Min(s => s.Length) / 1000;
                double totalWidth_m = spans.Sum(s => s.Length) / 1000;

                pixelsPerMeter = (float)((parent.Width - 2 * beamMargin) / totalWidth_m);

                float scaledMinWidth = (float)(minWidth_m * pixelsPerMeter);
                if (scaledMinWidth < minLength)
                {
                    var ratio = minLength / scaledMinWidth;
                    pixelsPerMeter *= ratio;
                }
            }
            else
            {
                // Without a scroll view there is no width to fit, so a fixed scale of 30 dp per
                // meter is used.
                pixelsPerMeter = ConvertDpToPixels(30);
            }




            // Positions accumulate span by span. Each span's pixel width is truncated to int, so
            // rounding never drifts between adjacent supports.
            supX = new int[spans.Length + 1];
            supX[0] = beamMargin;
            for (int i = 0; i < spans.Length; i++)
            {
                supX[i + 1] = supX[i] + (int)(spans[i].Length / 1000 * pixelsPerMeter);
            }

            // The view's width becomes the last support plus the right margin, so the enclosing
            // scroll view can scroll the whole beam.
            ViewGroup.LayoutParams lp = LayoutParameters;
            lp.Width = supX[supX.Length - 1] + beamMargin;
            LayoutParameters = lp;

            Invalidate();
        }
        /// <summary>
        /// Walks up the parent chain until a HorizontalScrollView or the root is reached. On scroll
        /// changes the view is redrawn so DrawBeam can recenter titles on the visible area.
        /// </summary>
        void GetParentScrollView()
        {
            var v = Parent;

            while (true)
            {
                if (v is HorizontalScrollView)
                {
                    parent = (HorizontalScrollView)v;
                    parent.ViewTreeObserver.ScrollChanged += delegate { Invalidate(); };
                    break;
                }
                else if (v == null)
                {
                    parent = null;
                    break;
                }
                else
                {
                    v = v.Parent;
                }
            }
        }

        /// <summary>
        /// The 10 px width collapses the view, so an enclosing scroll view has nothing left to
        /// scroll.
        /// </summary>
        internal void ClearData()
        {
            supX = null;
            ViewGroup.LayoutParams lp = LayoutParameters;
            lp.Width = 10;
            LayoutParameters = lp;

            Invalidate();
        }

        #region Drawing values

        public int ConvertSpToPixels(float sp)
        {
            return (int)TypedValue.ApplyDimension(ComplexUnitType.Sp, sp, Context.Resources.DisplayMetrics);
        }
        public int ConvertDpToPixels(float dp)
        {
            return (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, Context.Resources.DisplayMetrics);
        }
        /// <summary>
        /// Formats a value in the user's current unit; result diagrams pass roundValue true, while
        /// span lengths and loads pass false.
        /// </summary>
        string ValueUnit(UnitTypes unitType, double value, bool roundValue)
        {
            return Global.Units.ConvertUnit(unitType, value, roundValue: roundValue).ToString();
        }
        void InitPaint()
        {
            clrText = Color.Gray;
            clrDiag = Color.Purple;
            clrDL = Color.DarkGreen;
            clrLL = Color.Red;

            pText = new Paint();
            pText.TextSize = ConvertSpToPixels(TEXT_SIZE_SP);
            pText.Color = clrText;
            pText.AntiAlias = true;

            pBeam = new Paint();
            pBeam.SetStyle(Paint.Style.Fill);
            pBeam.Color = Color.Black;

            pLines = new Paint();
            pLines.Color = Color.Black;
            pLines.StrokeWidth = 2;
            pLines.SetStyle(Paint.Style.Stroke);
        }

        protected override void OnDraw(Android.Graphics.Canvas canvas)
        {
            base.OnDraw(canvas);

            // Skips drawing until DrawBeamResult has run, and after ClearData.
            if (supX == null || supX.Length == 0)
                return;

            // The height is split into four equal strips, each with its beam line at the strip's
            // middle. Example: Height 800 gives 200 px strips and beam lines at 100, 300, 500 and
            // 700.
            beamDistance = Height / 4;
            supHeight = ConvertDpToPixels(10);

            float Y = 0;

            Y = beamDistance / 2;
            DrawBeam(canvas, Y, Resource.String.LoadCase, UnitTypes.UniformForceLiner, true);
            DrawLoadValues(canvas, Y);

            Y += beamDistance;
            DrawBeam(canvas, Y, Resource.String.BMD, UnitTypes.Moment, false);
            DrawBMD(canvas, Y);

            Y += beamDistance;
            DrawBeam(canvas, Y, Resource.String.SFD, UnitTypes.Force, false);
            DrawSFD(canvas, Y);


            Y += beamDistance;
            DrawBeam(canvas, Y, Resource.String.Reactions, UnitTypes.Force, false);
            DrawReactions(canvas, Y);
        }

        /// <summary>
        /// Draws one strip's beam, a support under every supX entry, and a title naming the diagram
        /// and its current unit. Only the load strip passes drawDim, which adds the load arrows and
        /// span dimensions.
        /// </summary>
        void DrawBeam(Canvas canvas, float y, int titleID, UnitTypes unitType, bool drawDim)
        {
            string title = Resources.GetString(titleID);
            title += " (" + Global.Units.GetCurrentUnitName(unitType) + ")";

            int beamHeigh = ConvertDpToPixels(2);
            // The rectangle spans from y up by 2 dp, so the beam sits just above the support
            // apexes at y.
            canvas.DrawRect(supX[0], y, supX[supX.Length - 1], y - beamHeigh, pBeam);


            for (int i = 0; i < supX.Length; i++)
            {
                DrawSupport(canvas, supX[i], y);
            }

            pText.TextAlign = Paint.Align.Center;
            pText.Color = clrText;
            int xCenter;
            // In a scroll view the title follows the visible center, parent.ScrollX plus half its
            // width; otherwise it is centered on the beam.
            if (parent == null)
                xCenter = (supX[supX.Length - 1] + supX[0]) / 2;
            else xCenter = parent.ScrollX + parent.Width / 2;

            // The title sits below the support triangles, which end at y + supHeight, and below
            // the dimension line at y + 1.8 supHeight.
            canvas.DrawText(title, xCenter, y + supHeight * 2.1f + pText.TextSize, pText);

            if (drawDim)
            {
                DrawLoad(canvas, supX[0], supX[Spans.Length], y);
                for (int i = 0; i < Spans.Length; i++)
                {
                    DrawDimension(canvas, supX[i], supX[i + 1], y + supHeight * 1.8f, Spans[i].Length);
                }
            }
        }
        void DrawLoad(Canvas canvas, float x1, float x2, float y)
        {
            pLines.Color = Color.Blue;

            int arrowSup = ConvertDpToPixels(7);

            float arrowGap = ConvertDpToPixels(7);
            // Evens out the spacing so a whole number of gaps fills the length. Example: 100 px at
            // a nominal 21 px gives 4 gaps of 25 px, with ticks at x1, x1+25 … x2.
            arrowGap = (x2 - x1) / ((int)((x2 - x1) / arrowGap));

            canvas.DrawLine(x1, y - arrowSup, x2, y - arrowSup, pLines);

            float x = x1;
            while (x <= x2)
            {
                canvas.DrawLine(x, y, x, y - arrowSup, pLines);
                x += arrowGap;
            }
        }
        /// <summary>
        /// Draws a dimension line with end ticks of ±3 dp and the unrounded length label centered
        /// above it.
        /// </summary>
        void DrawDimension(Canvas canvas, float x1, float x2, float y, double distance)
        {
            pLines.Color = Color.Black;
            int supLen = ConvertDpToPixels(3);

            canvas.DrawLine(x1, y, x2, y, pLines);

            canvas.DrawLine(x1, y - supLen, x1, y + supLen, pLines);
            canvas.DrawLine(x2, y - supLen, x2, y + supLen, pLines);

            pText.Color = clrText;
            pText.TextAlign = Paint.Align.Center;

            string value = ValueUnit(UnitTypes.Length, distance, false);
            canvas.DrawText(value, (x1 + x2) / 2, y - supLen, pText);
        }
        /// <summary>
        /// Draws a triangle with its apex at (x, y), base width 2 * supHeight, and base at y +
        /// supHeight.
        /// </summary>
        void DrawSupport(Canvas canvas, float x, float y)
        {
            pLines.Color = Color.Black;

            canvas.DrawLine(x, y, x + supHeight, y + supHeight, pLines);
            canvas.DrawLine(x, y, x - supHeight, y + supHeight, pLines);
            canvas.DrawLine(x - supHeight, y + supHeight, x + supHeight, y + supHeight, pLines);
        }

        /// <summary>
        /// Labels each span at its midpoint: dead load one text height above the beam, live load
        /// two heights above, each in its own color.
        /// </summary>
        void DrawLoadValues(Canvas canvas, float y)
        {
            pText.TextAlign = Paint.Align.Center;
            string value;

            for (int i = 0; i < Spans.Length; i++)
            {
                float x = (supX[i] + supX[i + 1]) / 2;

                value = ValueUnit(UnitTypes.UniformForceLiner, Spans[i].DL, false);
                pText.Color = clrDL;
                canvas.DrawText(value, x, y - pText.TextSize, pText);

                value = ValueUnit(UnitTypes.UniformForceLiner, Spans[i].LL, false);
                pText.Color = clrLL;
                canvas.DrawText(value, x, y - pText.TextSize * 2, pText);
            }
        }
        /// <summary>
        /// Span moments are drawn below the beam at midspan and support moments above it. The end
        /// labels are aligned outward, the first left-aligned and the last right-aligned, so they
        /// stay inside the beam's extent.
        /// </summary>
        void DrawBMD(Canvas canvas, float y)
        {
            pText.Color = clrDiag;
            pText.TextAlign = Paint.Align.Center;

            float x;
            string value;

            for (int i = 0; i < Spans.Length; i++)
            {
                x = (supX[i] + supX[i + 1]) / 2;

                value = ValueUnit(UnitTypes.Moment, BeamResult.Spans[i].Moment, true);

                canvas.DrawText(value, x, y + pText.TextSize, pText);
            }

            // Nudging by supHeight / 2 shifts the end labels slightly outward past the end
            // supports, while inner supports keep centered text.
            for (int i = 0; i < Spans.Length + 1; i++)
            {
                x = supX[i];
                if (i == 0)
                {
                    pText.TextAlign = Paint.Align.Left;
                    x -= supHeight / 2;
                }
                else if (i == Spans.Length)
                {
                    pText.TextAlign = Paint.Align.Right;
                    x += supHeight / 2;
                }
                else
                {
                    pText.TextAlign = Paint.Align.Center;
                }

                value = ValueUnit(UnitTypes.Moment, BeamResult.Supports[i].Moment, true);

                canvas.DrawText(value, x, y - pText.TextSize, pText);
            }
        }
        /// <summary>
        /// For each span, the left-end shear is drawn above the beam, left-aligned just right of
        /// the left support. The right-end shear goes below the beam, right-aligned one supHeight
        /// before the right support, so the two never overlap.
        /// </summary>
        void DrawSFD(Canvas canvas, float y)
        {
            pText.Color = clrDiag;

            for (int i = 0; i < Spans.Length; i++)
            {
                float x = supX[i] + supHeight / 2;

                pText.TextAlign = Paint.Align.Left;

                string value = ValueUnit(UnitTypes.Force, BeamResult.Spans[i].LeftShear, true);

                canvas.DrawText(value, x, y - pText.TextSize, pText);

                x = supX[i + 1] - supHeight;

                pText.TextAlign = Paint.Align.Right;

                value = ValueUnit(UnitTypes.Force, BeamResult.Spans[i].RightShear, true);

                canvas.DrawText(value, x, y + pText.TextSize, pText);
            }
        }

        /// <summary>
        /// Places reactions over every support with the same end alignment as the support moments
        /// in DrawBMD.
        /// </summary>
        void DrawReactions(Canvas canvas, float y)
        {
            pText.Color = clrDiag;

            for (int i = 0; i < Spans.Length + 1; i++)
            {
                float x = supX[i];
                if (i == 0)
                {
                    pText.TextAlign = Paint.Align.Left;
                    x -= supHeight / 2;
                }
                else if (i == Spans.Length)
                {
                    pText.TextAlign = Paint.Align.Right;
                    x += supHeight / 2;
                }
                else
                {
                    pText.TextAlign = Paint.Align.Center;
                }

                string value = ValueUnit(UnitTypes.Force, BeamResult.Supports[i].Reaction, true);

                canvas.DrawText(value, x, y - pText.TextSize, pText);
            }
        }

        #endregion
    }
}
