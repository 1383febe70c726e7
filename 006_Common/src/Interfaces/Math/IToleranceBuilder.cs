/*
 * Sets the tolerance either as decimal places or as an absolute value, and returns the builder.
 */
namespace Common.Interfaces.Math
{
	public interface IToleranceBuilder<out TBuilder>
	{
		TBuilder SetDecimalTolerance(int decimalTolerance);

		TBuilder SetTolerance(double tolerance);
	}
}
