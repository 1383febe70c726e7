/*
 * Adjusts 3D line loads to their assigned cover elements, in bulk or one load at a time. The
 * single-load form returns a sequence, so one load may come back as any number of loads.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace Domain.Converter.StruXML.Loads
{
    public interface ILineLoadAdjustmentService
    {
        IEnumerable<ILineLoad3D> AdjustLineLoadsToAssignedStructure(IEnumerable<ILineLoad3D> lineLoads, IEnumerable<IElementDefinition<ICoverMark>> elements);

        IEnumerable<ILineLoad3D> AdjustLineLoadToAssignedStructure(ILineLoad3D lineLoad, IElementDefinition<ICoverMark> assignedElement);
    }
}
