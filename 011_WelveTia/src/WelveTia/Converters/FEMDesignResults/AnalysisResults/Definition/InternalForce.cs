using Common.Geometry;

// ReSharper disable once CheckNamespace
namespace WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;

/// <summary>
/// Force and moment at one node of an element, in the element's local directions as the analysis
/// program writes them.
/// </summary>
public class InternalForce
{
    public Point3D Force { get; set; } = new Point3D();

    public Point3D Moment { get; set; } = new Point3D();
}
