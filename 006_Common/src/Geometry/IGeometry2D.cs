namespace Common.Geometry;

/// <summary>
/// Marks a 2D geometry part (arc, circle, line segment) by its own type.
/// </summary>
public interface IGeometry2D<T>
{
}
