/*
 * Declares storage of load combination to load case links, with one query that returns the links
 * belonging to a given load combination Guid.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.LoadCombination.LoadCase;

namespace Domain.UnitOfWork.Repository
{
    public interface ILoadCombinationLoadCaseRepository : IRepository<ILoadCombinationLoadCase>
    {
        IEnumerable<ILoadCombinationLoadCase> GetAllLoadCasesInLoadCombination(System.Guid loadCombinationGuid);
    }
}
