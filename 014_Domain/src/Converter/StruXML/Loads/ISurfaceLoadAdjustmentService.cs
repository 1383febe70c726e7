/*
 * Adjusts surface loads to their assigned cover elements; the output is ILineLoad3D, not surface
 * loads, so results join the line-load data.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace Domain.Converter.StruXML.Loads
{
    public interface ISurfaceLoadAdjustmentService
    {
        IEnumerable<ILineLoad3D> AdjustSurfaceLoadsToAssignedStructure(IEnumerable<ISurfaceLoad3D> surfaceLoads, IEnumerable<IElementDefinition<ICoverMark>> elements);
    }
}
