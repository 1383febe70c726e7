/*
 * Reads loads for the selection: the load combination and its load cases, point, line and surface
 * loads, 2D line loads and moments relative to an axis, and a self-weight partial coefficient. The
 * parameterless queries name no combination or location, so they rely on selector state such as a
 * combination given through ISetLoadBuilder.LoadCombination. The Guid overloads narrow point and
 * line loads to one element, and AnyLoads gives a yes/no check.
 */
using Common.InversionOfControl.FluentAPI;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.Rotation2D.Loads.Line;
using System;
using System.Collections.Generic;

namespace Domain.Services.Selector.Loads
{
    public interface IGetLoadBuilder : IFluentInterface
    {
        ILoadCombination LoadCombination();
        IEnumerable<ILoadCombinationLoadCase> LoadCasesInLoadCombination();
        IEnumerable<IPointLoad> PointLoads();
        string GetPointLoadReference(IPointLoad pointLoad);
        IEnumerable<IPointLoad> PointLoads(Guid elementGuid);
        IEnumerable<ILineLoad3D> LineLoads();
        IEnumerable<ILineLoad3D> LineLoads(Guid elementGuid);
        IEnumerable<NormalLineLoad2D> LineLoadsNormalToAxis();
        IEnumerable<LoadParallelToLine2D> LineLoads2DParallelToAxis();
        IEnumerable<LoadParallelToLine2D> LineMoments2DParallelToAxis();
        IEnumerable<ISurfaceLoad3D> SurfaceLoads();
        double GetSelfWeightPartialCoefficient();
        bool AnyLoads();
    }
}
