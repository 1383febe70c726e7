/*
 * Reduces a set of point loads to one summed load per group of loads that share type, direction
 * line, placement and element. Join first splits forces from moments. It then groups each set by
 * directions parallel to one another, each direction group by equal placement, and each placement
 * group by AssignedToElementGuid before JoinSpecificLoads adds the values up. Groups whose sum is
 * too small for the configured decimals are dropped, and loads of a type other than Force or
 * Moment are not returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services.Loads;
using Domain.Settings;

namespace WelveTia.Services.Loads.Join
{
    public class JoinPointLoads
    {
        /// <summary>
        /// Gives the number of decimals that decides when a summed value counts as zero.
        /// </summary>
        private readonly IDecimalSettings decimalSettings;

        public JoinPointLoads(IDecimalSettings decimalSettings)
        {
            this.decimalSettings = decimalSettings;
        }

        public IEnumerable<IPointLoad> Join(IEnumerable<IPointLoad> loads)
        {
            // The input is enumerated once into a list, because each grouping step below scans it
            // several times.
            return JoinLoadsWithSameType(loads.ToList());
        }

        private IEnumerable<IPointLoad> JoinLoadsWithSameType(IReadOnlyCollection<IPointLoad> loads)
        {
            var joinedLoads = new List<IPointLoad>();

            joinedLoads.AddRange(JoinPointLoadsSameDirection(loads.Where(x => x.LoadType == LoadType.Force).ToList()));
            joinedLoads.AddRange(JoinPointLoadsSameDirection(loads.Where(x => x.LoadType == LoadType.Moment).ToList()));

            return joinedLoads;
        }

        private IEnumerable<IPointLoad> JoinPointLoadsSameDirection(IReadOnlyCollection<IPointLoad> loads)
        {
            var joinedLoads = new List<IPointLoad>();

            foreach (Point3D direction in GetUniqueDirections(loads))
            {
                // Loads pointing along or against the picked direction are collected together; the
                // same tolerance argument 6 is used when the directions are picked.
                var parallelDirectionLoads = loads.Where(x => x.Direction.IsParallel(direction, 6)).ToList();

                joinedLoads.AddRange(JoinLoadsOnSamePlacement(parallelDirectionLoads));
            }

            return joinedLoads;
        }

        private IEnumerable<Point3D> GetUniqueDirections(IEnumerable<IPointLoad> loads)
        {
            var uniqueDirections = new List<Point3D>();

            foreach (IPointLoad load in loads)
            {
                // The first load seen for a direction becomes its representative. A later load is
                // added only if it is parallel to none already kept, so a load pointing up after
                // one pointing down adds nothing.
                if (!uniqueDirections.Any(x => x.IsParallel(load.Direction, 6)))
                {
                    uniqueDirections.Add(load.Direction);
                }
            }

            return uniqueDirections;
        }

        private IEnumerable<IPointLoad> JoinLoadsOnSamePlacement(IReadOnlyCollection<IPointLoad> loads)
        {
            var joinedLoads = new List<IPointLoad>();

            foreach (Point3D placement in GetUniquePlacements(loads))
            {
                // Placements are matched with Point3D.Equals, without the tolerance argument used
                // for directions.
                joinedLoads.AddRange(JoinUniqueAssignedToElementGuid(loads.Where(load => load.Placement.Equals(placement)).ToList()));
            }

            return joinedLoads;
        }

        private IEnumerable<Point3D> GetUniquePlacements(IEnumerable<IPointLoad> loads)
        {
            var uniqueDirections = new List<Point3D>();

            foreach (IPointLoad load in loads)
            {
                if (!uniqueDirections.Any(x => load.Placement.Equals(x)))
                {
                    uniqueDirections.Add(load.Placement);
                }
            }

            return uniqueDirections;
        }

        public IEnumerable<IPointLoad> JoinUniqueAssignedToElementGuid(IReadOnlyCollection<IPointLoad> loads)
        {
            var joined = new List<IPointLoad>();

            // Guid.Empty marks a load with no element and is left out of the element count.
            List<Guid> ids = loads
                .Select(x => x.AssignedToElementGuid)
                .Distinct()
                .Where(guid => !guid.Equals(Guid.Empty))
                .ToList();

            // With zero or one assigned element, all loads at the placement, unassigned ones
            // included, are summed into one load. With elements A and B, one load is built for A
            // and one for B, and loads with Guid.Empty fall in neither group.
            if (ids.Count < 2)
            {
                var load = JoinSpecificLoads(loads);

                if (load == null)
                {
                    // An empty list is returned when the single sum counts as zero.
                    return new List<IPointLoad>();
                }

                joined.Add(load);
            }
            else
            {
                foreach (Guid id in ids)
                {
                    var loadsInId = loads.Where(x => x.AssignedToElementGuid == id).ToList();

                    var load = JoinSpecificLoads(loadsInId);

                    // A group netting to zero is skipped; other elements at this placement are kept.
                    if (load == null)
                    {
                        continue;
                    }

                    joined.Add(load);
                }
            }

            return joined;
        }

        private IPointLoad JoinSpecificLoads(IReadOnlyCollection<IPointLoad> loads)
        {
            IPointLoad firstLoad = loads.FirstOrDefault();

            if (firstLoad == null)
            {
                return null;
            }

            // The result starts from the first load, so its direction sets the sign of the sum.
            // Value is reset so the loop adds every load, the first included, exactly once.
            var joinedLoad = firstLoad.DeepCopy();
            joinedLoad.Value = 0;

            foreach (IPointLoad load in loads)
            {
                int signChange = 1;
                // Only parallel loads reach here, so a direction pointing against the first one
                // (negative dot product) is opposite; a load of 5 down and one of 3 up give 2 in
                // the first load's direction.
                if (joinedLoad.Direction.DotProduct(load.Direction) < 0)
                {
                    signChange *= -1;
                }

                joinedLoad.Value += load.Value * signChange;
            }

            // With 3 decimals, sums of 0.001 or less in magnitude are dropped.
            var isNonZero = Math.Abs(joinedLoad.Value) > Math.Pow(10, -decimalSettings.Values());

            return isNonZero ? joinedLoad : null;
        }
    }
}
