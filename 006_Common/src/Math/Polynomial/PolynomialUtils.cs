namespace Common.Math.Polynomial
{
    public static class PolynomialUtils
    {
        /// <summary>
        /// Shifts a polynomial horizontally by expanding each x^n term
        /// binomially to produce a new polynomial function.
        /// </summary>
        public static double[] ParallelMove(double[] coefficients, double horizontalShift)
        {
            // Coefficients are indexed by power: coefficients[i] multiplies x^i, so the result
            // keeps the same length and order.
            int n = coefficients.Length - 1;
            double[] newCoeffs = new double[coefficients.Length];

            for (int i = 0; i <= n; i++)
            {
                // Zero terms add nothing after expansion, so skipping them only saves work.
                if (coefficients[i] == 0)
                    continue;

                // Expand (x - horizontalShift)^i and add to new coefficients.
                double[] expanded = BinomialExpand(coefficients[i], i, -horizontalShift);
                for (int j = 0; j < expanded.Length; j++)
                {
                    newCoeffs[j] += expanded[j];
                }
            }
            return newCoeffs;
        }

        /// <summary>
        /// Expands coefficient * x^power by replacing x with (x + shift) 
        /// and applying the binomial theorem.
        /// </summary>
        private static double[] BinomialExpand(double coefficient, int power, double shift)
        {
            double[] result = new double[power + 1];
            for (int k = 0; k <= power; k++)
            {
                double binomCoeff = BinomialCoefficient(power, k);
                // Term k holds C(power,k) * shift^(power-k) at x^k. Example: power 2, shift -1
                // gives 1, -2, 1 for k = 0, 1, 2.
                result[k] = coefficient * binomCoeff * System.Math.Pow(shift, power - k);
            }
            return result;
        }

        /// <summary>
        /// Calculates the binomial coefficient "n choose k".
        /// </summary>
        private static double BinomialCoefficient(int n, int k)
        {
            if (k < 0 || k > n)
                return 0.0;
            if (k == 0 || k == n)
                return 1.0;

            // The multiply and divide alternate so each partial result is itself a binomial
            // coefficient, which keeps the values small. Example: C(4,2) goes 3/1 = 3, then 3*4/2
            // = 6.
            double result = 1.0;
            for (int i = 1; i <= k; i++)
            {
                result *= (n - (k - i));
                result /= i;
            }
            return result;
        }
    }
}
