/*
 * First fitting step: x values as an array or a list, followed by y.
 */
namespace Common.Math.Polynomial.Builders.Fitter
{
	using System.Collections.Generic;

	public interface IPolynomialBuilderStepX
	{
		IPolynomialBuilderStepY WithX(params double[] x);

		IPolynomialBuilderStepY WithX(List<double> x);
	}
}
