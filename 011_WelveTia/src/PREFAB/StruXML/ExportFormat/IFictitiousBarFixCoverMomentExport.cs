/*
 * Takes point loads, line loads and cover elements and returns fictitious bar definitions, which
 * the summary describes as fixing the cover moment from orthogonal moments. All three inputs are
 * passed together as sequences.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Services.Element;

namespace PREFAB.StruXML.ExportFormat
{
    public interface IFictitiousBarFixCoverMomentExport
    {
        /// <summary>
        /// Fix the cover moment with fictitious bars.
        /// </summary>
        IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarsFromOrthogonalMoments(
          IEnumerable<IPointLoad> pointLoads,
          IEnumerable<ILineLoad3D> lineLoads,
          IEnumerable<IElementDefinition<ICoverMark>> elements);
    }
}
