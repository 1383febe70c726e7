using System;
using System.Collections.Generic;
using WelveTia.Converters.FEMDesignResults.AnalysisResults.Enums;

// ReSharper disable once CheckNamespace
namespace WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;

/// <summary>
/// One finite element of the analysis model: its nodes (file 104), its type (file 105) and the
/// guid of the structural object it belongs to (file 155), which the loader later maps to a
/// model element and, for line connections, to the edge index.
/// </summary>
public class Element
{
    public List<int> SerialNumberOfNodeList { get; set; } = new();

    public ElementType ElementType { get; set; }

    public Guid ShellBarId { get; set; }

    public int EdgeIndex { get; set; }

    /// <summary>
    /// Trusses count as bars and fictious shells as shells, as in ResultAnalysis.NumberOfElements.
    /// </summary>
    public bool IsElementOfType(ElementType elementType)
    {
        return ElementType == elementType ||
               elementType == ElementType.Bar && ElementType == ElementType.Truss ||
               elementType == ElementType.Shell && ElementType == ElementType.FictiousShell;
    }
}
