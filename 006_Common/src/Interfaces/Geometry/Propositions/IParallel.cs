/*
 * Parallel test with no arguments, so the operands come from the implementer.
 */
namespace Common.Interfaces.Geometry.Propositions
{
	public interface IParallel
	{
		bool IsParallel();
	}
}
