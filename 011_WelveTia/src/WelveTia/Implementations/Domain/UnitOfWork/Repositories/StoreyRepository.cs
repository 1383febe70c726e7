/*
 * Answers storey questions over the storeys held by Repository<IStorey>: which storey an elevation
 * belongs to, how many elevations share a storey, which storeys lie below or next to one, and the
 * name for a guid. The elevation lookup walks GetAll in stored order and stops at the first storey
 * at or above the height. So it gives the nearest storey above only when that order runs by rising
 * height. The neighbour methods sort by Height themselves and do not depend on stored order.
 */
using Common.ExtensionMethods;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Storey;
using Domain.UnitOfWork.Repository;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.Implementations.Domain.UnitOfWork.Repositories
{
    public class StoreyRepository : Repository<IStorey>, IStoreyRepository
    {
        public StoreyRepository(IEnumerable<IStorey> context) : base(context)
        {
        }

        /// <summary>
        /// MoreLinq TakeUntil yields items up to and including the first whose Height is at or
        /// above elevationHeight, and LastOrDefault picks that storey. With heights 0, 3, 6 in that
        /// order, 4 stops at 6 and returns that storey. 9 matches none, so all are taken and the
        /// last, 6, is returned. With no storeys, the result is Guid.Empty.
        /// </summary>
        public Guid FindStoreyFromElevationHeight(double elevationHeight)
        {
            IModel? model = GetAll()
                    .TakeUntil(storey => storey.Height >= elevationHeight)
                    .LastOrDefault();

            return model?.Guid ?? Guid.Empty;
        }

        /// <summary>
        /// Same walk, but each storey's Height is compared with the elevation after it passes
        /// through the Round extension with decimalNumbers.
        /// </summary>
        public Guid FindStoreyFromElevationHeight(double elevationHeight, int decimalNumbers)
        {
            IModel? model = GetAll()
                .TakeUntil(storey => storey.Height >= elevationHeight.Round(decimalNumbers))
                .LastOrDefault();

            return model?.Guid ?? Guid.Empty;
        }

        /// <summary>
        /// Maps each elevation to a storey guid, groups equal guids and returns one count per
        /// group, in order of first appearance. The counts carry no guid. Against storeys at 3 and
        /// 6, elevations 1, 2 and 5 give guids A, A, B and the list [2, 1].
        /// </summary>
        public List<int> GetNumberOfElementsAtStoreys(IEnumerable<double> elevationHeights)
        {
            if (!elevationHeights.Any()) return new List<int>();

            return elevationHeights
                .Select(x => FindStoreyFromElevationHeight(x))
                .GroupBy(x => x)
                .Select(x => x.Count()).ToList();
        }

        /// <summary>
        /// Same counting, using the rounded lookup for every elevation.
        /// </summary>
        public List<int> GetNumberOfElementsAtStoreys(IEnumerable<double> elevationHeights, int decimalNumbers)
        {
            if (!elevationHeights.Any()) return new List<int>();

            return elevationHeights
                .Select(x => FindStoreyFromElevationHeight(x, decimalNumbers))
                .GroupBy(x => x)
                .Select(x => x.Count()).ToList();
        }

        /// <summary>
        /// A null input gives an empty list. OfType drops the nulls from guids that Get does not
        /// resolve, and the rest are sorted by rising Height.
        /// </summary>
        public IEnumerable<IStorey> SelectStoreysOrderedByHeight(IEnumerable<Guid> storeyGuids)
        {
            if (storeyGuids is null)
            {
                return new List<IStorey>();
            }

            return storeyGuids
                .Select(Get)
                .OfType<IStorey>()
                .OrderBy(x => x.Height).ToList();
        }

        /// <summary>
        /// Keeps storeys strictly lower than the chosen one, in stored order, so a storey at equal
        /// height is left out. An unknown guid gives an empty list.
        /// </summary>
        public IEnumerable<IStorey> GetStoreysBelow(Guid storeyGuid)
        {
            List<IStorey> storeyBelow = new List<IStorey>();
            IStorey? storeyChosen = Get(storeyGuid);

            if (storeyChosen is null)
            {
                return storeyBelow;
            }

            storeyBelow.AddRange(GetAll().Where(value => value.Height < storeyChosen.Height));

            return storeyBelow;
        }

        /// <summary>
        /// An unknown guid counts as 0.
        /// </summary>
        public int CountStoriesBelow(Guid storeyGuid)
        {
            IEnumerable<IStorey> stories = GetStoreysBelow(storeyGuid);
            return stories.Count();
        }

        /// <summary>
        /// Null when no storey has the guid, or when the matching storey's Name is null.
        /// </summary>
        public string? GetNameFromGuid(Guid guid)
        {
            return GetAll().FirstOrDefault(x => x.Guid == guid)?.Name;
        }

        /// <summary>
        /// Adds a storey named Level 0 only when the repository is empty. Its other properties keep
        /// the values the Storey constructor gives them.
        /// </summary>
        public void CreateDefaultIfNoneExist()
        {
            if (GetAll().Any())
            {
                return;
            }

            Add(new Storey
            {
                Name = "Level 0",
            });
        }

        /// <summary>
        /// Sorts by rising height and returns the item after the chosen storey. With heights 0, 3,
        /// 6, choosing 3 gives index 1 and returns 6; choosing 6 gives index 2, which equals Count
        /// - 1, so null. For an unknown guid, IndexOf returns -1 and the lowest storey is returned
        /// whenever any storey exists.
        /// </summary>
        public IStorey? GetStoreyAbove(Guid storeyGuid)
        {
            IStorey? storeyChosen = Get(storeyGuid);

            List<IStorey> storeysOrdered = GetAll()
                    .OrderBy(x => x.Height)
                    .ToList();

            int index = storeysOrdered.IndexOf(storeyChosen);

            if (storeysOrdered.Count - 1 <= index)
            {
                return null;
            }

            return storeysOrdered[index + 1];
        }
        /// <summary>
        /// Same steps over a descending sort, so the next item is the storey just below. The lowest
        /// storey gives null, and an unknown guid returns the highest storey whenever any storey
        /// exists.
        /// </summary>
        public IStorey? GetStoreyBelow(Guid storeyGuid)
        {
            IStorey? storeyChosen = Get(storeyGuid);

            List<IStorey> storeysOrdered = GetAll()
                .OrderByDescending(x => x.Height)
                .ToList();

            int index = storeysOrdered.IndexOf(storeyChosen);

            if (storeysOrdered.Count - 1 <= index)
            {
                return null;
            }

            return storeysOrdered[index + 1];
        }
    }
}
