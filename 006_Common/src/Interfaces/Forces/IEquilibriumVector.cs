/*
 * Gives a resultant vector and a moment about a chosen point, both as Point3D.
 */
namespace Common.Interfaces.Forces
{
	using global::Common.Geometry;

	public interface IEquilibriumVector
	{
		Point3D GetMomentAroundPoint(Point3D momentAround);

		Point3D GetResultantVector();
	}
}
