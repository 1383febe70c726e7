/*
 * Equality test with no arguments, so the compared values come from the implementer.
 */
namespace Common.Interfaces.Geometry.Propositions
{
	public interface IEqual
	{
		bool IsEqual();
	}
}
