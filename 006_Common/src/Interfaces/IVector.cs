/*
 * Start and end points of a Point2D type, which can be read and set separately.
 */
namespace Common.Interfaces
{
	using global::Common.Geometry;

	public interface IVector<T>
		where T : Point2D
	{
		T GetStartPoint();

		T GetEndPoint();

		void SetStartPoint(T startPoint);

		void SetEndPoint(T endPoint);
	}
}
