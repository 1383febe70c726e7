/*
 * Declares load combination storage with three filtered listings: combinations already calculated,
 * combinations to print, and those to print ordered by type.
 */
using System.Collections.Generic;
using Domain.Models.Dimension.LoadCombination;

namespace Domain.UnitOfWork.Repository
{
    public interface ILoadCombinationRepository : IRepository<ILoadCombination>
    {
        IEnumerable<ILoadCombination> GetAllCalculatedInFemDesign();

        IEnumerable<ILoadCombination> GetAllToPrint();


        IEnumerable<ILoadCombination> GetAllToPrintOrderByType();
    }
}
