/*
 * Gives the implementer's 2D line together with a Point2D direction.
 */
namespace Common.Interfaces.Geometry
{
	using global::Common.Geometry;

	public interface ILine2DExtensions : IDirection<Point2D>
	{
		Line2D GetLine();
	}
}
