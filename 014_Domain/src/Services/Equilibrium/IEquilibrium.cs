/*
 * Entry point of the equilibrium check: CheckShells takes the shells as cover-mark definitions and
 * returns the IAddLoads chain through which loads, combinations and anchorages are then added.
 */
using System.Collections.Generic;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace Domain.Services.Equilibrium
{
    public interface IEquilibrium
    {
        IAddLoads CheckShells(IEnumerable<IElementDefinition<ICoverMark>> slabs);
    }
}
