/*
 * Stores the load cases belonging to load combinations. The constructor registers a
 * per-combination index with the base repository. Lookups by combination guid read that index
 * instead of scanning every entry.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.LoadCombination.LoadCase;
using Domain.UnitOfWork.Repository;
using WelveTia.Implementations.Domain.UnitOfWork.Repositories.LoadCombinationLoadCase;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories
{
    /// <inheritdoc />
    public class LoadCombinationLoadCaseRepository : Repository<ILoadCombinationLoadCase>,
        ILoadCombinationLoadCaseRepository
    {
        private readonly LoadCombinationLoadCaseRepositoryDictionaryPerformance performanceDictionary =
            new LoadCombinationLoadCaseRepositoryDictionaryPerformance();

        public LoadCombinationLoadCaseRepository(IList<ILoadCombinationLoadCase> context) : base(context)
        {
            // The field and the base repository share this one instance, so the lookup below sees
            // whatever the base has put into it.
            AddPerformanceDictionary(performanceDictionary);
        }

        public IEnumerable<ILoadCombinationLoadCase> GetAllLoadCasesInLoadCombination(Guid loadCombinationGuid)
        {
            // A combination guid with no entry yields an empty sequence.
            if (performanceDictionary.LoadCombinationGuidResults.TryGetValue(loadCombinationGuid, out var results))
            {
                // The stored sequence for that combination is returned as it is.
                return results;
            }

            return Array.Empty<ILoadCombinationLoadCase>();
        }
    }
}
