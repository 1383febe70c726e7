using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace WelveTia.Services.Reactions
{
    /// <summary>
    /// The node reactions of a bar along its axis for one load combination, as the bar result
    /// repository gives them (start node, joined interior nodes, end node).
    /// </summary>
    public class GetBarReactions
    {
        private readonly IUnitOfWork unitOfWork;

        public GetBarReactions(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// All node reactions of the bar; none when the bar has no result in the combination.
        /// </summary>
        public IEnumerable<ILineResult> GetAllReactions(IElementDefinition<IBarLocationMark> bar, Guid loadCombinationGuid)
        {
            return unitOfWork.BarResultRepository.GetBarReactionsAlongAxis(loadCombinationGuid, bar.Element.Guid)
                   ?? Enumerable.Empty<ILineResult>();
        }

        /// <summary>
        /// The reaction at the node lying at the given point, found by its distance from the bar's
        /// start (within 1e-6, as the repository's plane intersection does); null when no node is there.
        /// </summary>
        public ILineResult GetResult(IElementDefinition<IBarLocationMark> bar, Point3D point, Guid loadCombinationGuid)
        {
            double length = new Point3D(bar.Element.Placement, point).GetLength();
            return GetAllReactions(bar, loadCombinationGuid)
                .FirstOrDefault(x => Math.Abs(x.Placement - length) < Math.Pow(10, -6));
        }
    }
}
