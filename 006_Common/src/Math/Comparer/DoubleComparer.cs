using System;
using System.Collections.Generic;

namespace Common.Math.Comparer
{
    /// <summary>
    /// Provides a tolerance-based equality comparison for double-precision floating-point numbers.
    /// Overcomes here common issue that equality comparisons using traditional operators are unreliable due to precision errors. 
    /// </summary>
    public sealed class DoubleComparer : IEqualityComparer<double>
    {
        /// <summary>
        /// This field is the default used by the parameterless constructor. The other constructors
        /// replace it.
        /// </summary>
        private readonly double tolerance = System.Math.Pow(10, -6); // Default tolerance: 0.000001

        // ===========================================
        // CONSTRUCTORS
        // ===========================================

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleComparer"/> class using the default tolerance of 10^-6.
        /// This constructor uses the predefined tolerance value for comparing doubles, ensuring moderate precision
        /// suitable for most general-purpose use cases.
        /// </summary>
        public DoubleComparer()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleComparer"/> class with a specified tolerance.
        /// The tolerance is calculated as 10^(-decimalTolerance), allowing comparisons with configurable levels of accuracy.
        /// For example:
        ///     - decimalTolerance = 6 results in a tolerance of 10^-6 (moderate precision).
        ///     - decimalTolerance = 3 results in a tolerance of 10^-3 (lower precision).
        /// </summary>
        /// <param name="decimalTolerance">
        /// The exponent representing the tolerance level in terms of decimal precision.
        /// For instance, a value of 6 means the tolerance is 10^-6.
        /// This value determines how close two numbers must be to be considered equal.
        /// </param>
        public DoubleComparer(int decimalTolerance)
        {
            // Example: decimalTolerance 3 gives 0.001. A negative value gives a tolerance above 1.
            tolerance = System.Math.Pow(10, -decimalTolerance); // Calculate tolerance based on the decimal value
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleComparer"/> class with a specific numeric tolerance.
        /// This constructor allows the user to specify the exact tolerance level in terms of an absolute numeric value.
        /// For example, setting the tolerance to 0.001 will make the comparer consider numbers equal if their difference
        /// does not exceed this value.
        /// </summary>
        /// <param name="tolerance">
        /// The numeric tolerance for comparing doubles. Two numbers are considered equal if the absolute difference
        /// between them is less than or equal to this value. This allows for precise control over how sensitive the
        /// comparisons will be.
        /// </param>
        public DoubleComparer(double tolerance)
        {
            // The value is not checked. With a negative tolerance Equals is always false, and with
            // zero it is exact equality.
            this.tolerance = tolerance;
        }

        // ===========================================
        // PUBLIC METHODS
        // ===========================================

        /// <summary>
        /// Determines whether two double-precision floating-point values are equal 
        /// based on the configured tolerance.
        /// </summary>
        /// <param name="value1">The first value to compare.</param>
        /// <param name="value2">The second value to compare.</param>
        /// <returns>
        /// <c>true</c> if the difference between the values is within the tolerance level; 
        /// otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(double value1, double value2)
        {
            // The test is inclusive. With a tolerance of 0.001, values 1.000 and 1.001 compare
            // equal, within floating-point rounding of the difference. The relation is not
            // transitive, so chains of values each within tolerance of the next can end outside
            // it.
            return System.Math.Abs(value1 - value2) <= tolerance;
        }

        /// <summary>
        /// Generates a hash code for a double-precision floating-point number.
        /// Ensures that numbers considered equal (within tolerance) produce the same hash code.
        /// </summary>
        /// <param name="value">The value for which to generate the hash code.</param>
        /// <returns>
        /// An integer hash code that is consistent for values within the tolerance range.
        /// </returns>
        public int GetHashCode(double value)
        {
            // Negative values are handled on their absolute value and the sign is added back at
            // the end, so the hash is symmetric around zero.
            double decimalValue = System.Math.Abs(value);

            // Return zero for extremely small values to avoid floating-point rounding issues.
            if (decimalValue < tolerance / 10)
            {
                // Values below a tenth of the tolerance all hash to zero, matching Equals for
                // values near zero.
                return 0;
            }

            // Handle NaN values by returning a consistent hash code of 0.
            if (double.IsNaN(value))
            {
                return 0;
            }

            // Handle infinite values by returning their hash code directly.
            if (double.IsInfinity(value))
            {
                return value.GetHashCode();
            }

            // All finite values share one bucket. Equality within tolerance is not transitive, so
            // any finer bucketing would split some pair of values that compare equal.
            long longValue = 0;

            // Handle negative numbers by flipping the sign of the hash.
            if (value < 0)
            {
                longValue = -longValue;
            }

            // Return the hash code of the scaled long value.
            return longValue.GetHashCode();
        }
    }
}
