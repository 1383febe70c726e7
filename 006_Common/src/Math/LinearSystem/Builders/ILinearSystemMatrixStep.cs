/*
 * First linear system step: supply the two-dimensional matrix, then the vector.
 */
namespace Common.Math.LinearSystem.Builders
{
	public interface ILinearSystemMatrixStep
	{
		ILinearSystemVectorStep WithMatrix(double[,] matrix);
	}
}
