/*
 * Given one element guid and a set of shells, returns the guids of elements to ignore, as a list.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Storey;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;

namespace PREFAB.StruXML.ExportFormat
{
    public interface ISupportGuidStruXMLExport
    {
        List<Guid> GetElementGuidsToIgnore(Guid elementGuid, IEnumerable<IElementDefinition<ICoverMark>> shells);
    }
}
