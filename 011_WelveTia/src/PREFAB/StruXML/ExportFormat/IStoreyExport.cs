/*
 * Derives the storeys to export from a list of cover-mark walls.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Storey;
using Domain.Services.Element;

namespace PREFAB.StruXML.ExportFormat
{
    public interface IStoreyExport
    {
        IEnumerable<IStorey> GetStoreys(IList<IElementDefinition<ICoverMark>> walls);
    }
}
