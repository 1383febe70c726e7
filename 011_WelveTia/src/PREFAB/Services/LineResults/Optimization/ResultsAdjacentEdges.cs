/*
 * Splits line results lying along one common line into pieces and redistributes the forces of
 * results that overlap within each piece among the elements they belong to. Results are filtered,
 * projected onto a 1D axis, turned to run in the positive direction and sorted. For every piece,
 * the overlapping parts are cut out and handed to LineLoadReactionDistributor. The dictionary that
 * is returned is a reused field, cleared at the start of every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Extensions;
using Domain.Models.Dimension.Loads.LineLoad;

namespace PREFAB.Services.LineResults.Optimization
{
    public class ResultsAdjacentEdges
    {
        private readonly Dictionary<Guid, List<ILineLoad3D>> elementAdjacentResults = new Dictionary<Guid, List<ILineLoad3D>>();
        private const double Tolerance = 0.0001;

        public Dictionary<Guid, List<ILineLoad3D>> Get(IEnumerable<ILineLoad3D> inputResults)
        {
            elementAdjacentResults.Clear();
            // Results whose absolute maximum is 0.01 or less are dropped before any other step,
            // and they also do not create element keys.
            var inputResultsNotZero = inputResults
                .Where(x => 0.01 < x.GetAbsoluteMaximum())
                .ToList();
            if(!inputResultsNotZero.Any())
                return elementAdjacentResults;

            // Every element with a remaining result gets a key here, so the lookup in GetResults
            // can find its list.
            foreach (var elementGuid in inputResultsNotZero.Select(x=> x.AssignedToElementGuid).Distinct())
            {
                elementAdjacentResults.Add(elementGuid, new List<ILineLoad3D>());
            }

            var segments3D = inputResultsNotZero.Select(x => x.Get3DLineSegment()).ToList();
            // All segments are projected onto the line of the first result, which assumes every
            // result lies on that same line.
            var line3D = inputResultsNotZero.First().Get3DLine();
            var segments1D = line3D.Get1DLineSegment(segments3D);
            var splittingSegmentsForDistributions = segments1D
                .First()
                .SplitInSmallSegments(segments1D)
                .Tolerance(Tolerance);

            // Zip pairs segments and results by position. A segment running backwards is reversed
            // together with its result so that the two stay consistent. Sorting by start, then
            // end, lets the loop below stop early.
            var distributions = segments1D
                .Zip(inputResultsNotZero, (segment, distribution) => new
                {
                    distribution,
                    segment
                })
                .Select(pair =>
                {
                    if (pair.segment.IsPositiveDirection())
                        return pair;
                    pair.segment.SwitchDirection();
                    pair.distribution.SwapLineSegmentDirection();
                    return pair;
                })
                .OrderBy(pair => pair.segment.Point1)
                .ThenBy(pair => pair.segment.Point2)
                .ToList();

            var sortedSegments = distributions.Select(pair => pair.segment).ToList();
            var sortedDistributions = distributions.Select(pair => pair.distribution).ToList();
            
            foreach (var segment in splittingSegmentsForDistributions)
            {
                var lineLoads = new List<ILineLoad3D>();
                for (int j = 0; j < sortedDistributions.Count; j++)
                {
                    // This skips results that end before the piece starts, within Tolerance.
                    if (sortedSegments[j].Point2 < (segment.Point1 + Tolerance))
                        continue;
                    // Because starts are sorted, the first result starting after the piece ends
                    // means none of the later ones can overlap. With starts 0, 2 and 5 and a piece
                    // [1, 2], the 0–3 result is kept, and 2 + 0.0001 > 2 ends the loop.
                    if (sortedSegments[j].Point1 + Tolerance > segment.Point2)
                        break;
                    // A deep copy is cut to the piece, so the sorted results stay whole for the
                    // next pieces.
                    lineLoads.Add(sortedDistributions[j].DeepCopy().SelectPart(line3D.GetLineSegment(segment)));
                }
                GetResults(lineLoads);
            }
            return elementAdjacentResults;
        }
        private void GetResults(List<ILineLoad3D> loads)
        {
            if (loads.Count < 1)
                return;
            // A piece covered by a single result is skipped when AnyLoad(2) reports no load for
            // it.
            if (loads.Count == 1 && !loads.First().AnyLoad(2))
                return;
            // Results without an identity get a new GUID before the distributors are built from
            // them.
            foreach (var lineLoad3D in loads.Where(lineLoad3D => lineLoad3D.Guid == Guid.Empty))
            {
                lineLoad3D.Guid = Guid.NewGuid();
            }

            var reactionDistributorForLineLoads = new List<LineLoadReactionDistributor>();
            foreach (var distribution in loads)
            {
                reactionDistributorForLineLoads.Add(new LineLoadReactionDistributor(distribution));
            } 
            // Each distributor receives the whole set of distributors in the piece, and its output
            // is appended to its own element's list, so results build up across pieces.
            foreach (var reactionDistributorForLineLoad in reactionDistributorForLineLoads)
            {
                elementAdjacentResults[reactionDistributorForLineLoad.GetElementGuid()]
                    .AddRange(reactionDistributorForLineLoad.DistributeForce(reactionDistributorForLineLoads));
            }
        }
    }
}
