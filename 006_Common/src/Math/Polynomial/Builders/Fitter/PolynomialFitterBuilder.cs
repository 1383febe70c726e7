/*
 * Collects sample x values, matching y values, a polynomial degree and a domain through chained
 * steps, then fits a polynomial in Solve. The step interfaces fix the call order: WithX, WithY,
 * WithDegree, then either UseXRangeAsDomain or WithDomain. Solve hands x, y and degree to
 * LeastSquaresFitter and wraps its result, with the stored domain, in a Polynomial.
 */
using Common.Math.Builders;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Math.Polynomial.Builders.Fitter
{
    /// <summary>
    /// Implements a fluent builder for polynomial fitting operations.
    /// </summary>
    internal class PolynomialFitterBuilder : IPolynomialBuilderStepX, IPolynomialBuilderStepY, IPolynomialBuilderStepDegree, IPolynomialDomain, ISolver<Polynomial>
    {
        /// <summary>
        /// The domain bounds x1 and x2 only label the resulting Polynomial; they do not filter the
        /// samples given to the fitter.
        /// </summary>
        private double[] x;
        private double x1;
        private double x2;
        private double[] y;
        private int degree;

        public IPolynomialBuilderStepY WithX(params double[] x)
        {
            this.x = x ?? throw new ArgumentNullException(nameof(x));
            return this;
        }

        public IPolynomialBuilderStepY WithX(List<double> x)
        {
            this.x = x.ToArray();
            return this;
        }

        public IPolynomialBuilderStepDegree WithY(double[] y)
        {
            if (y == null)
            {
                throw new ArgumentNullException(nameof(y));
            }
            // This reads x.Length, so WithX must run first or this line throws
            // NullReferenceException.
            if (y.Length != x.Length)
            {
                throw new ArgumentException("Length of y must match length of x.");
            }
            this.y = y;
            return this;
        }

        public IPolynomialBuilderStepDegree WithY(List<double> y)
        {
            this.y = y.ToArray();
            return this;
        }

        public IPolynomialDomain WithDegree(int degree)
        {
            if (degree < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(degree), "Degree must be non-negative.");
            }
            this.degree = degree;
            return this;
        }

        public ISolver<Polynomial> UseXRangeAsDomain()
        {
            // Example: x = {2, -1, 5} gives the domain [-1, 5]. An empty x makes Min throw
            // InvalidOperationException.
            x1 = x.Min();
            x2 = x.Max();
            
            return this;
        }

        public ISolver<Polynomial> WithDomain(double start, double end)
        {
            // The bounds are stored as given, and start is not checked to be below end.
            x1 = start;
            x2 = end;

            return this;
        }

        public Polynomial Solve()
        {
            LeastSquaresFitter fitter = new LeastSquaresFitter(x, y, degree);
            return new Polynomial(fitter.Solve(), x1, x2);
        }
    }
}
