/*
 * Last fitting choice: use the x range or explicit bounds as the domain, then solve.
 */
namespace Common.Math.Polynomial.Builders.Fitter
{
	using Common.Math.Builders;

	public interface IPolynomialDomain
	{
		ISolver<Polynomial> UseXRangeAsDomain();

		ISolver<Polynomial> WithDomain(double start, double end);
	}
}
