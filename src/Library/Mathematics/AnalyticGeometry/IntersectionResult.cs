namespace EvleTix.Library.Mathematics.AnalyticGeometry
{

	/// <summary>
	/// A class representing the result of an intersection.
	/// </summary>
	internal class IntersectionResult
	{
		internal Point? Point { get; set; }
		internal IntersectionStatueEnum Status { get; set; }

		/// <summary>
		/// True only when the point lies within the given segment(s), not just on the infinite
		/// line.
		/// </summary>
		internal bool IntersectInside { get; set; }
	}
}
