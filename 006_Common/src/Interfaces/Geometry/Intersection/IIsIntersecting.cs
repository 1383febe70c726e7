/*
 * Intersection test with no arguments, so the operands must come from the implementer.
 */
namespace Common.Interfaces.Geometry.Intersection
{
	using global::Common.Geometry;

	public interface IIsIntersecting
	{
		bool IsIntersecting();
	}
}
