/*
 * Picks the bar-shell results connected to the given shells, keeping only those whose load
 * combination is in the given set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.UnitOfWork;

namespace WelveTia.Services.Reactions
{
    /// <summary>
    /// The results of bars that meet the selected shells, for the given load combinations.
    /// </summary>
    public class GetBarShellResults
    {
        private readonly IUnitOfWork unitOfWork;

        public GetBarShellResults(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public IList<IBarShellResult> Select(IEnumerable<IElementDefinition<ICoverMark>> shells, IEnumerable<Guid> shellGuids, IEnumerable<Guid> loadCombinationGuids)
        {
            // The hash set makes each membership check cheap and collapses duplicate combination
            // Guids.
            var loadCombinations = new HashSet<Guid>(loadCombinationGuids);
            // ToList runs the query once, so later changes to the repository do not alter the
            // returned list.
            return unitOfWork.BarShellResultRepository.GetAllConnectedToShells(shellGuids)
                .Where(result => loadCombinations.Contains(result.LoadCombinationGuid))
                .ToList();
        }
    }
}
