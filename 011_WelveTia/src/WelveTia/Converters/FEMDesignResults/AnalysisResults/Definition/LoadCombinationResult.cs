using System;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;

/// <summary>
/// One load combination of the analysis (file 128): its analysis flags and error codes, one
/// element result per element, and the edge and point results built from them.
/// </summary>
public class LoadCombinationResult
{
    public Guid LoadCombination { get; set; }

    public bool Active { get; set; }
    public bool Crack { get; set; }
    public bool Uplift { get; set; }
    public bool Plastic { get; set; }
    public bool SecondOrder { get; set; }
    public int ImpShape { get; set; }
    public int ConstructionStage { get; set; }
    public bool NonLinearSoil { get; set; }
    public int GroundWater { get; set; }

    /// <summary>
    /// 0 means no error.
    /// </summary>
    public List<int> ErrorCode { get; set; } = new();

    public List<NodeResult> NodeResults { get; set; } = new();

    public List<ElementResult> ElementResults { get; set; } = new();

    /// <summary>
    /// Element results by the guid of the model object they belong to.
    /// </summary>
    public Dictionary<Guid, List<ElementResult>> ElementResultEdges { get; set; } = new();

    public List<EdgeResult> BarEdgeResults { get; set; } = new();
    public List<EdgeResult> LineConnectionEdgeResults { get; set; } = new();
    public List<EdgeResult> LineSupportEdgeResults { get; set; } = new();
    public List<EdgeResult> PointSupportEdgeResults { get; set; } = new();
    public List<PointResult> PointConnectionResults { get; set; } = new();

    public void AddElementResult(ElementResult elementResult)
    {
        if (!ElementResultEdges.TryGetValue(elementResult.Element.ShellBarId, out List<ElementResult> elementResults))
        {
            elementResults = new List<ElementResult>();
            ElementResultEdges.Add(elementResult.Element.ShellBarId, elementResults);
        }

        elementResults.Add(elementResult);
    }
}
