namespace EvleTix.Library.Mathematics.Geometry
{
    /// <summary>
    /// Quadrilateral with sides a, b, c, d and diagonals d1, d2. Any five of the six are needed to
    /// derive the sixth.
    /// </summary>
    internal class QuadraticIrregular
    {
        internal int IndependentCount { get { return 5; } }
        internal struct Result
        {
            internal double a, b, c, d, d1, d2, Area, Perimeter;
            internal GeometryResultEnum Status;
            internal bool OK { get { return Status == GeometryResultEnum.ResultOK; } }
        }
        private Triangle tr = new Triangle();
        /// <summary>
        /// Calculates the missing side or diagonal, then the area and perimeter.
        /// </summary>
        /// <param name="a">Side 1</param>
        /// <param name="b">Side 2</param>
        /// <param name="c">Side 3</param>
        /// <param name="d">Side 4</param>
        /// <param name="d1">Diagonal 1 - between sides a-d</param>
        /// <param name="d2">Diagonal 2 - between sides b-c</param>
        /// <returns>Result with sides, diagonals, Area and Perimeter</returns>
        internal Result Calculate(double? a, double? b, double? c, double? d, double? d1, double? d2)
        {
            Result result = new Result();
            result.Status = CheckIfAppropriate(a, b, c, d, d1, d2);
            if (result.Status != GeometryResultEnum.ResultOK)
                return result;
            // Exactly one value is null after the count check, so these branches between them
            // cover all six cases.
            if (d2 == null)
            {
                // Calculate lenght of diagonal 2
                d2 = CalcDiagonalLength(a.Value, b.Value, c.Value, d.Value, d1.Value);
            }
            else if (d1 == null)
            {
                // Calculate lenght of diagonal 1
                d1 = CalcDiagonalLength(b.Value, c.Value, d.Value, a.Value, d2.Value);
            }
            else
            {
                // Calculate lenght of side
                if (c == null)
                {
                    // Each CalcSide call passes the arguments in a different order so the same
                    // angle-difference routine fits the missing side's position. A non-positive
                    // return means the angle difference was not positive and no such shape exists.
                    c = CalcSide(a.Value, b.Value, d.Value, d1.Value, d2.Value);
                    if (c <= 0)
                        result.Status = GeometryResultEnum.NotValidParameters;
                }
                else if (a == null)
                {
                    a = CalcSide(c.Value, d.Value, b.Value, d1.Value, d2.Value);
                    if (a <= 0)
                        result.Status = GeometryResultEnum.NotValidParameters;
                }
                else if (b == null)
                {
                    b = CalcSide(d.Value, a.Value, c.Value, d2.Value, d1.Value);
                    if (b <= 0)
                        result.Status = GeometryResultEnum.NotValidParameters;
                }
                else if (d == null)
                {
                    d = CalcSide(b.Value, c.Value, a.Value, d2.Value, d1.Value);
                    if (d <= 0)
                        result.Status = GeometryResultEnum.NotValidParameters;
                }
            }
            if (result.Status == GeometryResultEnum.ResultOK)
            {
                // Fill out result parameters
                result.a = a.Value;
                result.b = b.Value;
                result.c = c.Value;
                result.d = d.Value;
                result.d1 = d1.Value;
                result.d2 = d2.Value;
                // Calculate areas
                double area1 = tr.Calculate(a.Value, b.Value, d1.Value, null, null, null).Area;
                double area2 = tr.Calculate(c.Value, d.Value, d1.Value, null, null, null).Area;
                result.Area = area1 + area2;
                result.Perimeter = result.a + result.b + result.c + result.d;
            }
            return result;
        }
        /// <summary>
        /// Check if the parameters are appropriate for calculation.
        /// None of the side or diagonal lenghts may be greated or equal than sum of the others!
        /// Check counts, then values, then sides.
        /// Note: Pythagorean theorem can't be used to check validity!
        /// </summary>
        /// <param name="a">Side 1</param>
        /// <param name="b">Side 2</param>
        /// <param name="c">Side 3</param>
        /// <param name="d">Side 4</param>
        /// <param name="d1">Diagonal 1 - between sides a-d</param>
        /// <param name="d2">Diagonal 2 - between sides b-c</param>
        /// <returns>GeometryResultEnum</returns>
        private GeometryResultEnum CheckIfAppropriate(double? a, double? b, double? c, double? d, double? d1, double? d2)
        {
            if (Helper.ValueCount(a, b, c, d, d1, d2) != IndependentCount)
                return GeometryResultEnum.WrongParamCount;
            if (!Helper.AllPositive(a, b, c, d, d1, d2))
                return GeometryResultEnum.NegativeValueOrZero;
            // Every triangle whose three sides are all known must satisfy the strict triangle
            // inequality. Triangles that still have a missing side are checked later by CalcSide.
            if (Helper.AllHasValue(a, b, d1) && !IsValidTriangle(a.Value, b.Value, d1.Value))
                return GeometryResultEnum.NotValidParameters;
            if (Helper.AllHasValue(c, d, d1) && !IsValidTriangle(c.Value, d.Value, d1.Value))
                return GeometryResultEnum.NotValidParameters;
            if (Helper.AllHasValue(a, d, d2) && !IsValidTriangle(a.Value, d.Value, d2.Value))
                return GeometryResultEnum.NotValidParameters;
            if (Helper.AllHasValue(b, c, d2) && !IsValidTriangle(b.Value, c.Value, d2.Value))
                return GeometryResultEnum.NotValidParameters;
            return GeometryResultEnum.ResultOK;
        }
        private bool IsValidTriangle(double a, double b, double c)
        {
            return a + b > c && a + c > b && b + c > a;
        }
        /// <summary>
        /// Adds the angles at the shared vertex of the two triangles on diag1. The opposite
        /// diagonal is then the side facing the summed angle between a and d, found by the law of
        /// cosines.
        /// </summary>
        private double CalcDiagonalLength(double a, double b, double c, double d, double diag1)
        {
            double beta1 = tr.Calculate(a, b, diag1, null, null, null).beta;
            double beta2 = tr.Calculate(d, c, diag1, null, null, null).beta;
            double beta = beta1 + beta2;
            return tr.Calculate(a, null, d, null, beta, null).b;
        }
        /// <summary>
        /// Takes the difference of two angles at the shared vertex. beta2 must exceed beta1,
        /// otherwise the returned -1 marks the input as impossible.
        /// </summary>
        private double CalcSide(double a, double b, double d, double diag1, double diag2)
        {
            double beta1 = tr.Calculate(a, b, diag1, null, null, null).beta;
            double beta2 = tr.Calculate(a, diag2, d, null, null, null).beta;
            if (beta2 <= beta1)
                return -1;
            double beta = beta2 - beta1;
            return tr.Calculate(diag1, null, d, null, beta, null).b;
        }
    }
}
