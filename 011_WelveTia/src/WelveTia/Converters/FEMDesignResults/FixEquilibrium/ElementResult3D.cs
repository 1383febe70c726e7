using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace WelveTia.Converters.FEMDesignResults.FixEquilibrium;

/// <summary>
/// One shell element with the edge results that belong to it, taken from the loads of its plane.
/// </summary>
public class ElementResult3D
{
    private readonly IElementDefinition<ICoverMark> element;
    private readonly List<DimensionResult3D> edgeResults;

    public ElementResult3D(IElementDefinition<ICoverMark> element, IEnumerable<DimensionResult3D> loadsOnPlane)
    {
        this.element = element;
        edgeResults = loadsOnPlane.Where(load => load.GetElement() != null && load.GetElementGuid() == element.Element.Guid).ToList();
    }

    public IElementDefinition<ICoverMark> GetElement() => element;

    public IEnumerable<DimensionResult3D> GetEdgeResults() => edgeResults;

    /// <summary>
    /// The largest absolute normal force resultant over the element's edges; 0 with no edges.
    /// </summary>
    public double GetMaximumAbsoluteEdgeNormalForceResultant() =>
        edgeResults.Select(edge => edge.GetMaximumAbsoluteNormalForceResultant()).DefaultIfEmpty(0).Max();
}
