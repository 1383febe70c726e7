/*
 * Final step that returns the output for a default, decimal or absolute tolerance.
 */
namespace Common.Interfaces
{
	public interface IToleranceBuilder<out TLIneOutput>
	{
		TLIneOutput ToleranceDefault();

		TLIneOutput Tolerance(int decimalTolerance);

		TLIneOutput Tolerance(double tolerance);
	}
}
