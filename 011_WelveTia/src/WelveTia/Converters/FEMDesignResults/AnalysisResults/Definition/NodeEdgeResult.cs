// ReSharper disable once CheckNamespace
namespace WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;

/// <summary>
/// The force at one node along an edge, X being the node's distance from the edge's start.
/// </summary>
public class NodeEdgeResult
{
    public double X { get; set; }

    public InternalForce InternalForce { get; set; } = new InternalForce();

    public Node Node { get; set; }
}
