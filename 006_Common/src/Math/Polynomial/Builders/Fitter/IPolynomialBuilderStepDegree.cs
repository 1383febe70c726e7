/*
 * Fitting step that chooses the polynomial degree, then leads on to the domain.
 */
namespace Common.Math.Polynomial.Builders.Fitter
{
	public interface IPolynomialBuilderStepDegree
	{
		IPolynomialDomain WithDegree(int degree);
	}
}
