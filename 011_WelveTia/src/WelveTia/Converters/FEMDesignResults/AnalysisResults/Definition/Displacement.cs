using Common.Geometry;

// ReSharper disable once CheckNamespace
namespace WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;

/// <summary>
/// Translation and rotation of one node.
/// </summary>
public class Displacement
{
    public Point3D Translation { get; set; } = new Point3D();

    public Point3D Rotation { get; set; } = new Point3D();
}
