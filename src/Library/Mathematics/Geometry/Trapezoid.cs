namespace EvleTix.Library.Mathematics.Geometry
{
	/// <summary>
	/// A class representing calculate geometry.
	/// </summary>
	internal class Trapezoid
	{
		#region Result Structure

		/// <summary>
		/// A structure representing the result of a calculation.
		/// </summary>
		internal struct Result
		{
			internal double a;
			internal double b;
			internal double h;

			internal double Area;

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
				return 3;
			}
		}

		#endregion

		#region Calculating methods

		/// <summary>
		/// A method to calculate a trapezoid given both bases and the height.
		/// </summary>
		/// <param name="a">Trapezoid base</param>
		/// <param name="b">Trapezoid base</param>
		/// <param name="h">Height</param>
		/// <returns>Trapezoid result</returns>
		internal Result Calculate(double? a, double? b, double? h)
		{
			var result = new Result();
			result.Status = GeometryResultEnum.ResultOK;
			// All three values are required, since the area needs both bases and the height.
			if (Helper.ValueCount(a, b, h) != IndependentCount)
			{
				result.Status = GeometryResultEnum.WrongParamCount;
			}
			else if(!Helper.AllPositive(a, b, h))
			{
				result.Status = GeometryResultEnum.NegativeValueOrZero;
			}
			if (result.Status == GeometryResultEnum.ResultOK)
			{
				result.a = a.Value;
				result.b = b.Value;
				result.h = h.Value;
				// Mean of the bases times height, e.g. a = 4, b = 6, h = 3 gives 15.
				result.Area = (result.a + result.b)/ 2 * result.h;
			}
			return result;
		}

		#endregion
	}

}
