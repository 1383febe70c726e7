/*
 * Rounds to a default or a given number of decimals and returns T.
 */
namespace Common.Interfaces.Math
{
	public interface IRound<out T>
	{
		T Round();

		T Round(int decimalTolerance);
	}
}
