/*
 * Provides the fictitious-bar step of plane export, and that step returns no bars.
 */
using System.Collections.Generic;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.Element;

namespace PREFAB.StruXML.ExportFormat.PlaneExport
{
    public class FictitiousBarFixCoverMomentExport : IFictitiousBarFixCoverMomentExport
    {
        /// <summary>
        /// Ignores its point loads, line loads and elements and returns a new empty list, so
        /// callers always get zero fictitious bars from orthogonal moments.
        /// </summary>
        public IEnumerable<IElementDefinition<IFictitiousBarMark>> GetFictitiousBarsFromOrthogonalMoments(IEnumerable<IPointLoad> pointLoads, IEnumerable<ILineLoad3D> lineLoads,IEnumerable<IElementDefinition<ICoverMark>> elements){
            return new List<IElementDefinition<IFictitiousBarMark>>();
        }
    }
}
