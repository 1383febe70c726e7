/*
 * Returns the guids of all shells except those matching elementGuid, in input order, keeping
 * duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace PREFAB.StruXML.ExportFormat.Custom
{
    public class LineSupportExport : ISupportGuidStruXMLExport
    {
        public List<Guid> GetElementGuidsToIgnore(Guid elementGuid, IEnumerable<IElementDefinition<ICoverMark>> shells)
        {
            return shells.Where(x => x.Element.Guid != elementGuid).Select(x => x.Element.Guid).ToList();
        }
    }
}
