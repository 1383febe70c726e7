/*
 * Repository of load cases that adds no queries of its own to the base repository.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.LoadCase;
using Domain.UnitOfWork.Repository;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories
{
    public class LoadCaseRepository : Repository<ILoadCase>, ILoadCaseRepository
    {
        public LoadCaseRepository(IEnumerable<ILoadCase> context) : base(context)
        {
        }
    }
}
