namespace Common.Math.Polynomial.Builders
{
    /// <summary>
    /// Default implementation of ICoefficientBuilder, IFromBuilder, and IToBuilder.
    /// </summary>
    internal class PolynomialDefaultBuilder : ICoefficientBuilder, IFromBuilder, IToBuilder
    {
        /// <summary>
        /// The fields stay unset until each step runs. The step interfaces force the order
        /// Coefficients, From, To.
        /// </summary>
        private double[] coefficients;
        private double to;
        private double from;

        /// <summary>
        /// Sets the coefficients for the polynomial.
        /// </summary>
        /// <param name="inputCoefficients">An array of polynomial coefficients.</param>
        /// <returns>The builder for step chaining.</returns>
        public IFromBuilder Coefficients(params double[] inputCoefficients)
        {
            // The array is stored as given, not copied, so later changes by the caller reach this
            // builder.
            this.coefficients = inputCoefficients;
            return this;
        }

        /// <summary>
        /// Sets the starting value for the domain.
        /// </summary>
        /// <param name="inputFrom">The minimum value for the domain.</param>
        /// <returns>The builder for step chaining.</returns>
        public IToBuilder From(double inputFrom)
        {
            from = inputFrom;
            return this;
        }

        /// <summary>
        /// Sets the ending value for the domain.
        /// </summary>
        /// <param name="inputTo">The maximum value for the domain.</param>
        /// <returns>The constructed polynomial.</returns>
        public Polynomial To(double inputTo)
        {
            to = inputTo;
            // A new Polynomial is created on each call, taking the current coefficients and the
            // domain from From and this To.
            return new Polynomial(coefficients, from, to);
        }
    }
}
