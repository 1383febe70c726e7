/*
 * Static entry points that return new builders: either a fitter builder that starts from x values,
 * or a polynomial builder that starts from coefficients.
 */
using Common.Math.Polynomial.Builders;
using Common.Math.Polynomial.Builders.Fitter;

namespace Common.Math.Polynomial {
	public class PolynomialBuilder {
		public static IPolynomialBuilderStepX CreatePolynomialFitter() {
			return new PolynomialFitterBuilder();
		}

		public static ICoefficientBuilder CreatePolynomial() {
			return new PolynomialDefaultBuilder();
		}
	}
}
