/*
 * Treats doubles as equal when they differ by at most a tolerance, which is 10^-6 unless given as
 * decimals or as a value.
 */
using System;
using System.Collections.Generic;

namespace FluentPDF.EqualityComparer
{
	public sealed class DoubleComparer : IEqualityComparer<double>
	{

		private readonly double tolerance = Math.Pow(10, -6);

		public DoubleComparer()
		{
		}

		public DoubleComparer(int decimalTolerance)
		{
			this.tolerance = Math.Pow(10, -decimalTolerance);
		}


		public DoubleComparer(double tolerance)
		{
			this.tolerance = tolerance;
		}

		// Equals method
		public bool Equals(double value1, double value2)
		{
			
            return (Math.Abs(value1 - value2) <= tolerance);
        }

		// GetHashCode method
		public int GetHashCode(double value)
		{
			// The hash counts the value in tolerance units, divides by ten and rounds. At 10^-6,
			// 1.0000004 and 1.0000006 both hash from 100000.
			return ((long)Math.Round(Math.Round(value / tolerance) / 10))
				.GetHashCode();
		}
	}

}
