/*
 * Adds or subtracts a Point2D-derived point, returning a result of type T.
 */
namespace Common.Interfaces.Geometry.Dimensions3D
{
	using global::Common.Geometry;

	public interface IAddSubtractPoint<out T, in TPoint>
		where TPoint : Point2D
	{
		T Add(TPoint pointToAdd);

		T Subtract(TPoint pointToSubtract);
	}
}
