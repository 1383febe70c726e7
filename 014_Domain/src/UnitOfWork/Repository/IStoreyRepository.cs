/*
 * Declares storey lookups by elevation, with an optional decimalNumbers count used for the height
 * match. It also declares ordering and neighbour queries relative to a storey Guid, and
 * per-elevation element counts returned as a List<int>.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Storey;

namespace Domain.UnitOfWork.Repository
{
    public interface IStoreyRepository : IRepository<IStorey>
    {
        Guid FindStoreyFromElevationHeight(double elevationHeight);

        /// <summary>
        /// The extra int lets callers choose decimalNumbers; the overload without it leaves that
        /// choice to the implementation.
        /// </summary>
        Guid FindStoreyFromElevationHeight(double elevationHeight, int decimalNumbers);

        List<int> GetNumberOfElementsAtStoreys(IEnumerable<double> elevationHeights);

        List<int> GetNumberOfElementsAtStoreys(IEnumerable<double> elevationHeights, int decimalNumbers);

        IEnumerable<IStorey> SelectStoreysOrderedByHeight(IEnumerable<Guid> storeyGuids);

        IEnumerable<IStorey> GetStoreysBelow(Guid storeyGuid);

        int CountStoriesBelow(Guid storeyGuid);

        string GetNameFromGuid(Guid guid);

        void CreateDefaultIfNoneExist();

        IStorey GetStoreyAbove(Guid storeyGuid);
        IStorey GetStoreyBelow(Guid storeyGuid);
    }
}
