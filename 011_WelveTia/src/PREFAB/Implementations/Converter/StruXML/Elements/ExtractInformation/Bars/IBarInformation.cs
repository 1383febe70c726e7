/*
 * Adds the getters a bar needs to the edge mark contract: bar part, eccentricity, complex section
 * and composite references as strings, one end condition per end, and compression and tension
 * plastic limits.
 */
using Common.Geometry;
using Domain.Models.Dimension.EndConditions;
using Domain.Models.Dimension.Mark.Bars.Truss;
using PribeDex.Interop.StruXml.Data;
using System.Collections.Generic;

namespace PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Bars;

public interface IBarInformation : IEdgeMarkInformation
{
    Bar_part_type GetBarPart();
    Eccentricity_type GetEccentricity();
    string GetComplexSection();
    string GetComplexComposite();
    IEndCondition GetStartEndCondition();
    IEndCondition GetEndEndCondition();
    IList<ITrussPlasticLimit> GetCompressionLimits();
    IList<ITrussPlasticLimit> GetTensionLimits();
}
