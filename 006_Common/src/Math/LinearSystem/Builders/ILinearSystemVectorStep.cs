/*
 * Second step: supply the vector, after which Solve yields a double array.
 */
namespace Common.Math.LinearSystem.Builders
{
	using Common.Math.Builders;

	public interface ILinearSystemVectorStep
	{
		ISolver<double[]> WithVector(double[] vector);
	}
}
