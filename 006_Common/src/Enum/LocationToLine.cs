// ReSharper disable once CheckNamespace
namespace Common.Enum;

/// <summary>
/// Location to line regardless to point of view.
/// </summary>
public enum LocationToLine
{
    /// <summary>
    /// Left and Right hold whatever the viewpoint; OnLine covers points on the line itself.
    /// </summary>
    Left,
    Right,
    OnLine
}
