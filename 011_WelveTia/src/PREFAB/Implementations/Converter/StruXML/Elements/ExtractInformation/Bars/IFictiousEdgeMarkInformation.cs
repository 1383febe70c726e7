/*
 * Adds to the edge mark contract the plain values AE, I1E, I2E, ItG and unit mass, an end
 * condition for each end, a truss flag, and the compression and tension limit lists.
 */
using Common.Geometry;
using Domain.Models.Dimension.EndConditions;
using Domain.Models.Dimension.Mark.Bars.Truss;
using System.Collections.Generic;

namespace PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Bars;

public interface IFictiousEdgeMarkInformation: IEdgeMarkInformation
{
    double GetAE();
    double GetI1E();
    double GetI2E();
    double GetItG();
    double GetUnitMass();
    IEndCondition GetStartEndCondition();
    IEndCondition GetEndEndCondition();
    bool IsTruss();
    IList<ITrussPlasticLimit> GetCompressionLimits();
    IList<ITrussPlasticLimit> GetTensionLimits();
}
