/*
 * Answers which trusses to export for the given shell Guids by always returning a new empty list,
 * whatever Guids are passed.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;

namespace PREFAB.StruXML.ExportFormat.SingleElement
{
    public class TrussExport: ITrussExport
    {
        public List<IElementDefinition<IBarMark>> TrussesToExport(IEnumerable<Guid> shellElementGuids)
        {
            return new List<IElementDefinition<IBarMark>>();
        }
    }
}
