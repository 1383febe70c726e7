/*
 * Supplies the support export's element Guids to ignore by returning a new empty list, so nothing
 * is ignored for any element.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace PREFAB.StruXML.ExportFormat.SingleElement
{
    public class LineSupportExport : ISupportGuidStruXMLExport
    {
        public List<Guid> GetElementGuidsToIgnore(Guid elementGuid, IEnumerable<IElementDefinition<ICoverMark>> shells)
        {
            return new List<Guid>();
        }
    }
}
