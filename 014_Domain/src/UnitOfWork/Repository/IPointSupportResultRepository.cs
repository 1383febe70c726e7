/*
 * Declares point support result storage, with one query listing the results within a given load
 * combination Guid.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.DimensionResult;

namespace Domain.UnitOfWork.Repository
{
    public interface IPointSupportResultRepository : IRepository<IPointSupportResult>
    {
        IEnumerable<IPointSupportResult> GetAllInLoadCombination(System.Guid loadCombinationGuid);

    }
}
