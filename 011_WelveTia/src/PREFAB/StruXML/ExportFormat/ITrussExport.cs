using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;

namespace PREFAB.StruXML.ExportFormat
{
    /// <summary>
    /// The trusses are chosen from the shells given, so only trusses tied to those shells are
    /// exported.
    /// </summary>
    public interface ITrussExport
    {
        /// <summary>
        ///   Gets the trusses that are to be exported.
        /// </summary>
        List<IElementDefinition<IBarMark>> TrussesToExport(IEnumerable<Guid> shellElementGuids);
    }
}
