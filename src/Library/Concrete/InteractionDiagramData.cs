/*
 * Holds two index-aligned point lists for an interaction diagram, read through Points and
 * PointsNoOmaga, and signals listeners through Refilled. AddPoints writes each pair to the same
 * end of both lists, so equal indices in the two lists belong together. Reset clears both lists
 * and raises Refilled, but AddPoints raises nothing, so a caller that fills the lists calls
 * RaiseRefilledEvent when it has finished.
 */
using System;
using System.Collections;
using System.Drawing;

namespace EvleTix.Library.Concrete
{
    internal class InteractionDiagramData
    {
        internal event EventHandler Refilled;
        private InteractionDiagramPoints mPoints;
        private InteractionDiagramPoints mNoOmega;

        internal InteractionDiagramData()
        {
            mPoints = new InteractionDiagramPoints();
            mNoOmega= new InteractionDiagramPoints();
        }

        internal void Reset()
        {
            mPoints.Clear();
            mNoOmega.Clear();
            RaiseRefilledEvent();
        }

        internal void AddPoints(PointF P,PointF NoOmegaP,bool AddToTop = false)
        {
            if (AddToTop) 
            {
                mPoints.Insert(0, P);
                mNoOmega.Insert(0, NoOmegaP);
            }
            else
            {
                mPoints.Add(P);
                mNoOmega.Add(NoOmegaP);
            }
        }

        internal InteractionDiagramPoints Points
        {
            get { return mPoints; }
        }

        internal InteractionDiagramPoints PointsNoOmaga
        {
            get { return mNoOmega; }
        }

        internal void RaiseRefilledEvent()
        {
            if (Refilled != null)
            {
                Refilled(this, new EventArgs());
            }
        }

        internal class InteractionDiagramPoints:ReadOnlyCollectionBase
        {
            private PointF mPsb;
            private PointF mMax;

            internal InteractionDiagramPoints()
            {

            }

            /// <summary>
            /// Max grows one component at a time, and Psb takes the added point whenever its X is
            /// larger than the stored one, so on a tie the earlier point stays. Both start at the
            /// origin, so Max never reports a component below zero and a point with X at or below
            /// zero never becomes Psb.
            /// </summary>
            internal void Add(PointF point)
            {
                InnerList.Add(point);

                if (mMax.X < point.X) { mMax.X = point.X; }
                if (mMax.Y < point.Y) { mMax.Y = point.Y; }
                if (mPsb.X < point.X)
                {
                    mPsb = point;
                }
            }

            internal void Insert(int index,PointF point)
            {
                InnerList.Insert(index,point);
            }

            internal void Clear()
            {
                InnerList.Clear();
                mPsb = new PointF();
                mMax = new PointF();
            }

            internal PointF this[int index]
            {
                get { return (PointF)InnerList[index]; }
            }

            internal PointF LastP
            {
                get { return (PointF)InnerList[Count-1]; }
            }

            internal PointF Max
            {
                get { return mMax; }
            }

            internal PointF Psb
            {
                get { return mPsb; }
            }

            internal bool RegionContains(PointF point)
            {
                return RegionContains(point.X, point.Y);
            }

            /// <summary>
            /// Walks consecutive pairs of points and answers from the first pair that matches. For
            /// a flat pair it checks that x lies between the pair's ends and that y is at or under
            /// it. For a pair whose Y range, taken from p1.Y upward, holds y, it checks that the
            /// edge's X at height y is at least x. Example: on the edge from (10,0) to (0,10), y=5
            /// gives an edge X of 5, so x=3 is inside. Negative coordinates and fewer than two
            /// points give false.
            /// </summary>
            internal bool RegionContains(float x, float y)
            {
                if (x < 0 || y < 0) { return false; }

                for (int i = 1; i < Count; i++)
                {
                    var p1 = this[i - 1];
                    var p2 = this[i];

                    if (p1.Y == p2.Y)
                    {
                        return (x >= p1.X && x <= p2.X || x >= p2.X && x <= p1.X) && y <= p1.Y;

                    }
                    else if (y >= p1.Y && y <= p2.Y)
                    {
                        return p1.X + (y - p1.Y) / (p2.Y - p1.Y) * (p2.X - p1.X) >= x;
                    }
                }

                return false;
            }
        }
    }
}
