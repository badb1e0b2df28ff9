/*
 * Estimates design moments, shears and support reactions for a continuous beam or slab from
 * coefficient formulas rather than a full analysis. CalcBeam first rejects inputs through
 * CheckLoads and CheckSpanLength and reports the reason in State. Otherwise it fills n span
 * results and n+1 support results. Each quantity is total load times a length or length squared,
 * scaled by a coefficient chosen by span count, position and the beam-or-slab flag, and small
 * helpers do the arithmetic. On a rejected input Spans and Supports stay null, so callers must
 * read State first.
 */
using System;
using System.Linq;

namespace EvleTix.Library.Concrete.SyrianCode.Analysis
{
    internal static class ContinuousBeam
    {
        #region Declarations

        internal enum BeamTypeEnum
        {
            Beam,
            Slab,
        }

        internal enum ContinousBeamResultStateEnum
        {
            ResultOK,
            NotValidSpanLength,
            NotValidLoads
        }

        /// <summary>
        /// Per-span input; the formulas use only Length and the sum TotalLoad, so DL and LL matter
        /// separately only to CheckLoads.
        /// </summary>
        internal struct SpanInfo
        {
            public double Length;
            public double DL;
            public double LL;
            public SpanInfo(double length, double dl, double ll)
            {
                Length = length;
                DL = dl;
                LL = ll;
            }
            public double TotalLoad { get { return DL + LL; } }
        }

        internal struct SpanResult
        {
            public double LeftShear;
            public double RightShear;
            public double Moment;
        }
        internal struct SupportResult
        {
            public double Moment;
            public double Reaction;
        }
        /// <summary>
        /// Spans[i] belongs to span i, and Supports[i] is the support between span i-1 and span i,
        /// so Supports[0] and Supports[n] are the two ends.
        /// </summary>
        internal struct ContinuousBeamResult
        {
            public SpanResult[] Spans;
            public SupportResult[] Supports;
            public ContinousBeamResultStateEnum State;
        }

        #endregion

        #region Interface

        /// <summary>
        /// Precondition: spans holds at least one element, since spans[0] is read unconditionally
        /// once the checks pass. Loads are checked before lengths, so input failing both reports
        /// NotValidLoads.
        /// </summary>
        internal static ContinuousBeamResult CalcBeam(SpanInfo[] spans, BeamTypeEnum BeamType)
        {
            ContinuousBeamResult result = new ContinuousBeamResult();
            if (!CheckLoads(spans))
            {
                result.State = ContinousBeamResultStateEnum.NotValidLoads;
                return result;
            }

            if (!CheckSpanLength(spans))
            {
                result.State = ContinousBeamResultStateEnum.NotValidSpanLength;
                return result;
            }

            result.State = ContinousBeamResultStateEnum.ResultOK;

            int n = spans.Length;
            bool isSlab = BeamType == BeamTypeEnum.Slab;
            result.Spans = new SpanResult[n];
            result.Supports = new SupportResult[n + 1];

            double MPositiveFactor;
            //calculate positive moments
            if (n == 1)
            {
                // A single span uses w·L²/8; e.g. w = 15 and L = 5 give 375/8 = 46.875.
                MPositiveFactor = 8;
                result.Spans[0].Moment = CalcPositiveM(spans[0], MPositiveFactor);
            }
            else if (n == 2)
            {
                // Two spans: each span gets w·L²/11, and the one interior support uses the
                // averaged-load formula with divisor 9.
                MPositiveFactor = 11;
                for (int i = 0; i < n; i++)
                {
                    result.Spans[i].Moment = CalcPositiveM(spans[i], MPositiveFactor);
                }

                //calculate Middle support moment
                double MNegFactor = 9;
                result.Supports[1].Moment = CalcNegativeM(spans[0], spans[1], MNegFactor);
            }
            else
            {
                // Three or more spans: end spans use w·L²/10 and interior spans /12 for slabs or
                // /14 for beams. Support i uses /10 when it is next to an end span and /12
                // otherwise, so with n = 3 both interior supports use 10.
                for (int i = 0; i < n; i++)
                {
                    if (i == 0 || i == n - 1)
                    {
                        MPositiveFactor = 10;
                    }
                    else
                    {
                        MPositiveFactor = isSlab ? 12 : 14;
                    }
                    result.Spans[i].Moment = CalcPositiveM(spans[i], MPositiveFactor);

                    if (i > 0)
                    {
                        //calculate Middle support moment
                        double MNegFactor;
                        if (i == 1 || i == n - 1)
                        {
                            MNegFactor = 10;
                        }
                        else
                        {
                            MNegFactor = 12;
                        }
                        result.Supports[i].Moment = CalcNegativeM(spans[i - 1], spans[i], MNegFactor);
                    }
                }
            }

            //calculate endpoint supports 
            double Mf = isSlab ? 20 : 24;
            // End supports get a small moment w·L²/Mf from their adjacent span only; e.g. a beam
            // with w = 15 and L = 5 gives 375/24 = 15.625. Indices 0 and n are never written by
            // the interior-support code above.
            result.Supports[0].Moment = spans[0].TotalLoad * Math.Pow(spans[0].Length, 2) / Mf;
            result.Supports[n].Moment = spans[n - 1].TotalLoad * Math.Pow(spans[n - 1].Length, 2) / Mf;

            //calculate shear
            if (n == 1)
            {
                //right and left are equal
                result.Spans[0].LeftShear = CalcShear(spans[0], 1);
                result.Spans[0].RightShear = result.Spans[0].LeftShear;
            }
            else if (n == 2)
            {
                //right and left are not equal
                result.Spans[0].LeftShear = CalcShear(spans[0], 0.9);
                // The simple-span shear w·L/2 is scaled by 0.9 at the outer ends and by 1.2 beside
                // the middle support.
                result.Spans[0].RightShear = CalcShear(spans[0], 1.2);
                result.Spans[1].LeftShear = CalcShear(spans[1], 1.2);
                result.Spans[1].RightShear = CalcShear(spans[1], 0.9);
            }
            else
            {
                for (int i = 0; i < n; i++)
                {
                    SpanInfo span = spans[i];
                    //end spans
                    if (i == 0)
                    {
                        // End spans carry 1.15 times the simple shear on their face toward the
                        // interior, while interior spans keep the plain w·L/2 on both sides.
                        result.Spans[i].LeftShear = CalcShear(span, 1);
                        result.Spans[i].RightShear = CalcShear(span, 1.15);
                    }
                    else if (i == n - 1)
                    {
                        result.Spans[i].LeftShear = CalcShear(span, 1.15);
                        result.Spans[i].RightShear = CalcShear(span, 1);
                    }
                    else
                    {
                        result.Spans[i].LeftShear = CalcShear(span, 1);
                        result.Spans[i].RightShear = CalcShear(span, 1);
                    }
                }
            }

            //calculate reactions
            if (n == 1)
            {
                result.Supports[0].Reaction = CalcReaction(spans[0], 0.5);
                result.Supports[1].Reaction = result.Supports[0].Reaction;
            }
            else if (n == 2)
            {
                // Outer reactions are 0.45·w·L and the middle one is 1.15 × average load × average
                // length; e.g. two equal spans with w = 15 and L = 5 give 33.75, 86.25 and 33.75.
                result.Supports[0].Reaction = CalcReaction(spans[0], 0.45);
                result.Supports[1].Reaction = CalcReaction(spans[0], spans[1], 1.15);
                result.Supports[2].Reaction = CalcReaction(spans[1], 0.45);
            }
            else
            {
                result.Supports[0].Reaction = CalcReaction(spans[0], 0.5);
                for (int i = 1; i < n; i++)
                {
                    // Supports next to an end support get 1.1 times the averaged-span reaction and
                    // deeper supports get 1.0; the end supports take half the load of their
                    // adjacent span.
                    double f = (i == 1 || i == n - 1) ? 1.1 : 1;
                    result.Supports[i].Reaction = CalcReaction(spans[i - 1], spans[i], f);
                }
                result.Supports[n].Reaction = CalcReaction(spans[n - 1], 0.5);
            }
            return result;
        }

        #endregion

        #region Helpers

        private static bool CheckLoads(SpanInfo[] spans)
        {
            foreach (var s in spans)
            {
                // Rejects any span whose live load exceeds twice its dead load; an empty array
                // passes.
                if (s.LL > 2 * s.DL)
                {
                    return false;
                }
            }
            return true;
        }

        private static bool CheckSpanLength(SpanInfo[] spans)
        {
            // Adjacent spans may differ by at most 25% of the longer one: 4 and 6 fail because 4 <
            // 0.75 × 6 = 4.5, while 4.5 and 6 pass. A single span has no neighbour and passes.
            for (int i = 0; i < spans.Length - 1; i++)
            {
                if (spans[i].Length < 0.75 * spans[i + 1].Length || spans[i + 1].Length < 0.75 * spans[i].Length)
                {
                    return false;
                }
            }
            return true;
        }

        private static double CalcPositiveM(SpanInfo Span, double f)
        {
            return Span.TotalLoad * Math.Pow(Span.Length, 2) / f;
        }

        private static double CalcNegativeM(SpanInfo LeftSpan, SpanInfo RightSpan, double f)
        {
            // The support moment combines the mean of the two loads with the square of the longer
            // of the two lengths.
            double wAvg = (LeftSpan.TotalLoad + RightSpan.TotalLoad) / 2;
            double lMax = Math.Max(LeftSpan.Length, RightSpan.Length);
            return wAvg * Math.Pow(lMax, 2) / f;
        }

        private static double CalcShear(SpanInfo Span, double f)
        {
            return f * Span.TotalLoad * Span.Length / 2;
        }

        private static double CalcReaction(SpanInfo LeftSpan, SpanInfo RightSpan, double f)
        {
            double wAvg = (LeftSpan.TotalLoad + RightSpan.TotalLoad) / 2;
            double lAvg = (LeftSpan.Length + RightSpan.Length) / 2;
            return wAvg * lAvg * f;
        }

        private static double CalcReaction(SpanInfo Span, double f)
        {
            return Span.TotalLoad * Span.Length * f;
        }

        #endregion
    }
}
