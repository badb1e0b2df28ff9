/*
 * Computes plane geometry on Point, Line and Circle values: distances, line–line, line–circle and
 * circle–circle intersections, and a polygon's perimeter and area. Intersections use the
 * parametric form p1 + u·(p2 − p1), where u from 0 to 1 means the point lies on the segment;
 * IntersectionResult marks such a point as Inside. When there is no intersection point, the result
 * is null and no exception is thrown.
 */
using System;

namespace EvleTix.Library.Mathematics.AnalyticGeometry
{
	internal static class AnalyticGeometry
	{
		/// <summary>
		/// A method for obtaining the distance between 2 points.
		/// </summary>
		/// <param name="p1">Point</param>
		/// <param name="p2">Point</param>
		/// <returns>Distance between p1 and p2</returns>
		internal static double GetDistanceTwoPoints(Point p1, Point p2)
		{
			return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
		}

		/// <summary>
		/// A method to retrieve the distance between a point and a line.
		/// </summary>
		/// <param name="p">Point</param>
		/// <param name="l">Line</param>
		/// <returns>Distance between point p and line l</returns>
		internal static double GetDistancePointToLine(Point p, Line l)
		{
			// Twice the area of the triangle formed by p and the two end points, divided by the
			// base length, gives the perpendicular distance to the infinite line, not to the
			// segment. E.g. line (0,0)-(4,0) and p (1,3): |4·(−3) − (−1)·0| / 4 = 3. If the end
			// points coincide this is 0/0, so NaN.
			return (Math.Abs((l.EndPoint.X - l.StartPoint.X) * (l.StartPoint.Y - p.Y) - 
				(l.StartPoint.X - p.X) * (l.EndPoint.Y - l.StartPoint.Y))) 
				/ GetDistanceTwoPoints(l.StartPoint, l.EndPoint);
		}

		/// <summary>
		/// Gets the intersection of two lines.
		/// </summary>
		/// <param name="l1">Line 1</param>
		/// <param name="l2">Line 2</param>
		/// <returns>An intersection result</returns>
		internal static IntersectionResult GetIntersectionTwoLines(Line l1, Line l2)
		{
			Point p1 = l1.StartPoint;
			Point p2 = l1.EndPoint;
			Point p3 = l2.StartPoint;
			Point p4 = l2.EndPoint;
			IntersectionResult result = new IntersectionResult
			{
				IntersectInside = false
			};
			double d = (p4.Y - p3.Y) * (p2.X - p1.X) - (p4.X - p3.X) * (p2.Y - p1.Y);
			double nd = (p4.X - p3.X) * (p1.Y - p3.Y) - (p4.Y - p3.Y) * (p1.X - p3.X);
			double ns = (p2.X - p1.X) * (p1.Y - p3.Y) - (p2.Y - p1.Y) * (p1.X - p3.X);
			// d is the cross product of the two directions, so zero means equal directions. The
			// lines are Coincident if both numerators are also zero and Parallel otherwise. The
			// test is exact, with no tolerance.
			if (d == 0)
			{
				if (nd == 0 && ns == 0)
				{
					result.Status = IntersectionStatueEnum.Coincident;
				}
				else
				{
					result.Status = IntersectionStatueEnum.Parallel;
				}
				result.Point = null;
			}
			else
			{
				double ud = nd / d;
				double us = ns / d;

				// Inside needs the point within both segments. Outside still carries the point
				// where the infinite lines meet. E.g. (0,0)-(2,2) and (0,2)-(2,0): d = −8, nd = ns
				// = −4, ud = us = 0.5, point (1,1).
				if (ud >= 0 && ud <= 1 && us >= 0 && us <= 1)
				{
					result.Status = IntersectionStatueEnum.Inside;
					result.IntersectInside = true;
				}
				else
				{
					result.Status = IntersectionStatueEnum.Outside;
				}
				double x = p1.X + ud * (p2.X - p1.X);
				double y = p1.Y + ud * (p2.Y - p1.Y);
				result.Point = new Point(x, y);
			}
			return result;
		}

		/// <summary>
		/// Gets the intersection between a line and a circle.
		/// </summary>
		/// <param name="line">Line</param>
		/// <param name="circle">Circle</param>
		/// <returns>An intersection result</returns>
		internal static IntersectionResult[] GetIntersectionLineAndCircle(Line line, Circle circle)
		{
			Point p1 = line.StartPoint;
			Point p2 = line.EndPoint;
			Point pc = circle.Center;
			double r = circle.Radius;
			IntersectionResult[] result = null;
			
			// Substituting p1 + u·(p2 − p1) into the circle equation gives a·u² + b·u + c = 0.
			// Here a is the squared segment length and c is the squared distance from p1 to the
			// center minus r². A negative discriminant returns a null array, not an empty one.
			double a = Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2);
			double b = 2 * ((p2.X - p1.X) * (p1.X - pc.X) + (p2.Y - p1.Y) * (p1.Y - pc.Y));
			double c = Math.Pow(pc.X, 2) + Math.Pow(pc.Y, 2) + Math.Pow(p1.X, 2) + Math.Pow(p1.Y, 2)
				- 2 * (pc.X * p1.X + pc.Y * p1.Y) - Math.Pow(r, 2);


			double d = Math.Pow(b, 2) - 4 * a * c;
			if (d < 0)
			{
				result = null;
			}
			else if (d == 0)
			{
				// In the tangent case the single result keeps its default Status and
				// IntersectInside, unlike the two-point case.
				double u1 = -b / (2 * a);
				
				double x = p1.X + u1 * (p2.X - p1.X);
				double y = p1.Y + u1 * (p2.Y - p1.Y);
				result = new IntersectionResult[]
				{
					new IntersectionResult { Point = new Point(x, y)}
				};
			}
			else
			{
				result = new IntersectionResult[]
				{
					new IntersectionResult(),
					new IntersectionResult()
				};
				// For a > 0, u1 < u2, so result[0] comes first along the line. E.g. (−2,0)-(2,0)
				// and the unit circle at the origin: a = 16, b = −16, c = 3, discriminant 64; u1 =
				// 0.25 gives (−1,0) and u2 = 0.75 gives (1,0).
				double u1 = (-b - Math.Sqrt(d)) / (2 * a);
				double u2 = (-b + Math.Sqrt(d)) / (2 * a);

				Point p3 = new Point(0, 0);
				Point p4 = new Point(0, 0);

				p3.X = p1.X + u1 * (p2.X - p1.X);
				p3.Y = p1.Y + u1 * (p2.Y - p1.Y);
				result[0].Point = p3;
				if(u1 < 0 || u1 > 1)
				{
					result[0].IntersectInside = false;
					result[0].Status = IntersectionStatueEnum.Outside;
				}
				else
				{
					result[0].IntersectInside = true;
					result[0].Status = IntersectionStatueEnum.Inside;
				}


				p4.X = p1.X + u2 * (p2.X - p1.X);
				p4.Y = p1.Y + u2 * (p2.Y - p1.Y);	
				result[1].Point = p4;
				if (u2 < 0 || u2 > 1)
				{
					result[1].IntersectInside = false;
					result[1].Status = IntersectionStatueEnum.Outside;
				}
				else
				{
					result[1].IntersectInside = true;
					result[1].Status = IntersectionStatueEnum.Inside;
				}
			} 
			return result;
		}

		/// <summary>
		/// Gets the intersection between 2 circles.
		/// </summary>
		/// <param name="circle1">Circle 1</param>
		/// <param name="circle2">Circle 2</param>
		/// <returns>An intersection result</returns>
		internal static Point[] GetIntersectionTwoCircles(Circle circle1, Circle circle2)
		{
			Point center1 = circle1.Center;
			double radius1 = circle1.Radius;
			Point center2 = circle2.Center;
			double radius2 = circle2.Radius;
			var res = default(Point[]);

			double d = GetDistanceTwoPoints(center1, center2);
			// The circles cross when |r1 − r2| < d ≤ r1 + r2. Otherwise null is returned,
			// including for internal tangency and concentric circles.
			if (d <= (radius1 + radius2) && d > Math.Abs(radius1 - radius2))
			{
				// a is the distance from center1 to p3, the foot of the common chord on the center
				// line. a equals r1 exactly at external tangency, which gives one point.
				double a = (Math.Pow(radius1, 2) - Math.Pow(radius2, 2) + Math.Pow(d, 2)) / (2 * d);
				double x0 = center1.X + a * (center2.X - center1.X) / d;
				double y0 = center1.Y + a * (center2.Y - center1.Y) / d;
				Point p3 = new Point(x0, y0);

				if (a == radius1)
				{
					res = new Point[] { p3 };
				}
				else
				{
					// Both points lie halfChord from p3, perpendicular to the center line. E.g.
					// centers (0,0) and (2,0), radii 2 and 2: a = 1, p3 = (1,0), giving (1,−√3)
					// and (1,√3).
					double halfChord = Math.Sqrt(Math.Pow(radius1, 2) - Math.Pow(a, 2));
					Point p4 = new Point(0, 0);
					Point p5 = new Point(0, 0);
					p4.X = p3.X + halfChord * (center2.Y - center1.Y) / d;
					p4.Y = p3.Y - halfChord * (center2.X - center1.X) / d;
					p5.X = p3.X - halfChord * (center2.Y - center1.Y) / d;
					p5.Y = p3.Y + halfChord * (center2.X - center1.X) / d;
					res = new Point[] { p4, p5 };
				}
			}
			return res;

		}

		/// <summary>
		/// Calculates the area and perimeter of an irregular polygon given the coordinates of its points.
		/// </summary>
		/// <param name="points">Irregular polygon points</param>
		/// <returns>Area and perimeter of the polygon</returns>
		internal static IrregularPolygonResult CalculateIrregularPolygon(Point[] points)
		{
			IrregularPolygonResult result = new IrregularPolygonResult();
			for (int i = 0; i < points.Length; i++)
			{
				double length;

				// The last edge wraps back to points[0], which closes the polygon without
				// repeating the first point.
				if (i < points.Length - 1)
				{
					length = GetDistanceTwoPoints(points[i], points[i + 1]);
				}
				else
				{
					length = GetDistanceTwoPoints(points[i], points[0]);
				}

				result.Perimeter += length;
			}

			for (int i = 0; i < points.Length; i++)
			{
				Point current, next;

				current = points[i];
				if (i < points.Length - 1)
				{
					next = points[i + 1];
				}
				else
				{
					next = points[0];
				}

				// This is the shoelace formula; halving the absolute sum makes the area
				// independent of winding order. E.g. (0,0),(1,0),(1,1),(0,1): terms 0, 1, 1, 0,
				// area 1, perimeter 4.
				result.Area += current.X * next.Y - next.X * current.Y;
			}
			result.Area = Math.Abs(result.Area / 2);
			return result;
		}
	}

}
