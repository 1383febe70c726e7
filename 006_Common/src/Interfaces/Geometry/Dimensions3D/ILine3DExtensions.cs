/*
 * Gives the implementer's 3D line and, through IDirection, its Point3D direction.
 */
namespace Common.Interfaces.Geometry.Dimensions3D
{
	using global::Common.Geometry;

	public interface ILine3DExtensions : IDirection<Point3D>
	{
		Line3D Get3DLine();
	}
}
