/*
 * Adds a 3D line segment on top of the 3D line and its direction.
 */
namespace Common.Interfaces.Geometry.Dimensions3D
{
	using global::Common.Geometry;

	public interface ILineSegment3DExtension : ILine3DExtensions, IDirection<Point3D>
	{
		LineSegment3D Get3DLineSegment();
	}
}
