/*
 * Returns an intersection of any type, with no Point2D constraint.
 */
namespace Common.Interfaces.Geometry.Intersection
{
	using global::Common.Geometry;

	public interface IGetLineIntersection<out TType>
	{
		TType GetIntersection();
	}
}
