/*
 * Adds or subtracts a point derived from Point2D and returns a result of type T.
 */
namespace Fluent.StruXML.Geometry
{
    public interface IAddSubtractPoint<out T, in TPoint> where TPoint : Point2D
    {
        T Add(TPoint point);

        T Subtract(TPoint point);
    }
}
