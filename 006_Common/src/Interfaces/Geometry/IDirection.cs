/*
 * Returns a direction of the covariant type T, such as Point2D or Point3D.
 */
namespace Common.Interfaces.Geometry
{
	using global::Common.Geometry;

	public interface IDirection<out T>
	{
		T GetDirection();
	}
}
