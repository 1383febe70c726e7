// Used for geometries that has a 'center'.

// ReSharper disable once CheckNamespace
namespace Common.Geometry.Common;

/// <summary>
/// For shapes that have a centre.
/// </summary>
public interface ICenter<out T>
{
    T GetCenter();
}
