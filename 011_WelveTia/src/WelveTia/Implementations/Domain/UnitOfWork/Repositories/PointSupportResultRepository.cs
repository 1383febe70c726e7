/*
 * Holds support results for point supports and filters them by the load combination they were
 * computed for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.DimensionResult;
using Domain.UnitOfWork.Repository;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories
{
    public class PointSupportResultRepository : Repository<IPointSupportResult>, IPointSupportResultRepository
    {
        public PointSupportResultRepository(IEnumerable<IPointSupportResult> context) : base(context)
        {
        }

        public IEnumerable<IPointSupportResult> GetAllInLoadCombination(Guid loadCombinationGuid)
        {
            // The filter runs lazily each time the result is enumerated, and an unknown guid gives
            // an empty sequence.
            return GetAll().Where(x => x.LoadCombinationGuid == loadCombinationGuid);
        }
    }
}
