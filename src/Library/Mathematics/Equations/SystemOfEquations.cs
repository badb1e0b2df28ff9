using System;

namespace EvleTix.Library.Mathematics.Equations
{
	internal static class SystemOfEquations
	{
		#region Exceptions

		/// <summary>
		/// System of equations insufficient count.
		/// </summary>
		internal class UnderdeterminedSystemException : Exception
		{
			public UnderdeterminedSystemException() { }
		}

		/// <summary>
		/// System of equations superfluous count.
		/// </summary>
		internal class OverdeterminedSystemException : Exception
		{
			public OverdeterminedSystemException() { }
		}

		/// <summary>
		/// System has no solutions.
		/// </summary>
		internal class NoSolutionException : Exception
		{
			public NoSolutionException() { }
		}

		#endregion

		private const double EPS = 1e-6;

		/// <summary>
		/// Method to solve a system of equation, this is done by reducing
		/// the system until a solution.
		/// </summary>
		/// <param name="a">Augmented coefficient matrix</param>
		/// <returns>The solution vector</returns>
		internal static double[] Solve(double[,] a)
		{
			// Input is n rows by n+1 columns, the last column holding the right-hand sides; the
			// matrix is modified in place.
			int n = a.GetUpperBound(0) + 1;
			double[] x = new double[n];
			double temp;
			for (int k = 0; k < n; k++)
			{
				// A near-zero pivot is swapped with the first lower row having a usable entry in
				// this column; if none exists the system is singular.
				if (Math.Abs(a[k, k]) <= EPS)
				{
					bool noPivot = true;
					for (int i = k + 1; i < n; i++)
					{
						if (Math.Abs(a[i, k]) > EPS)
						{
							for (int j = k; j < n + 1; j++)
							{
								temp = a[k, j];
								a[k, j] = a[i, j];
								a[i, j] = temp;
							}
							noPivot = false;
							break;
						}
					}
					if (noPivot)
					{
						throw new NoSolutionException();
					}
				}
				for (int i = k + 1; i < n; i++)
				{
					double c = a[i, k] / a[k, k];
					// Column k below the pivot is not cleared, because back substitution reads
					// only the upper triangle.
					for (int j = k + 1; j < n + 1; j++)
					{
						a[i, j] -= a[k, j] * c;
					}
				}
			}
			x[n - 1] = a[n - 1, n] / a[n - 1, n - 1];
			// Back substitution from the last row up, each unknown using those already solved.
			for (int k = n - 2; k >= 0; k--)
			{
				double s = 0;
				for (int i = k + 1; i < n; i++)
				{
					s += x[i] * a[k, i];
				}
				x[k] = (a[k, n] - s) / a[k, k];
			}
			return x;
		}
	}

}
