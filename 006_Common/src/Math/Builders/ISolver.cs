/*
 * Last builder step, which solves and returns a result of type T.
 */
namespace Common.Math.Builders
{
	public interface ISolver<out T>
	{
		T Solve();
	}
}
