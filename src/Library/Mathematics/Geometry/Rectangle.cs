using System;


namespace EvleTix.Library.Mathematics.Geometry
{

	/// <summary>
	/// A class representing calculate geometry.
	/// </summary>
	internal class Rectangle
	{
		#region Result Structure

		/// <summary>
		/// A structure representing the result of a calculation.
		/// </summary>
		internal struct Result
		{
			internal double a;
			internal double b;
			internal double d;

			internal double Area;
			internal double Perimeter;

			internal GeometryResultEnum Status;
			internal bool OK => Status == GeometryResultEnum.ResultOK;
		}

		#endregion
		#region Variables

		/// <summary>
		/// Gets the number of independent variables used to do calculations
		/// </summary>
		internal int IndependentCount
		{
			get
			{
				return 2;
			}
		}

		#endregion

		#region Calculating methods

		/// <summary>
		/// A method to calculate a rectangle using the diagonal and given the side length.
		/// </summary>
		/// <param name="a">Rectangle leg</param>
		/// <param name="b">Rectangle leg</param>
		/// <param name="d">Diagonal</param>
		/// <returns>Rectangle result</returns>
		internal Result Calculate(double? a, double? b, double? d)
		{
			var result = new Result();

			// The status is computed from the inputs before any side is derived, so a rejected
			// call returns zeros in every field.
			result.Status = CheckIfAppropriate(a, b, d);
			if (Helper.AllHasValue(a, b))
			{
				// Pythagoras on the two legs, e.g. a = 3, b = 4 gives d = 5.
				d = Math.Sqrt(Math.Pow(a.Value, 2) + Math.Pow(b.Value, 2));
			}
			else if (Helper.AllHasValue(a, d))
			{
				// The check above requires d > a here, so the square root never sees a negative or
				// zero argument.
				b = Math.Sqrt(Math.Pow(d.Value, 2) - Math.Pow(a.Value, 2));
			}
			else if (Helper.AllHasValue(b, d))
			{
				a = Math.Sqrt(Math.Pow(d.Value, 2) - Math.Pow(b.Value, 2));
			}

			// Values are copied only on success; with any other status the nullable inputs may be
			// unset and .Value would throw.
			if (result.Status == GeometryResultEnum.ResultOK)
			{
				result.a = a.Value;
				result.b = b.Value;
				result.d = d.Value;
				result.Area = result.a * result.b;
				result.Perimeter = 2 * (result.a + result.b);
			}
			return result;
		}

		#endregion

		#region Private functions

		/// <summary>
		/// A method to check if the geometry given by the user is correct or not.
		/// </summary>
		private GeometryResultEnum CheckIfAppropriate(double? a, double? b, double? d)
		{
			// Exactly two of the three values must be given; one or three yields WrongParamCount.
			if (Helper.ValueCount(a, b, d) != IndependentCount)
			{
				return GeometryResultEnum.WrongParamCount;
			}
			if (!Helper.AllPositive(a, b, d))
			{
				return GeometryResultEnum.NegativeValueOrZero;
			}
			
			// A diagonal must be strictly longer than either leg, otherwise the derived leg would
			// be zero or imaginary.
			if (Helper.AllHasValue(a, d) && d.Value <= a.Value)
			{
				return GeometryResultEnum.NotValidParameters;
			}
			if (Helper.AllHasValue(b, d) && d.Value <= b.Value)
			{
				return GeometryResultEnum.NotValidParameters;
			}


					
			return GeometryResultEnum.ResultOK;
		}

		#endregion

	}

}
