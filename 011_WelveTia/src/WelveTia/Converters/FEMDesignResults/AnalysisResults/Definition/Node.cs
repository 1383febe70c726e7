using Common.Geometry;

// ReSharper disable once CheckNamespace
namespace WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;

/// <summary>
/// One node of the analysis model (a line of file 102), in global coordinates. Elements name their
/// nodes by 1-based serial number, so node n is Nodes[n - 1].
/// </summary>
public class Node
{
    public Point3D Point { get; set; }
}
