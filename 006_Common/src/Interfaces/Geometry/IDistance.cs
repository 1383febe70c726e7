/*
 * Measures the distance to a point of type Point2D or a derived type.
 */
namespace Common.Interfaces.Geometry
{
	using global::Common.Geometry;

	public interface IDistance<in T>
		where T : Point2D
	{
		double DistanceToPoint(T point);
	}
}
