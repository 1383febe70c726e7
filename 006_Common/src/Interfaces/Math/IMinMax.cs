/*
 * Gives the maximum, the minimum and their absolute counterparts for a covariant value type.
 */
namespace Common.Interfaces.Math
{
	public interface IMinMax<out TValue>
	{
		TValue GetMaximum();

		TValue GetMinimum();

		TValue GetAbsoluteMinimum();

		TValue GetAbsoluteMaximum();
	}
}
