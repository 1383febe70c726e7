namespace Common.Geometry;

/// <summary>
/// Marks a straight 2D line kind (line, ray, segment) by its own type and its 3D counterpart.
/// </summary>
public interface ILine2D<T, T3D>
{
}
