/*
 * On-plane test with no arguments, so the operands come from the implementer.
 */
namespace Common.Interfaces.Geometry.Propositions
{
	using global::Common.Geometry;

	public interface IIsOnPlane
	{
		bool IsOnPlane();
	}
}
