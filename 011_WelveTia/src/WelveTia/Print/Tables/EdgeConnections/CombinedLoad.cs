/*
 * Pairs reaction loads on element edges into combined normal-and-shear segments. The constructor
 * does all the work in a fixed order. First, normal loads are paired with detached-tension shear
 * loads at the same location. Next, the remaining normal loads are grouped along merged line
 * segments and paired with overlapping shear loads. Finally, each detached-tension shear load that
 * is still unpaired gets a new normal load built from its own data. Detached-tension shear loads
 * are then dropped from the shear list, so GetShearForces returns only the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Domain.Rotation2D.Reactions;

namespace WelveTia.Print.Tables.EdgeConnections
{
    public class CombinedLoad
    {
        /// <summary>
        /// Number of decimals used when comparing locations in the first pairing step and segment
        /// overlaps in the shear search.
        /// </summary>
        private readonly int decimalTolerance;
        /// <summary>
        /// Normal loads not yet paired; CombineMultipleLineLoad empties this list by removing each
        /// load it handles.
        /// </summary>
        private readonly List<ReactionNormalLoad2D> normalToAxisForces = new();
        private readonly List<ReactionSegment2D> combinedNormalAndShearForces = new();
        /// <summary>
        /// Shear loads still free for pairing; items are removed as they are paired, and the field
        /// is reassigned once at the end of the constructor.
        /// </summary>
        private readonly List<ReactionShearLoad2D> shearForces;

        public CombinedLoad(IEnumerable<ReactionNormalLoad2D> inputNormalToAxisForces, IEnumerable<ReactionShearLoad2D> inputShearForces, int decimalTolerance)
        {
            this.decimalTolerance = decimalTolerance;
            // Zero-length shear loads are dropped here, while the normal filter below keeps
            // zero-length normal loads because 0 <= 0.
            shearForces = inputShearForces.Where(x => 0 < x.GetLength()).ToList();
            foreach (var normalForce in inputNormalToAxisForces.Where(x => 0 <= x.GetLength()))
            {
                if (CombineNormalWithShearForce(normalForce))
                {
                    continue;
                }

                normalToAxisForces.Add(normalForce);
            }

            // Runs after the location pairing above, so normal loads that are already paired are
            // not grouped again.
            combinedNormalAndShearForces.AddRange(CombineMultipleLineLoad());
            DetachedShearReactionNoNormalLoad();
            // Runs after DetachedShearReactionNoNormalLoad, which needs the detached-tension shear
            // loads still in the list to pair them.
            shearForces = shearForces.Where(x => !x.IsDetachedTension()).ToList();
        }

        /// <summary>
        /// Removes the first matching shear load by index and returns at once, so each normal load
        /// takes at most one shear load and a shear load is never used twice here.
        /// </summary>
        private bool CombineNormalWithShearForce(ReactionNormalLoad2D normalForce)
        {
            for (var i = 0; i < shearForces.Count; i++)
            {
                var shearForce = shearForces[i];
                if (shearForce.IsDetachedTension() && normalForce.Location.Equals(shearForce.Location, decimalTolerance))
                {
                    combinedNormalAndShearForces.Add(new ReactionSegment2D(normalForce, shearForce));
                    shearForces.RemoveAt(i);
                    return true;
                }
            }

            return false;
        }

        public IEnumerable<ReactionSegment2D> GetCombinedForces()
        {
            return combinedNormalAndShearForces;
        }

        public IEnumerable<ReactionShearLoad2D> GetShearForces()
        {
            return shearForces;
        }

        /// <summary>
        /// Each pass removes the first remaining normal load, either directly or through
        /// JoinForcesOnLineSegment, so the loop ends once the list is empty.
        /// </summary>
        private IEnumerable<ReactionSegment2D> CombineMultipleLineLoad()
        {
            var combinedLoads = new List<ReactionSegment2D>();
            while (0 < normalToAxisForces.Count)
            {
                var normalForce = normalToAxisForces.First();
                // A segment shorter than 1e-6, for example one 5e-7 long, is discarded without
                // producing any output.
                if (normalForce.GetLineSegment().GetLength() < Math.Pow(10, -6))
                {
                    normalToAxisForces.Remove(normalForce);
                    continue;
                }

                // The merged segment spans the remaining normal loads whose first edge connection
                // equals this load's first edge connection.
                var lineSegment = GetLineSegmentForConnectedNormalForces(normalForce);
                combinedLoads.AddRange(JoinForcesOnLineSegment(lineSegment, normalForce.EdgeConnections[0].GetElementGuid()));
            }

            return combinedLoads;
        }

        /// <summary>
        /// The new normal load reuses the shear load's combination guid, location and edge
        /// connections, so the pair is emitted as one reaction segment.
        /// </summary>
        private void DetachedShearReactionNoNormalLoad()
        {
            foreach (var shearForce in shearForces.Where(x => x.IsDetachedTension()))
            {
                combinedNormalAndShearForces.Add(
                    new ReactionSegment2D(
                        new ReactionNormalLoad2D(shearForce.LoadCombinationGuid, shearForce.Location, shearForce.EdgeConnections),
                        shearForce));
            }
        }

        private IEnumerable<ReactionSegment2D> JoinForcesOnLineSegment(LineSegment2D lineSegment2DSegmentToFindLoadOn, Guid elementGuid)
        {
            var normalForcesOnLineSegment = GetNormalForcesOnLineSegment(lineSegment2DSegmentToFindLoadOn, elementGuid);
            foreach (var normalForce in normalForcesOnLineSegment)
            {
                // Removing these loads before the result is built keeps CombineMultipleLineLoad
                // from visiting them again.
                normalToAxisForces.Remove(normalForce);
            }

            var shearForceOnLineSegments = GetShearForceOnLineSegment(lineSegment2DSegmentToFindLoadOn).ToList();
            foreach (var shearForce in shearForceOnLineSegments)
            {
                // Overlapping shear loads leave shearForces here, before the check below decides
                // whether any of them are paired.
                shearForces.Remove(shearForce);
            }

            // Normal loads are emitted without shear when no shear load overlaps, or when the
            // first normal load's reactions differ from the first shear load's edge connections.
            if (shearForceOnLineSegments.Count < 1 || !normalForcesOnLineSegment[0].ReactionsIsEqual(shearForceOnLineSegments.First().EdgeConnections))
            {
                return normalForcesOnLineSegment.Select(normalForce => new ReactionSegment2D(normalForce, null)).ToList();
            }

            var loads = new List<ReactionSegment2D>();
            foreach (var normalForce in normalForcesOnLineSegment)
            {
                // Overlap is tested with a fixed tolerance of 2 rather than decimalTolerance.
                var shearForce = shearForceOnLineSegments.FirstOrDefault(x => x.GetLineSegment().IsOverlapping(normalForce.GetLineSegment()).Tolerance(2));
                // A shear load that reaches beyond the merged segment goes back into shearForces
                // once, and this normal load is emitted without shear.
                if (shearForce is not null && !lineSegment2DSegmentToFindLoadOn.IsInsideBox(shearForce.GetLineSegment()))
                {
                    // Several normal loads can find the same shear load, and this check keeps it
                    // from being added back twice.
                    if (!shearForces.Contains(shearForce))
                    {
                        shearForces.Add(shearForce);
                    }

                    loads.Add(new ReactionSegment2D(normalForce, null));
                    continue;
                }

                // The same shear load can match several normal loads, so each pairing stores the
                // result of its own DeepCopy call.
                loads.Add(new ReactionSegment2D(normalForce, shearForce?.DeepCopy()));
            }

            return loads;
        }

        private List<ReactionNormalLoad2D> GetNormalForcesOnLineSegment(LineSegment2D lineSegment2DSegmentToFindLoadOn, Guid elementGuid)
        {
            // Only normal loads on the starting load's element are candidates, and a load counts
            // when it intersects the segment in parallel within the default tolerance.
            var normalForces = normalToAxisForces.Where(x => x.EdgeConnections[0].GetElementGuid() == elementGuid);
            var normalForcesOnLineSegment = new List<ReactionNormalLoad2D>();
            foreach (var normalForce in normalForces)
            {
                if (lineSegment2DSegmentToFindLoadOn.IsIntersecting(normalForce.GetLineSegment()).OnlyParallelIntersections().ToleranceDefault())
                {
                    normalForcesOnLineSegment.Add(normalForce);
                }
            }

            return normalForcesOnLineSegment;
        }

        private IEnumerable<ReactionShearLoad2D> GetShearForceOnLineSegment(LineSegment2D lineSegment2DSegmentToFindLoadOn)
        {
            // Only detached-tension shear loads without a shear limit that overlap the segment
            // within decimalTolerance are taken.
            return shearForces.Where(x => x.IsDetachedTension() && !x.HasShearLimit() && x.GetLineSegment().IsOverlapping(lineSegment2DSegmentToFindLoadOn).Tolerance(decimalTolerance));
        }

        private LineSegment2D GetLineSegmentForConnectedNormalForces(ReactionNormalLoad2D normalForce)
        {
            var normalLineSegment = normalForce.GetLineSegment();
            var connectedLoads = new List<LineSegment2D>();
            foreach (var normalToAxisForce in normalToAxisForces)
            {
                if (normalToAxisForce.EdgeConnections[0].Equals(normalForce.EdgeConnections[0]))
                {
                    connectedLoads.Add(normalToAxisForce.GetLineSegment());
                }
            }

            // The starting load's own segment is among the connected segments passed to Merge,
            // because that load is still in normalToAxisForces.
            var mergedLines = normalLineSegment.Merge(connectedLoads);
            return mergedLines.ToleranceDefault();
        }
    }
}
