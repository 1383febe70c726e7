/*
 * Contract that adjusts point loads to the cover elements they are assigned to, returning the
 * adjusted point loads as a sequence.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace Domain.Converter.StruXML.Loads
{
    public interface IPointLoadAdjustmentService
    {
        IEnumerable<IPointLoad> AdjustPointLoadsToAssignedStructure(IEnumerable<IPointLoad> pointLoads, IEnumerable<IElementDefinition<ICoverMark>> elements);
    }
}
