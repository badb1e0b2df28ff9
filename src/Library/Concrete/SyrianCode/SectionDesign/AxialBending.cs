/*
 * Designs steel for rectangular, circular and T sections under a factored axial force plus moment,
 * and builds interaction diagrams for a given steel layout. The design methods divide Mu and Nu by
 * the factor from CalcOmega, then search the neutral-axis depth c. At each c, stresses follow a
 * linear strain of 0.003 at the compression face, clipped by TrimFs; a moment equation gives the
 * steel area, and axial balance decides the next c. The diagram methods instead sweep c across the
 * depth, add nominal and reduced (M, N) pairs to a freshly reset InteractionDiagramData, then
 * raise its refilled event.
 */
using System.Drawing; //PointF
using System.Linq;

namespace EvleTix.Library.Concrete.SyrianCode.SectionDesign
{
    static class AxialBending
    {
        /// <summary>
        /// Lower and Upper are steel areas at the two faces; the circle design puts the whole area
        /// in Lower and leaves Upper at zero. Ratio is Total over the gross area.
        /// </summary>
        internal struct AxialBendingResult
        {
            internal double Lower, Upper, Omega, Ratio;
            internal double Total => Lower + Upper;
            internal AxialBendingResultStateEnum State;
        }
        internal enum AxialBendingResultStateEnum
        {
            ResultOK,
            NegativeForce,
            NotValidDimensions,
            CompressionMoreThanTension,
            UnknownError
        }

        /// <summary>
        /// Clamps 0.9 - 0.5*Nu/Nc into [0.65, 0.9]; e.g. Nu/Nc=0.3 gives 0.75, any ratio of 0.5 or
        /// more gives 0.65, and tension (negative Nu) caps at 0.9.
        /// </summary>
        static double CalcOmega(double Nu, double Nc)
        {
            //7.2.2-d
            double omega = 0.9 - 0.5 * Nu / Nc;
            if (omega > 0.9)
                omega = 0.9;
            else if (omega < 0.65)
                omega = 0.65;
            return omega;
        }

        /// <summary>
        /// Solves the CalcOmega relation when the nominal N is known instead of the reduced Nu:
        /// omega = 0.9 - 0.5*omega*N/Nc rearranges to this. E.g. N/Nc=0.4 gives 0.75, and
        /// 0.75*0.4=0.3 fed to CalcOmega gives 0.75 back.
        /// </summary>
        static double CalcOmegaInverse(double N, double Nc)
        {
            //7.2.2-d
            double omega = 0.9 / (1 + 0.5 * N / Nc);
            if (omega > 0.9)
                omega = 0.9;
            else if (omega < 0.65)
                omega = 0.65;
            return omega;
        }
        /// <summary>
        /// Moments are taken about mid-depth h/2. a and d are the distances of the lower and upper
        /// bars from the bottom and top faces, and the upper bars are beta times the lower ones.
        /// Compressive forces count positive, and fs is positive when the lower bars are in
        /// tension.
        /// </summary>
        internal static AxialBendingResult CalcReinforcementRect(
            double Mu, double Nu, double b, double h, double a, double d, double beta, double fc, double fy)
        {
            //See "Reinforced_Concrete_a_Fundamental_Approach-Edward_G._Nawy" 9.4 - Page 363 - third equation
            //Adjusted for equal steel bars (symmetric) - First edition - Eq. 9.12J

            AxialBendingResult Output = new AxialBendingResult();
            Output.State = AxialBendingResultStateEnum.ResultOK;
            // Needs Nu > 0: Nu = 0 would make e = Mu / Nu below infinite.
            if (Mu < 0 || Nu <= 0)
            {
                Output.State = AxialBendingResultStateEnum.NegativeForce;
                return Output;
            }
            // Both bar layers must lie inside the depth, so d + a has to stay below h.
            if (d + a >= h || b <= 0 || h <= 0 || a <= 0 || d <= 0)
            {
                Output.State = AxialBendingResultStateEnum.NotValidDimensions;
                return Output;
            }
            double dhat = h - a;
            double Ac = (h) * (b);
            double Nc = 85d / 100 * fc * Ac;
            double omega = CalcOmega(Nu, Nc); //7.2.2-d

            double gamma = Bending.YFactor(fc);
            double M_s = Mu / omega;
            double N_s = Nu / omega;
            double e = Mu / Nu;
            double E = Formulas.E_Steel;

            double c, xi, fp, fs, e_calc;
            double ubx = 0d, N_calc = 0d;
            // The search starts at c=1 and steps by 0.1h. Each overshoot above N_s halves the step
            // and moves back, and after the first overshoot every undershoot also halves it, so a
            // coarse march turns into bisection.
            double tmpC = 0.1 * h;

            c = 1;
            double tmpSlowDown = 0;
            int iter = 0;
            while (true)
            {
                iter++;
                // Only an N_calc between N_s and 100*N_s keeps the last ubx as the result.
                if (iter > 100)
                {
                    if (N_calc == 0 || N_calc > 100 * N_s) // Cannot even find the necessary area, Set ubx = 0
                        ubx = 0;
                    else if (N_calc < N_s) //Set ubx to -1 to show that the section is weak
                        ubx = -1;
                    break;
                }

                xi = gamma * c;
                if (xi > h)
                    xi = h;
                // Strains scale linearly from 0.003 at the top face through zero at c: e_calc at
                // the lower bars and epsil_prime at the upper bars.
                e_calc = 0.003 * (dhat - c) / c;
                double epsil_prime = 0.003 * (c - d) / c;
                fs = TrimFs(e_calc * E, fy);
                fp = TrimFs(epsil_prime * E, fy);

                // Moment balance about h/2: the concrete block acts at xi/2 from the top, the
                // upper bars at h/2 - d above mid-depth and the lower bars at dhat - h/2 below it.
                ubx = (M_s - 85d / 100 * fc * b * xi * ((h / 2) - (xi / 2))) /
                    (beta * fp * ((h / 2) - d) + fs * (dhat - h / 2));
                if (ubx < 0)//When ubx becomes negative, it should be calculated again
                {
                    // Here moments are taken about the lower bars instead, with N_s at
                    // eccentricity e from mid-depth; if that is still negative, they are taken
                    // about the upper bars.
                    ubx = (N_s * (e + h / 2 - a) - 85d / 100 * fc * b * xi * (dhat - xi / 2)) /
                        (fp * beta * (dhat - d));
                    if (ubx < 0)
                        ubx = (N_s * (e - h / 2 + d) + 85d / 100 * fc * b * xi * (xi / 2 - d)) / (fs * (dhat - d));
                }
                // A non-positive area yields N_calc=0, which keeps the ratio test false and pushes
                // c upward.
                if (ubx > 0)
                    N_calc = 85d / 100 * fc * b * xi + fp * beta * ubx - fs * ubx;
                else
                    N_calc = 0;

                // Stops within 1% of N_s: N_calc=995 against N_s=1000 gives 0.995 and stops, while
                // 990 gives exactly 0.99 and goes on.
                if ((System.Math.Min(N_calc, N_s) / System.Math.Max(N_calc, N_s)) > 0.99)
                    break;

                if (N_calc > N_s)
                {
                    tmpSlowDown = c;
                    tmpC /= 2;
                    c -= tmpC;
                }
                else
                {
                    if (tmpSlowDown > 0)
                        tmpC /= 2;
                    c += tmpC;
                }
            }

            if (Output.State == AxialBendingResultStateEnum.ResultOK)
            {
                Output.Lower = ubx;
                Output.Upper = beta * ubx;
                Output.Omega = omega;
                Output.Ratio = (Output.Lower + Output.Upper) / Ac;
            }
            return Output;
        }

        /// <summary>
        /// Each c gives a nominal point (point3) and its reduced point (point2), and point1 and
        /// point4 remember the previous pair. Only pairs with a positive reduced N are added,
        /// reduced point first.
        /// </summary>
        internal static void FillInteractionDiagramRect(
            InteractionDiagramData diagram, double Nmax_factor, double b, double h, double a, double d, double lower, double upper, double fc, double fy)
        {
            diagram.Reset();

            double dhat = h - a;
            double alpha_c = 0.85 * fc;
            double fs, fssh, es, esh;
            double E = Formulas.E_Steel;
            double increment = h / 100;
            int iter = 0;
            double N0 = alpha_c * (h * b);
            double Nmax = N0 + fy * (lower + upper);
            PointF point1 = new PointF(), point2 = new PointF(), point3 = new PointF(), point4 = new PointF();
            double omega;

            // With no steel a zero pair is added first, which makes Points[0].Y zero and skips the
            // closing step after the loop.
            if (lower == 0 && upper == 0)
                diagram.AddPoints(new PointF(0, 0), new PointF(0, 0), false);

            // The bound lets c pass h/0.85 by about one step. The step that exceeds (h +
            // increment)/0.85 jumps c to 100h, giving strains near 0.003 compression everywhere,
            // and the next increment ends the loop.
            for (double c = increment; c <= (h + increment + increment / 2) / 0.85; c += increment)
            {
                if (c > (h + increment) / 0.85)
                    c = h * 100;
                double xi = 0.85 * c;
                if (xi > h)
                    xi = h;

                iter++;

                es = 0.003 * (dhat - c) / c;
                esh = 0.003 * (c - d) / c;
                fs = TrimFs(E * es, fy);
                fssh = TrimFs(E * esh, fy);

                double M, N = alpha_c * b * xi;
                M = alpha_c * b * xi * ((h / 2) - (xi / 2));
                N += upper * fssh - lower * fs;
                M += (h / 2 - a) * fs * lower + (h / 2 - d) * fssh * upper;
                // A negative moment is replaced by the point where the line from the previous
                // nominal point meets M=0, with N interpolated there.
                if (M < 0)
                {
                    N = point4.Y + (N - point4.Y) / (M - point4.X) * -point4.X;
                    M = 0;
                }
                // Nmax is the concrete squash load plus all steel at fy, and N is capped at
                // Nmax_factor times it.
                if (N > Nmax_factor * Nmax)
                {
                    N = Nmax_factor * Nmax;
                    if (M < 0)
                        M = 0;
                }
                point3.X = (float)M;
                point3.Y = (float)N;
                // The factor is taken from the capped nominal N and then scales both M and N.
                omega = CalcOmegaInverse(N, N0);
                M *= omega;
                N *= omega;
                point2.X = (float)M;
                point2.Y = (float)N;
                // When the reduced N turns positive, both previous points are moved along their
                // segments to N=0, so the diagram starts on the moment axis.
                if (point1.Y < 0 && point2.Y > 0)
                {
                    point1.X = (float)(point1.X - point1.Y * (point2.X - point1.X) / (point2.Y - point1.Y));
                    point1.Y = 0;
                    point4.X = (float)(point4.X - point4.Y * (point3.X - point4.X) / (point3.Y - point4.Y));
                    point4.Y = 0;
                    diagram.AddPoints(point1, point4, false);
                }
                if (point2.Y > 0)
                    diagram.AddPoints(point2, point3, false);
                point1 = point2;
                point4 = point3;
            }
            // Without such a crossing, the line through the first two points is extended to N=0
            // and clamped at M>=0. Its nominal X is the reduced X divided by 0.9, the factor
            // CalcOmegaInverse gives at N=0.
            if (diagram.Points[0].Y > 0)
            {
                point1 = diagram.Points[0];
                point2 = diagram.Points[1];
                point2.X = (float)(point1.X - point1.Y * (point2.X - point1.X) / (point2.Y - point1.Y));
                point2.Y = 0;
                if (point2.X < 0)
                    point2.X = 0;
                point3.X = (float)(point2.X / 0.9);
                point3.Y = 0;
                diagram.AddPoints(point2, point3, true);
            }

            diagram.RaiseRefilledEvent();
        }

        /// <summary>
        /// Infinite stresses, as from c=0, are clipped to ±fy as well; NaN fails every test and
        /// comes back unchanged.
        /// </summary>
        static double TrimFs(double fs, double fy)
        {
            if (fs > fy || double.IsPositiveInfinity(fs))
                fs = fy;
            else if (fs < -fy || double.IsNegativeInfinity(fs))
                fs = -fy;
            return fs;
        }
        /// <summary>
        /// Bars are spread evenly round a circle of radius - a, and the result is the total steel
        /// area in Lower. Compression counts positive and moments are taken about the centre.
        /// </summary>
        internal static AxialBendingResult CalcReinforcementCircle(
            double Mu, double Nu, double diameter, double a, int barCount, double fc, double fy)
        {
            AxialBendingResult Output = new AxialBendingResult();
            Output.State = AxialBendingResultStateEnum.ResultOK;
            // Needs Nu > 0: with Nu = 0 the iteration below never converges and shows no steel.
            if (Mu < 0 || Nu <= 0)
            {
                Output.State = AxialBendingResultStateEnum.NegativeForce;
                return Output;
            }
            if (diameter < 0 || a < 0 || diameter < 2 * a)
            {
                Output.State = AxialBendingResultStateEnum.NotValidDimensions;
                return Output;
            }

            //See: reinforcedconcretefundamentals_compress.pdf - Page 36

            double radius = diameter / 2;
            double Ac = System.Math.PI * System.Math.Pow(radius, 2);
            double alpha_c = 85d / 100 * fc;
            double Nc = alpha_c * Ac; //Nc = alpha_c * Ac
            double omega = CalcOmega(Nu, Nc); //7.2.2-d

            double gamma = Bending.YFactor(fc);
            double M_s = Mu / omega;
            double N_s = Nu / omega;
            double E = Formulas.E_Steel;


            double xi, c, theta_ai, Aci, Mi, Ni, N_calc, sigma;
            double[] fsi = new double[barCount + 1];
            double me_upper = 0d;
            double[] strains = new double[barCount + 1];
            double[] ys = new double[barCount + 1];

            // ys[i] is bar i's offset from the centre towards the compression face, using indices
            // 1..barCount. Bar 1 sits at angle zero, nearest that face; e.g. 4 bars, radius 250, a
            // 50 give ys of 200, about 0, -200 and about 0.
            for (int i = 0; i < barCount; i++)
            {
                double angle = 2 * System.Math.PI / barCount * i;
                ys[i + 1] = (radius - a) * System.Math.Cos(angle);
            }

            double tmpC = 0.1 * diameter;
            c = 1;
            double tmpSlowDown = 0;
            int iter = 0;
            while (true)
            {
                iter++;
                // Non-convergence marks the area -1, which is clamped to zero below, so the result
                // shows no steel.
                if (iter > 100)
                {
                    me_upper = -1;
                    break;
                }

                xi = gamma * c;
                if (xi > diameter)
                    xi = diameter;

                // Circular segment of depth xi: theta is its central angle, Aci its area and Mi
                // its centroid's distance from the centre. At xi = radius, theta=π, Aci=πr²/2 and
                // Mi=4r/(3π).
                theta_ai = 2 * System.Math.Acos((radius - xi) / radius);
                Aci = System.Math.Pow(radius, 2) / 2 * (theta_ai - System.Math.Sin(theta_ai));
                Ni = alpha_c * Aci;
                Mi = 4 * radius * System.Math.Pow(System.Math.Sin(theta_ai / 2), 3) / (3 * (theta_ai - System.Math.Sin(theta_ai)));


                for (int i = 1; i <= barCount; i++)
                {
                    // A bar at ys lies radius - ys below the top face, so its strain is positive
                    // (compressive) while it sits above c.
                    strains[i] = 0.003 * (c - radius + ys[i]) / c;
                    fsi[i] = TrimFs(strains[i] * E, fy);
                }

                sigma = Enumerable.Range(1, barCount).Sum(index => fsi[index] * ys[index]);
                // me_upper is the area per bar that closes moment balance about the centre; N_calc
                // then tests axial balance with that area.
                me_upper = (M_s - Mi * Ni) / sigma;
                N_calc = Ni + me_upper * Enumerable.Range(1, barCount).Sum(index => fsi[index]);

                if ((System.Math.Min(N_calc, N_s) / System.Math.Max(N_calc, N_s)) > 0.99)
                    break;

                if (N_calc > N_s)
                {
                    tmpSlowDown = c;
                    tmpC /= 2;
                    c -= tmpC;
                }
                else
                {
                    if (tmpSlowDown > 0)
                        tmpC /= 2;
                    c += tmpC;
                }
            }

            if (me_upper < 0)
                me_upper = 0;

            Output.Lower = me_upper * barCount * 1.001;//Because some programmes tend to ignore the last bar (Centerline intrsection?)
            Output.Omega = omega;
            Output.Ratio = Output.Lower / Ac;

            return Output;
        }

        /// <summary>
        /// Uses the same sweep as FillInteractionDiagramRect over the diameter. totalAs is split
        /// equally among the bars, and the concrete zone is a circular segment whose centroid
        /// offset gives its moment about the centre.
        /// </summary>
        internal static void FillInteractionDiagramCircle(
            InteractionDiagramData diagram, double Nmax_factor, double diameter, double a, int barCount, double totalAs, double fc, double fy)
        {
            diagram.Reset();

            double radius = diameter / 2;
            double Ac = System.Math.PI * System.Math.Pow(radius, 2);
            double alpha_c = 85d / 100 * fc;
            double Es = Formulas.E_Steel;
            double increment = diameter / 100;
            double barAs = totalAs / barCount;
            double N0 = alpha_c * Ac;
            double Nmax = N0 + fy * totalAs;
            double[] fsi = new double[barCount + 1];
            double[] strains = new double[barCount + 1];
            double[] ys = new double[barCount + 1];

            for (int i = 0; i < barCount; i++)
            {
                double angle = 2 * System.Math.PI / barCount * i;
                ys[i + 1] = (radius - a) * System.Math.Cos(angle);
            }
            PointF point1 = new PointF(), point2 = new PointF(), point3 = new PointF(), point4 = new PointF();
            double omega;
            if (totalAs == 0)
                diagram.AddPoints(new PointF(0, 0), new PointF(0, 0), false);

            for (double c = increment; c <= (diameter + increment + increment / 2) / 0.85; c += increment)
            {
                if (c > (diameter + increment) / 0.85)
                    c = diameter * 100;
                double xi = 0.85 * c;
                if (xi > diameter)
                    xi = diameter;

                //See: reinforcedconcretefundamentals_compress.pdf - Page 36
                double theta = 2 * System.Math.Acos((radius - xi) / radius);
                double Ac_x = System.Math.Pow(radius, 2) / 2 * (theta - System.Math.Sin(theta));
                double Mc_x = 4 * radius * System.Math.Pow(System.Math.Sin(theta / 2), 3) / (3 * (theta - System.Math.Sin(theta)));
                double M, N = alpha_c * Ac_x;
                for (int i = 1; i <= barCount; i++)
                {
                    strains[i] = 0.003 * (c - (radius - ys[i])) / c;
                    fsi[i] = strains[i] * Es;
                    if (fsi[i] > fy || double.IsPositiveInfinity(fsi[i]))
                        fsi[i] = fy;
                    else if (fsi[i] < -fy || double.IsNegativeInfinity(fsi[i]))
                        fsi[i] = -fy;
                }
                N += Enumerable.Range(1, barCount).Sum(index => fsi[index] * barAs);
                M = alpha_c * Ac_x * Mc_x;
                M += Enumerable.Range(1, barCount).Sum(index => fsi[index] * barAs * ys[index]);

                if (M < 0)
                {
                    N = point4.Y + (N - point4.Y) / (M - point4.X) * -point4.X;
                    M = 0;
                }
                if (N > Nmax_factor * Nmax)
                {
                    N = Nmax_factor * Nmax;
                    if (M < 0)
                        M = 0;
                }
                point3.X = (float)M;
                point3.Y = (float)N;
                // alpha_c*Ac equals N0, so the factor is based on the concrete squash load as in
                // the rectangular case.
                omega = CalcOmegaInverse(N, alpha_c * Ac);
                M *= omega;
                N *= omega;
                point2.X = (float)M;
                point2.Y = (float)N;
                if (point1.Y < 0 && point2.Y > 0)
                {
                    point1.X = (float)(point1.X - point1.Y * (point2.X - point1.X) / (point2.Y - point1.Y));
                    point1.Y = 0;
                    point4.X = (float)(point4.X - point4.Y * (point3.X - point4.X) / (point3.Y - point4.Y));
                    point4.Y = 0;
                    diagram.AddPoints(point1, point4, false);
                }
                if (point2.Y > 0)
                    diagram.AddPoints(point2, point3, false);
                point1 = point2;
                point4 = point3;
            }
            if (diagram.Points[0].Y > 0)
            {
                point1 = diagram.Points[0];
                point2 = diagram.Points[1];
                point2.X = (float)(point1.X - point1.Y * (point2.X - point1.X) / (point2.Y - point1.Y));
                point2.Y = 0;
                if (point2.X < 0)
                    point2.X = 0;
                point3.X = (float)(point2.X / 0.9);
                point3.Y = 0;
                diagram.AddPoints(point2, point3, true);
            }
            diagram.RaiseRefilledEvent();
        }



        /// <summary>
        /// Works as CalcReinforcementRect, with the concrete zone of a T section (the effective
        /// flange width the Tee bending design uses, then the web b below tf) and moments taken
        /// about the gross section's centroid yg instead of h/2.
        /// </summary>
        internal static AxialBendingResult CalcReinforcementTee
            (double Mu, double Nu, double b, double h, double bf, double tf, double a, double d, double beta, double fc, double fy)
        {

            AxialBendingResult Output = new AxialBendingResult();
            Output.State = AxialBendingResultStateEnum.ResultOK;
            if (Mu < 0 || Nu <= 0)
            {
                Output.State = AxialBendingResultStateEnum.NegativeForce;
                return Output;
            }
            // The upper bars must sit inside the flange (d < tf), the web must be narrower than
            // bf, and both bar layers and the flange must fit within h.
            if (d + a >= h || d >= tf || tf + a >= h || b >= bf || b <= 0 || h <= 0 || tf <= 0 || a <= 0 || d <= 0)
            {
                Output.State = AxialBendingResultStateEnum.NotValidDimensions;
                return Output;
            }
            double dhat = h - a;
            double Ac = bf * tf + b * (h - tf);
            // yg is the gross centroid's depth from the top: bf=1000, tf=100, b=300, h=600 gives
            // Ac=250000 and yg=(5000000+52500000)/250000=230.
            double yg = (bf * tf * tf / 2 + b * (h - tf) * (h + tf) / 2) / Ac;
            // Ac and yg use the full bf, while the compression zone uses this capped width; with
            // the numbers above, 12*100+300=1500 exceeds bf, so the width stays 1000.
            double effectiveFlange = Formulas.GetEffectiveFlangeWidthForStrength(b, bf, tf);
            double Nc = 85d / 100 * fc * Ac;
            double omega = CalcOmega(Nu, Nc); //7.2.2-d

            double gamma = Bending.YFactor(fc);
            double M_s = Mu / omega;
            double N_s = Nu / omega;
            double e = Mu / Nu;
            double E = Formulas.E_Steel;

            double c, xi, fp, fs, e_calc, Cc, yc;
            double ubx = 0d, N_calc = 0d;
            double tmpC = 0.1 * h;

            c = 1;
            double tmpSlowDown = 0;
            int iter = 0;
            while (true)
            {
                iter++;
                if (iter > 100)
                {
                    if (N_calc == 0 || N_calc > 100 * N_s) // Cannot even find the necessary area, Set ubx = 0
                        ubx = 0;
                    else if (N_calc < N_s) //Set ubx to -1 to show that the section is weak
                        ubx = -1;
                    break;
                }

                xi = gamma * c;
                if (xi > h)
                    xi = h;
                // Compression zone: flange alone while xi <= tf, else the flange's overhang plus
                // the web down to xi; yc is its centroid's depth.
                if (xi <= tf)
                {
                    Cc = 85d / 100 * fc * effectiveFlange * xi;
                    yc = xi / 2;
                }
                else
                {
                    // E.g. xi=200 with width 1000 and b=300: zone=70000+60000=130000 and
                    // yc=(3500000+6000000)/130000, about 73.1.
                    double zone = (effectiveFlange - b) * tf + b * xi;
                    Cc = 85d / 100 * fc * zone;
                    yc = ((effectiveFlange - b) * tf * tf / 2 + b * xi * xi / 2) / zone;
                }
                e_calc = 0.003 * (dhat - c) / c;
                double epsil_prime = 0.003 * (c - d) / c;
                fs = TrimFs(e_calc * E, fy);
                fp = TrimFs(epsil_prime * E, fy);

                // Uses the same three moment equations as the rectangle, with yg in place of h/2
                // and the concrete force Cc acting at yc from the top.
                ubx = (M_s - Cc * (yg - yc)) / (beta * fp * (yg - d) + fs * (dhat - yg));
                if (ubx < 0)
                {
                    ubx = (N_s * (e + dhat - yg) - Cc * (dhat - yc)) / (fp * beta * (dhat - d));
                    if (ubx < 0)
                        ubx = (N_s * (e - yg + d) + Cc * (yc - d)) / (fs * (dhat - d));
                }
                if (ubx > 0)
                    N_calc = Cc + fp * beta * ubx - fs * ubx;
                else
                    N_calc = 0;

                if ((System.Math.Min(N_calc, N_s) / System.Math.Max(N_calc, N_s)) > 0.99)
                    break;

                if (N_calc > N_s)
                {
                    tmpSlowDown = c;
                    tmpC /= 2;
                    c -= tmpC;
                }
                else
                {
                    if (tmpSlowDown > 0)
                        tmpC /= 2;
                    c += tmpC;
                }
            }

            // No state check comes first, so on non-convergence Lower carries the 0 or -1 marker
            // and Upper carries beta times it.
            Output.Lower = ubx;
            Output.Upper = beta * ubx;
            Output.Omega = omega;
            Output.Ratio = (Output.Lower + Output.Upper) / Ac;
            return Output;
        }
    }
}
