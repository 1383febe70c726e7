/*
 * Provides two tolerance helpers. One is a base class whose setters store a tolerance and return a
 * builder object supplied by its subclass; the other is a wrapper that passes the chosen tolerance
 * to an ICalculate and returns its result. Every ToleranceBuilder overload ends in one Calculate
 * call.
 */
using System;
using Common.Interfaces;

namespace Common.Implementations.Builders
{
    public class Tolerance<TBuilder> : Common.Interfaces.Math.IToleranceBuilder<TBuilder>
    {
        private TBuilder builder;

        protected void SetBuilder(TBuilder inputBuilder)
        {
            builder = inputBuilder;
        }

        /// <summary>
        /// Decimal places map to 10^-n, so 3 gives 0.001. If SetBuilder was never called, this
        /// returns the default value of TBuilder.
        /// </summary>
        public TBuilder SetDecimalTolerance(int decimalTolerance)
        {
            ToleranceValue = System.Math.Pow(10, -decimalTolerance);
            return builder;
        }

        public TBuilder SetTolerance(double tolerance)
        {
            ToleranceValue = tolerance;
            return builder;
        }

        /// <summary>
        /// Defaults to 1e-6, the same value ToleranceDefault uses below.
        /// </summary>
        protected double ToleranceValue = System.Math.Pow(10, -6);
    }

    public sealed class ToleranceBuilder<TReturn> : IToleranceBuilder<TReturn>
    {
        private readonly ICalculate<TReturn> builder;

        public ToleranceBuilder(ICalculate<TReturn> builder)
        {
            this.builder = builder;
        }

        public TReturn ToleranceDefault()
        {
            return Tolerance(System.Math.Pow(10, -6));
        }

        public TReturn Tolerance(int decimalTolerance)
        {
             return Tolerance(System.Math.Pow(10, -decimalTolerance));
        }

        public TReturn Tolerance(double tolerance)
        {
            return builder.Calculate(tolerance);
        }
    }
}
