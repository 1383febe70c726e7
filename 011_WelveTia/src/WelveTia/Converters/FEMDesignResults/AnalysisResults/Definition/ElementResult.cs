using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;

/// <summary>
/// The results of one element in one load combination: one force and one displacement per node,
/// in the order of the element's SerialNumberOfNodeList.
/// </summary>
public class ElementResult
{
    public Element Element { get; set; }

    public List<InternalForce> ShearForces { get; set; } = new();

    public List<Displacement> Displacements { get; set; } = new();
}
