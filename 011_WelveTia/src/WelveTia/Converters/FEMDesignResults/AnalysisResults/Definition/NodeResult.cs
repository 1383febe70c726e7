// ReSharper disable once CheckNamespace
namespace WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;

/// <summary>
/// The displacement of one node in one load combination.
/// </summary>
public class NodeResult
{
    public Node Node { get; set; }

    public Displacement NodeDisplacement { get; set; }
}
