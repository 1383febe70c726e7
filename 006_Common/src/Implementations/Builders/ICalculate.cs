/*
 * Computes a result from a tolerance, or returns a tolerance builder that yields it.
 */
namespace Common.Implementations.Builders
{
	using Common.Interfaces;

	public interface ICalculate<out TReturn>
	{
		IToleranceBuilder<TReturn> InitializeToleranceBuilder();

		TReturn Calculate(double tolerance);
	}
}
