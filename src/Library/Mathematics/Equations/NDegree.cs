using System;

namespace EvleTix.Library.Mathematics.Equations
{
	/// <summary>
	/// A class representing a simple algorithm for finding roots of a nth degree polynomial.
	/// </summary>
	internal static class NDegree
	{
		private const double EPS = 1e-6;
		private const int MaxIterations = 10000;

		/// <summary>
		/// A structure representing a complex number.
		/// </summary>
		internal struct ComplexNumber : IComparable<ComplexNumber>
		{
			internal double Real;
			internal double Imaginary;

			public int CompareTo(ComplexNumber other)
			{
				if (Imaginary == 0 && other.Imaginary == 0)
				{
					return Real.CompareTo(other.Real);
				}
				if (Imaginary == 0 && other.Imaginary != 0)
				{
					return -1;
				}
				if (Imaginary != 0 && other.Imaginary == 0)
				{
					return 1;
				}
				return Real.CompareTo(other.Real);
			}

			/// <summary>
			/// Check if the complex number is real or not.
			/// </summary>
			internal bool IsReal
			{
				get
				{
					return Imaginary == 0;
				}
			}
		}

		internal static ComplexNumber[] Solve(double[] Terms)
		{
			// The upper bound is the degree; Terms[i] is the coefficient of x^i.
			int nDegree = Terms.GetUpperBound(0);   // n = степень многочлена
			ComplexNumber[] Arr = new ComplexNumber[0];
			int N;
			double[] NewTerms = new double[nDegree + 1];    // Nегочищенные коэффициенты
			ComplexNumber[] B;

			for (int i = 1; i <= nDegree; i++)     //Приведение многочлена к виду (a_0=1)
			{
				// Coefficients are reversed and divided by the leading term, so NewTerms[i]
				// multiplies x^(n-i) in a monic polynomial; NewTerms[0] is unused.
				NewTerms[i] = Terms[nDegree - i] / Terms[nDegree];
			}
			N = -1;
			// Each pass splits off a quadratic (or the final linear) factor, appending one or two
			// roots until nDegree roots are collected.
			do
			{
				B = Bairstow(ref NewTerms);
				N = N + B.GetUpperBound(0) + 1;
				Array.Resize(ref Arr, N + 1);
				Arr[N - B.GetUpperBound(0)] = B[0];
				if (B.GetUpperBound(0) == 1)
				{
					Arr[N] = B[1];
				}
			} while (N + 1 != nDegree);
			return Arr;
		}

		/// <summary>
		/// Bairstow iteration: finds a quadratic factor x^2+px+q, replaces a with the deflated
		/// quotient and returns that factor's roots.
		/// </summary>
		private static ComplexNumber[] Bairstow(ref double[] a)     //Функция вычисления (возвращает 2 (если действительные)
		{                                                           //или 1 (если комплексные) корень квадратного уравнения)
			int n = a.GetUpperBound(0);

			if (n == 1)     //1 степень
			{
				ComplexNumber[] Answer = new ComplexNumber[1];
				Answer[0].Real = -a[1];
				return Answer;
			}

			if (n == 2)     // 2 степень
			{
				return SecondEquation(a[1], a[2]);
			}

			// Starts from p = q = 1.5; a step that is not finite, or no convergence within
			// MaxIterations, starts again from other guesses.
			double p = 1.5;
			double q = 1.5;
			double dp, dq;
			int iterations = 0;
			Random random = new Random(n);
			double[] B = new double[n + 1];
			double[] C = new double[n];

			while (true)
			{
				B[0] = 1;
				B[1] = a[1] - p;
				for (int k = 2; k <= n; k++)
				{
					B[k] = a[k] - B[k - 1] * p - B[k - 2] * q;
				}
				C[0] = 1;
				C[1] = B[1] - p;
				for (int k = 2; k <= n - 1; k++)
				{
					C[k] = B[k] - C[k - 1] * p - C[k - 2] * q;
				}
				// Newton step for p and q from the synthetic division remainders; it needs n >= 3
				// so C[n-3] exists.
				dq = (B[n - 1] * C[n - 1] - C[n - 2] * B[n]) / (C[n - 3] * C[n - 1] - C[n - 2] * C[n - 2]);
				dp = (B[n] - C[n - 2] * dq) / (C[n - 1]);
				if ((Math.Abs(dp) + Math.Abs(dq)) < EPS)
				{
					// The quotient's coefficients B[1..n-2] become the new polynomial for the next
					// pass.
					a = new double[n - 2 + 1];
					for (int i = 1; i <= n - 2; i++)
					{
						a[i] = B[i];
					}
					return SecondEquation(p, q);
				}
				else if (double.IsFinite(dp) && double.IsFinite(dq) && ++iterations < MaxIterations)
				{
					p += dp;
					q += dq;
				}
				else
				{
					p = random.NextDouble() * 4 - 2;
					q = random.NextDouble() * 4 - 2;
					iterations = 0;
				}
			}
		}

		private static ComplexNumber[] SecondEquation(double u, double v)   // Вычисление действительных или комплексных корней из уравнения
		{                                                                   // вида (x^2+ux+v=0)
			ComplexNumber[] Answer = new ComplexNumber[2];
			// For D < 0 the pair is conjugate, e.g. u = 0, v = 1 gives ±i.
			double D = u * u - 4.0 * v;

			if (D < 0)
			{
				Answer[0].Real = -u / 2.0;
				Answer[0].Imaginary = -Math.Sqrt(-D) / 2.0;
				Answer[1].Real = Answer[0].Real;
				Answer[1].Imaginary = -Answer[0].Imaginary;
			}
			else
			{
				Answer[0].Real = (-u - Math.Sqrt(D)) / 2.0;
				Answer[1].Real = (-u + Math.Sqrt(D)) / 2.0;
			}
			return Answer;
		}
	}

}
