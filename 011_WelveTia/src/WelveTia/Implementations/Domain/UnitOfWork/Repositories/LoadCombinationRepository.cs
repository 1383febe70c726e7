/*
 * Filters and orders load combinations. Printing builds on the Active filter, so only active
 * combinations can be printed.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.LoadCombination;
using Domain.UnitOfWork.Repository;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories
{
    public class LoadCombinationRepository : Repository<ILoadCombination>, ILoadCombinationRepository
    {
        public LoadCombinationRepository(IEnumerable<ILoadCombination> context) : base(context)
        {
        }

        public IEnumerable<ILoadCombination> GetAllCalculatedInFemDesign()
        {
            return GetAll().Where(loadCombination => loadCombination.Active);
        }

        public IEnumerable<ILoadCombination> GetAllToPrint()
        {
            // A combination marked Print but not Active is excluded.
            return GetAllCalculatedInFemDesign().Where(loadCombination => loadCombination.Print);
        }

        public IEnumerable<ILoadCombination> GetAllToPrintOrderByType()
        {
            // Combinations with the same type order are then sorted by Number.
            return GetAllToPrint().OrderBy(x => x.GetOrderLoadCombinationType()).ThenBy(x => x.Number);
        }
    }
}
