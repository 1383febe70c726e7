/*
 * Adds a 2D line segment on top of the line and its direction.
 */
namespace Common.Interfaces.Geometry
{
	using global::Common.Geometry;

	public interface ILineSegment2DExtension : ILine2DExtensions, IDirection<Point2D>
	{
		LineSegment2D GetLineSegment();
	}
}
