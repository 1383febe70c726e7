using System.Collections.Generic;
using Common.Geometry;
using Domain.Models.Dimension.Axis;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace PREFAB.StruXML.ExportFormat
{
    /// <summary>
    /// Grid lines and planes are taken from the walls, so an empty wall set gives nothing to
    /// export.
    /// </summary>
    public interface IGridLineExport
    {
        /// <summary>
        ///  Orthogonal coordinates of original elements (Keep in mind, that only grid lines located on original building, get an original direction index)
        /// </summary>
        IEnumerable<Plane> OriginalPlanesOrdered(IEnumerable<IElementDefinition<ICoverMark>> walls);

        /// <summary>
        /// Grid lines to be exported
        /// </summary>
        IEnumerable<IGridLine> GridLinesToExport(IEnumerable<IElementDefinition<ICoverMark>> walls);
    }
}
