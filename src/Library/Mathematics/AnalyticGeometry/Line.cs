/*
 * Holds a segment's two end points and a cached gradient (dy/dx) and keeps them consistent. Moving
 * an end point recomputes the gradient, while setting the gradient moves the end point and keeps
 * the length.
 */
using System;

namespace EvleTix.Library.Mathematics.AnalyticGeometry
{
	public struct Line
	{

		private Point startPoint;
		private Point endPoint;
		private double gradient;

		public Line(Point startPoint, Point endPoint)
		{
			this.startPoint = startPoint;
			this.endPoint = endPoint;
			// Assigned first so that every field is set before the instance call. A vertical
			// segment yields an infinite gradient.
			gradient = 0;
			CalculateGradient();
		}

		public Line(Point startPoint, double gradient, double length = 10)
		{
			this.startPoint = startPoint;
			endPoint = new Point();
			this.gradient = gradient;
			CalculateEndPoint(length);
		}

		public Point StartPoint
		{
			get => startPoint; set
			{
				startPoint = value;
				CalculateGradient();
			}
		}

		public Point EndPoint
		{
			get => endPoint; set
			{
				endPoint = value;
				CalculateGradient();
			} 
		}

		public double Gradient
		{
			get => gradient;

			set
			{
				double length = CalculateLength();
				gradient = value;
				CalculateEndPoint(length);
			}
		}

		private void CalculateEndPoint(double length)
		{
			// The end point is placed length units along atan(gradient), so it lies to the right
			// of the start, or directly at larger Y for an infinite gradient; a zero length
			// becomes 10. E.g. gradient 1, length 10 from (0,0) gives about (7.07, 7.07).
			if(length == 0)
			{
				length = 10;
			}
			if (double.IsInfinity(gradient))
			{
				endPoint.X = startPoint.X;
				endPoint.Y = startPoint.Y + length;
			}
			else
			{
				endPoint.X = startPoint.X + length * Math.Cos(Math.Atan(gradient));
				endPoint.Y = startPoint.Y + length * Math.Sin(Math.Atan(gradient));

			}
		}

		private void CalculateGradient()
		{
			gradient = (endPoint.Y - startPoint.Y) / (endPoint.X - startPoint.X);
		}

		internal double CalculateLength()
		{
			return Math.Sqrt(Math.Pow(startPoint.X - endPoint.X, 2) + Math.Pow(startPoint.Y - endPoint.Y, 2));
		}
		public override string ToString()
		{
			return $"P1: {StartPoint} ; P2: {endPoint}";
		}
	}

}
