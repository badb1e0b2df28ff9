/*
 * Draws an interaction diagram with M on the horizontal axis and N on the vertical axis. It shows
 * two filled curves taken from an InteractionDiagramData, a grid with labelled axes, and marked
 * points including a caller-set test point. Each OnDraw recomputes the scale from the current view
 * size, rebuilds both paths with that scale, and then draws the grid, fills, outlines and points
 * in that order. Values are stored and projected in base units, and the SetUnits factors only
 * divide the numbers shown in labels. Several steps change the color and alignment of the shared
 * pText paint, so each step sets them before use.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;

using Android.Views;
using Android.Text;
using CharSequence = Java.Lang.ICharSequence;
using EvleTix.Library.Concrete;

namespace EvleTix.Controls
{
    public class InteractionDiagramView : View
    {
        private const float TEXT_SIZE_SP = 12;
        /// <summary>
        /// These are pixel margins: o.X leaves room on the left for N labels and o.Y at the bottom
        /// for M labels. ProjectPoint adds them to every point.
        /// </summary>
        private PointF o;//Origin
        /// <summary>
        /// Pixels per data unit on each axis, set by InitScale; both are zero when there are no
        /// points.
        /// </summary>
        private float scX, scY;// Scale
        Path Path1, Path2;
        /// <summary>
        /// The data extent covered by the plot, 15% beyond the largest point on each axis.
        /// </summary>
        float W, H;
        /// <summary>
        /// Divisors that turn base values into the label units; for example, a factor of 1000 shows
        /// 25000 as 25.
        /// </summary>
        double unitM, unitN;
        string unitM_Name, unitN_Name;
        Android.Graphics.Paint pText, pDot, pCurve, pFill1, pFill2, pGrid, pAxes;

        public InteractionDiagramView(Android.Content.Context context) : this(context, null)
        {

        }

        InteractionDiagramData diag = new InteractionDiagramData();
        PointF testPoint = new PointF();

        public InteractionDiagramView(Android.Content.Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            SetLayerType(LayerType.Software, null);
            SetUnits(1, "N.mm", 1, "N");
            InitPaint();
            this.Touch += (o1, e) => { };
            // A refill only redraws: OnDraw takes the scale and paths from the current size.
            diag.Refilled += (o, e) => Invalidate();
        }

        internal InteractionDiagramData Diagram
        {
            get { return diag; }
        }

        internal void SetUnits(double UnitM_Factor, string UnitM_Name, double UnitN_Factor, string UnitN_Name)
        {
            this.unitM = UnitM_Factor;
            this.unitN = UnitN_Factor;
            this.unitM_Name = UnitM_Name;
            this.unitN_Name = UnitN_Name;
            this.Invalidate();
        }

        internal void SetTestPoint(double M, double N)
        {
            testPoint.X = (float)M;
            testPoint.Y = (float)N;
            Invalidate();
        }

        private void InitScale()
        {
            // Only the maximum of PointsNoOmaga sets the extent, so any part of Points beyond it
            // projects past the view edges.
            InteractionDiagramData.InteractionDiagramPoints points = diag.PointsNoOmaga;
            if (points.Count == 0)
            {
                W = 0;
                H = 0;
                scX = 0;
                scY = 0;
                return;
            }
            // The 15% margin keeps the outermost points off the edges; for example, Max.X = 200
            // gives W = 230.
            W = points.Max.X * 1.15f;
            H = points.Max.Y * 1.15f;

            // The left margin is the pixel width of ten times the largest N in label units, so it
            // is as wide as that label plus one more digit.
            double d = points.Max.Y / unitN * 10;
            float field = pText.MeasureText(System.Math.Round(d, 1).ToString());
            o = new PointF(field, ConvertSpToPixels(13));

            // W is mapped onto the width left after the margin, so x = W lands on the right edge.
            scX = (Width - o.X) / W;
            scY = (Height - o.Y) / H;
        }

        private PointF ProjectPoint(float x, float y)
        {
            PointF pf = new PointF();
            pf.X = x * scX + o.X;
            // Y is flipped because canvas Y grows downward: y = 0 projects to Height - o.Y, and y
            // = H projects to the top edge at 0.
            pf.Y = Height - y * scY - o.Y;
            return pf;
        }
        private PointF ProjectPoint(PointF p)
        {
            return ProjectPoint(p.X, p.Y);
        }
        private PointF ProjectPoint(System.Drawing.PointF p)
        {
            return ProjectPoint(p.X, p.Y);
        }

        public int ConvertSpToPixels(float sp)
        {
            return (int)TypedValue.ApplyDimension(ComplexUnitType.Sp, sp, Context.Resources.DisplayMetrics);
        }
        public int ConvertDpToPixels(float dp)
        {
            return (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, dp, Context.Resources.DisplayMetrics);
        }
        private void InitPaint()
        {
            pCurve = new Paint();
            pCurve.Color = Color.Black;
            pCurve.StrokeWidth = 2;
            pCurve.SetStyle(Paint.Style.Stroke);

            pFill1 = new Paint();
            pFill1.Color = Color.Argb(70, 255, 255, 0);
            pFill1.SetStyle(Paint.Style.Fill);

            pFill2 = new Paint();
            pFill2.Color = Color.Argb(70, 0, 255, 0);
            pFill2.SetStyle(Paint.Style.Fill);

            pText = new Paint();
            pText.TextSize = ConvertSpToPixels(TEXT_SIZE_SP);
            pText.Color = Color.Gray;
            pText.AntiAlias = true;

            pDot = new Paint();
            pDot.SetStyle(Paint.Style.Stroke);
            pDot.Color = Color.Red;
            pDot.StrokeWidth = 3;
            pDot.SetPathEffect(new DashPathEffect(new float[] { ConvertDpToPixels(2), ConvertDpToPixels(3) }, 0));

            pGrid = new Paint();
            pGrid.Color = Color.LightGray;
            pGrid.SetStyle(Paint.Style.Stroke);

            pAxes = new Paint();
            pAxes.Color = Color.Gray;
            pAxes.SetStyle(Paint.Style.Stroke);
            pAxes.StrokeWidth = 2;
            pAxes.TextSize = ConvertSpToPixels(TEXT_SIZE_SP);
            pAxes.TextAlign = Paint.Align.Center;
        }

        private void CreatePaths()
        {
            // When Points is empty, the previous paths are kept, and the Points check in OnDraw
            // skips drawing them.
            if (diag.Points.Count == 0) return;
            Path1 = CreatePath(diag.PointsNoOmaga);
            Path2 = CreatePath(diag.Points);
        }

        private Path CreatePath(InteractionDiagramData.InteractionDiagramPoints points)
        {
            // Each path starts at the projected origin and runs through the points in list order.
            // Filling it closes the outline back to the origin.
            Path path = new Path();

            PointF p = ProjectPoint(0, 0);
            path.MoveTo(p.X, p.Y);

            for (int i = 0; i < points.Count; i++)
            {
                p = ProjectPoint(points[i]);
                path.LineTo(p.X, p.Y);
            }
            return path;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            // InitScale must run before CreatePaths, because the paths are projected with scX and
            // scY; both follow the view's size, which may have changed since the refill.
            InitScale();
            CreatePaths();

            // Path1 stays null until the first draw that has data, and Width is 0 before layout.
            if (Path1 == null || this.Width == 0 || diag.Points.Count == 0) return;

            DrawGrid(canvas);

            // Each path is filled before its outline is stroked, and Path1 goes first, so where
            // the curves overlap Path2's fill lies over Path1's.
            canvas.DrawPath(Path1, pFill1);
            canvas.DrawPath(Path1, pCurve);
            canvas.DrawPath(Path2, pFill2);
            canvas.DrawPath(Path2, pCurve);

            // The marked points are each curve's Psb point and each curve's largest N placed on
            // the vertical axis. Only the test point gets dashed guide lines.
            DrawPoint(canvas, AndroidPoint(diag.Points.Psb), false);
            DrawPoint(canvas, AndroidPoint(diag.PointsNoOmaga.Psb), false);
            DrawPoint(canvas, new PointF(0, diag.Points.Max.Y), false);
            DrawPoint(canvas, new PointF(0, diag.PointsNoOmaga.Max.Y), false);
            DrawPoint(canvas, this.testPoint, true);
        }

        private void DrawGrid(Canvas canvas)
        {
            // The color is reset because DrawPoint left pText green or red on the previous frame.
            pText.Color = Color.Gray;
            PointF f;
            // The step starts at the power of ten at or above W/100 and doubles until it reaches
            // W/10. For W = 230, W/100 = 2.3 gives 10, then 20, then 40, which is at least 23, so
            // dx = 40.
            float dx = (float)Math.Pow(10, Math.Ceiling(Math.Log10(W / 100)));
            while (dx < W / 10)
            {
                dx *= 2;
            }
            float dy = (float)Math.Pow(10, Math.Ceiling(Math.Log10(H / 100)));
            while (dy < H / 10)
            {
                dy *= 2;
            }
            canvas.DrawRect(0, 0, this.Width, this.Height, pAxes);
            //сетка
            for (float i = -dx; i <= W; i += dx)
            {
                // The loop starts one step below zero, so a grid line is also drawn on the
                // negative side of each axis.
                f = ProjectPoint(i, 0);
                canvas.DrawLine(f.X, 0, f.X, Height, pGrid);
            }

            for (float i = -dy; i <= H; i += dy)
            {
                f = ProjectPoint(0, i);
                canvas.DrawLine(0, f.Y, Width, f.Y, pGrid);
            }

            //Оси
            f = ProjectPoint(0, 0);
            canvas.DrawLine(f.X, 0, f.X, this.Height, pAxes);
            canvas.DrawLine(0, f.Y, this.Width, f.Y, pAxes);

            int n = 1;
            // If a number ten times the step is wider than one step in pixels, only every second X
            // step is labelled, so neighbouring labels do not overlap.
            if (pText.MeasureText((dx * 10 / unitM).ToString()) > ProjectPoint(dx, 0).X - f.X)
            {
                n = 2;
            }
            pText.TextAlign = Paint.Align.Center;//Для маркировки оси ОХ снизу
            // X labels start at the first step and leave 0 unlabelled, while the Y labels below
            // include 0 and one negative step.
            for (float i = n * dx; i <= W; i += n * dx)
            {
                f = ProjectPoint(i, 0);
                canvas.DrawText((i / unitM).ToString("0.##"), f.X, f.Y + pText.TextSize, pText);
            }

            pText.TextAlign = Paint.Align.Right;//Для маркировки оси OY слева
            for (float i = -dy; i <= H; i += dy)
            {
                f = ProjectPoint(0, i);
                // Each Y label is right-aligned 3 pixels left of the axis, with its baseline a
                // third of the text size below the grid line so it sits roughly centered on it.
                canvas.DrawText((i / unitN).ToString("0.##"), f.X - 3, f.Y + pText.TextSize / 3, pText);
            }

            f = ProjectPoint(W, 0);
            // Axis titles go at the far end of each axis: M just above the X axis at x = W, and N
            // just right of the Y axis at y = H.
            canvas.DrawText("M (" + unitM_Name + ")", f.X, f.Y - ConvertDpToPixels(2), pText);

            pText.TextAlign = Paint.Align.Left;
            f = ProjectPoint(0, H);
            canvas.DrawText("N (" + unitN_Name + ")", f.X + ConvertDpToPixels(2), f.Y + pText.TextSize, pText);
        }

        private void DrawPoint(Canvas canvas, PointF point, bool DrawLines)
        {
            // Dark green marks a point inside the region of Points and red one outside it. The dot
            // paint follows the text color so the marker and label match.
            if (diag.Points.RegionContains(point.X, point.Y))
            {
                pText.Color = Color.DarkGreen;
            }
            else
            {
                pText.Color = Color.Red;
            }
            pDot.Color = pText.Color;
            PointF p0 = ProjectPoint(0, 0);
            PointF p = ProjectPoint(point);
            if (DrawLines)
            {
                canvas.DrawLine(p.X, p.Y, p.X, p0.Y, pDot);
                canvas.DrawLine(p.X, p.Y, p0.X, p.Y, pDot);
            }
            canvas.DrawCircle(p.X, p.Y, ConvertDpToPixels(1), pDot);
            // Coordinates are shown in label units; for example, M = 25000 with a factor of 1000
            // reads 25.
            string s = "(" + (point.X / unitM).ToString("0.##") + ", " + (point.Y / unitN).ToString("0.##") + ")";
            float length = pText.MeasureText(s);
            // The label is left-aligned when it fits between the point and the right edge;
            // otherwise it is right-aligned so it ends at the point.
            if (Width - p.X > length)
            {
                pText.TextAlign = Paint.Align.Left;
            }
            else
            {
                pText.TextAlign = Paint.Align.Right;
            }
            canvas.DrawText(s, p.X, p.Y - 10, pText);
        }

        private PointF AndroidPoint(System.Drawing.PointF point)
        {
            return new PointF(point.X, point.Y);
        }

    }
}
