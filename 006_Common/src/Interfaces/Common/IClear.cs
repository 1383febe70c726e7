/*
 * Clears state and returns a builder, so calls can keep chaining.
 */
namespace Common.Interfaces.Common
{
	public interface IClear<out TBuilder>
	{
		TBuilder Clear();
	}
}
