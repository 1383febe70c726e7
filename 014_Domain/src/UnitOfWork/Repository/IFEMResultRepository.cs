/*
 * Declares FEM result queries per element, narrowed first by load combination and then by line
 * index. It also declares bar reactions along an axis or where a plane cuts the bar. The two
 * reaction methods have the same signatures as in IBarResultRepository, while the other query
 * names carry FEM in them.
 */
using Domain.Models.Dimension.FEMResult;
using System.Collections.Generic;
using Domain.Services.Element;
using Common.Geometry;
using Domain.Models.Dimension.Mark.Bars;

namespace Domain.UnitOfWork.Repository
{
    public interface IFEMResultRepository : IRepository<IFEMResult>
    {
        IEnumerable<IFEMResult> GetAllFEMResultOnElements(IEnumerable<System.Guid> elementGuids);

        IEnumerable<IFEMResult> GetAllFEMResultOnElement(System.Guid elementGuid);

        IEnumerable<IFEMResult> GetAllFEMResultWithinLoadCombinationElement(System.Guid loadCombinationGuid,
            System.Guid elementGuid);


        IEnumerable<ILineResult> GetBarReactionsAlongAxis(System.Guid loadCombinationGuid, System.Guid elementGuid);

        ILineResult GetBarReactionAtPlaneIntersection(System.Guid loadCombinationGuid,
            IElementDefinition<IBarLocationMark> bar, Plane plane);

        IFEMResult GetAllFEMResultWithinLoadCombinationElementAndLineIndex(System.Guid loadCombinationGuid,
            System.Guid elementGuid, int lineIndex);
    }
}
