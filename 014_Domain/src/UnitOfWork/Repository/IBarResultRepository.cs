/*
 * Declares read access to FEM results on bar elements, addressed by element Guid, load combination
 * Guid and line index. Queries narrow step by step: all results on one or many elements, then
 * those within one load combination, then a single IFEMResult at one line index. Besides raw
 * IFEMResult sequences, the interface offers ILineResult reactions along a bar axis or at a plane
 * cut, node counts and node placements per element, and maximum-value selectors over chosen
 * elements, optionally limited to chosen load combinations.
 */
using System.Collections.Generic;
using Common.Geometry;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.Models.Dimension.DimensionResult.Maximum.Bar;
using Domain.Models.Dimension.FEMResult;
using Domain.Services.Element;
using Domain.UnitOfWork.Repository.ElementTypes;
using Domain.Models.Dimension.Mark.Bars;

namespace Domain.UnitOfWork.Repository
{
    public interface IBarResultRepository : IRepository<IFEMResult>
    {
        int GetNodeCount(System.Guid elementGuid);
        IEnumerable<double> GetNodePlacements(System.Guid elementGuid);
        IEnumerable<IFEMResult> GetAllResultOnElement(System.Guid elementGuid);
        IEnumerable<IFEMResult> GetAllResultOnElements(IEnumerable<System.Guid> elementsGuid);

        IEnumerable<IFEMResult> GetAllResultOnElements(IEnumerable<System.Guid> elementsGuid,
            IEnumerable<System.Guid> loadCombinationGuids);

        IEnumerable<IFEMResult> GetAllResultWithinLoadCombinationElement(System.Guid selectedLoadCombinationGuid,
            System.Guid elementGuid);

        IEnumerable<IFEMResult> GetBarReactionsAlongAxis(IEnumerable<System.Guid> elementsGuid);

        IEnumerable<IFEMResult> GetBarReactionsAlongAxis(System.Guid elementGuid);

        IEnumerable<ILineResult> GetBarReactionsAlongAxis(System.Guid loadCombinationGuid, System.Guid elementGuid);

        /// <summary>
        /// Takes the bar's element definition rather than a Guid, together with a
        /// Common.Geometry.Plane. It yields one ILineResult for that load combination, not a
        /// sequence.
        /// </summary>
        ILineResult GetBarReactionAtPlaneIntersection(System.Guid loadCombinationGuid,
            IElementDefinition<IBarLocationMark> bar, Common.Geometry.Plane plane);

        IFEMResult GetAllResultWithinLoadCombinationElementAndLineIndex(System.Guid loadCombinationGuid,
            System.Guid elementGuid, int lineIndex);

        IElementsResultValueSelector<IBarElementResultValueSelector, IFEMResult>
            GetMaximumResult(IEnumerable<System.Guid> elementGuids);

        IElementsResultValueSelector<IBarElementResultValueSelector, IFEMResult> GetMaximumResult(
            IEnumerable<System.Guid> elementGuids, IEnumerable<System.Guid> loadCombinationGuids);
    }
}
