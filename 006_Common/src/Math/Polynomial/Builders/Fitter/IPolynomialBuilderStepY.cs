/*
 * Second fitting step: y values as an array or a list, followed by the degree.
 */
namespace Common.Math.Polynomial.Builders.Fitter
{
	using System.Collections.Generic;

	public interface IPolynomialBuilderStepY
	{
		IPolynomialBuilderStepDegree WithY(params double[] y);

		IPolynomialBuilderStepDegree WithY(List<double> y);
	}
}
