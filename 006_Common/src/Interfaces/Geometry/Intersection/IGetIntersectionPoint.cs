/*
 * Returns a Point2D-derived intersection and, through IIsIntersecting, whether one exists.
 */
namespace Common.Interfaces.Geometry.Intersection
{
	using global::Common.Geometry;

	public interface IGetIntersectionPoint<out TType> : IIsIntersecting
		where TType : Point2D
	{
		TType GetIntersection();
	}
}
