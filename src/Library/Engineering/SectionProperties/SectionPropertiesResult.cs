using System;

namespace EvleTix.Library.Engineering.SectionProperties
{
    /// <summary>
    /// Centroidal properties (Ix1, Iy1, Ix1y1) measured from the shape's own reference origin. The
    /// getters apply parallel-axis shifts, and radii of gyration are NaN or infinite when Area is
    /// 0.
    /// </summary>
    internal struct SectionPropertiesResult
    {
        internal double Xc;
        internal double Yc;
        internal double Area;
        internal double Ix1;
        internal double Iy1;
        internal double Ix1y1;
        internal SectionPropertiesResultEnum Status;

        /// <summary>
        /// Gets the Moment of Inertia about the X axis of the reference system
        /// </summary>
        public double Ix { get { return CalcIx(0); } }

        /// <summary>
        /// Gets the Moment of Inertia about the Y axis of the reference system
        /// </summary>
        public double Iy { get { return CalcIy(0); } }

        /// <summary>
        /// Gets the Product of Inertia about the axes of the reference system
        /// </summary>
        public double Ixy { get { return CalcIxy(0, 0); } }

        /// <summary>
        /// Calculate the Moment of Inertia about an X axis at coordinate "y" of the reference system
        /// </summary>
        /// <param name="y">Coordinate of the axis</param>
        /// <returns>Moment of Inertia</returns>
        public double CalcIx(double y) { return Ix1 + Area * Math.Pow((y - Yc), 2); }

        /// <summary>
        /// Calculate the Moment of Inertia about an Y axis at coordinate "x" of the reference system
        /// </summary>
        /// <param name="x">Coordinate of the axis</param>
        /// <returns>Moment of Inertia</returns>
        public double CalcIy(double x) { return Iy1 + Area * Math.Pow(x - Xc, 2); }

        /// <summary>
        /// Calculates the Product of Inertia about a pair of axes at coordinates "x" and "y" of the reference system
        /// </summary>
        /// <param name="x">Coordinate of the Y axis</param>
        /// <param name="y">Coordinate of the X axis</param>
        /// <returns>Product of Inertia</returns>
        public double CalcIxy(double x, double y) { return Ix1y1 + Area * (x - Xc) * (y - Yc); }

        /// <summary>
        /// Gets the Polar Moment of Inertia about an axis perpendicular to the plane and passing through the center of gravity
        /// </summary>
        public double J1 { get { return Ix1 + Iy1; } }

        /// <summary>
        /// Gets the Polar Moment of Inertia with respect to the origin of the reference system
        /// </summary>
        public double J { get { return Ix + Iy; } }

        /// <summary>
        /// Gets the Radius of Gyration about x axis through the center of gravity
        /// </summary>
        public double Rx1 { get { return Math.Sqrt(Ix1 / Area); } }

        /// <summary>
        /// Gets the Radius of Gyration about y axis through the center of gravity
        /// </summary>
        public double Ry1 { get { return Math.Sqrt(Iy1 / Area); } }

        /// <summary>
        /// Gets the Radius of Gyration about the x axis of the reference system
        /// </summary>
        public double Rx { get { return Math.Sqrt(Ix / Area); } }

        /// <summary>
        /// Gets the Radius of Gyration about the y axis of the reference system
        /// </summary>
        public double Ry { get { return Math.Sqrt(Iy / Area); } }
    }
}
