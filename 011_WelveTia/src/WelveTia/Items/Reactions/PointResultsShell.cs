/*
 * Holds one point reaction on a shell for a load combination: force and moment as point loads,
 * plus the bars and shells connected there. It also merges such reactions. Merge groups by shell
 * Guid, then by load combination, then by force placement, and AddTogether sums each group into
 * one result. Group order follows first appearance in the input. The merge methods read only their
 * arguments, never the instance they are called on.
 */
using Common.Geometry;
using Common.Interfaces.Forces;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Services.Element;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.Items.Reactions
{
    public class PointResultsShell
    {
        public Guid LoadCombinationGuid { get; set; }
        /// <summary>
        /// Defaults let a fresh instance, such as the one AddTogether builds, take SetForce without
        /// null checks.
        /// </summary>
        public IPointLoad Force { get; set; } = new PointLoad();
        public IPointLoad Moment { get; set; } = new PointLoad();
        public List<IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark>> Bars { get; set; } = new List<IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark>>();
        public List<IElementDefinition<ICoverMark>> ConnectedShell { get; set; } = new List<IElementDefinition<ICoverMark>>();
        /// <summary>
        /// Has no default; GetStoreyGuid and Merge dereference Shell.Element directly.
        /// </summary>
        public IElementDefinition<IElementMark> Shell { get; set; }

        /// <summary>
        /// Bar names come first, then connected shell names, with duplicates kept.
        /// </summary>
        public IEnumerable<string> GetConnectedBarNames()
        {
            List<string> reactionBarNames = new List<string>();
            reactionBarNames.AddRange(Bars.Select(x => x.Element.Name));
            reactionBarNames.AddRange(ConnectedShell.Select(x => x.Element.Name));

            return reactionBarNames;
        }

        public Guid GetStoreyGuid()
        {
            return Shell.Element.Storey;
        }

        /// <summary>
        /// Only the force placement is compared; for placements P1, P2, P1 the result is [P1, P2],
        /// in first-seen order.
        /// </summary>
        public IEnumerable<Point3D> GetUniquePlacements(IEnumerable<PointResultsShell> results)
        {
            List<Point3D> placements = new List<Point3D>();

            foreach (PointResultsShell result in results)
            {
                Point3D point = result.Force.Placement;
                if (placements.Exists(x => x.Equals(point)) == false)
                    placements.Add(point);
            }

            return placements;
        }

        /// <summary>
        /// Merges on same shell
        /// </summary>
        public IEnumerable<PointResultsShell> Merge(IList<PointResultsShell> results)
        {
            List<PointResultsShell> pointsOnShell = new List<PointResultsShell>();

            // Results on shells S1, S2, S1 form two groups: S1 with two results, then S2 with one.
            foreach (Guid shellGuid in results.Select(x => x.Shell.Element.Guid).Distinct())
            {
                List<PointResultsShell> resultsOnShell = results.Where(x => x.Shell.Element.Guid == shellGuid).ToList();

                pointsOnShell.AddRange(MergeLoadCombinations(resultsOnShell));
            }

            return pointsOnShell;
        }

        public IEnumerable<PointResultsShell> MergeLoadCombinations(IList<PointResultsShell> results)
        {
            List<PointResultsShell> pointsOnShell = new List<PointResultsShell>();
            foreach (Guid loadCombinationGuid in results.Select(x => x.LoadCombinationGuid).Distinct())
            {
                IEnumerable<PointResultsShell> pointOnShell = MergePoints(results.Where(x => x.LoadCombinationGuid == loadCombinationGuid).ToList());
                pointsOnShell.AddRange(pointOnShell);
            }

            return pointsOnShell;
        }

        private IEnumerable<PointResultsShell> MergePoints(IList<PointResultsShell> resultsOnShell)
        {
            List<PointResultsShell> pointsOnShell = new List<PointResultsShell>();
            foreach (Point3D uniquePoint in GetUniquePlacements(resultsOnShell))
            {
                // Grouping relies on Point3D.Equals, so placements that differ at all land in
                // separate groups.
                List<PointResultsShell> resultsOnPoint = resultsOnShell.Where(x => x.Force.Placement.Equals(uniquePoint)).ToList();

                pointsOnShell.Add(AddTogether(resultsOnPoint));
            }

            return pointsOnShell;
        }

        private PointResultsShell AddTogether(IList<PointResultsShell> results)
        {
            PointResultsShell valueResult = new PointResultsShell();
            // Unreachable from MergePoints, where each unique placement matches at least one
            // result; a direct empty call gets a blank result with a null Shell.
            if (results.Any() == false)
                return valueResult;

            PointResultsShell firstResult = results.First();

            // Shell and load combination come from the first result; via Merge, every member of
            // the group shares them.
            valueResult.Shell = firstResult.Shell;
            valueResult.LoadCombinationGuid = firstResult.LoadCombinationGuid;

            Point3D additionPoint = new Point3D();
            Point3D additionMoment = new Point3D();

            // Each result's force and moment resultant vectors are passed to Add on the
            // accumulators, and its bars and connected shells are appended with duplicates kept.
            foreach (PointResultsShell result in results)
            {
                additionPoint.Add(result.Force.GetResultantVector());
                additionMoment.Add(result.Moment.GetResultantVector());

                valueResult.Bars.AddRange(result.Bars);
                valueResult.ConnectedShell.AddRange(result.ConnectedShell);

            }

            // The merged loads are new PointLoads placed at the group's shared placement; value
            // and direction come from the sum.
            valueResult.Force.SetForce(additionPoint);
            valueResult.Moment.SetForce(additionMoment);
            valueResult.Force.Placement = firstResult.Force.Placement;
            // The moment uses the force placement because grouping was done on force placement
            // only.
            valueResult.Moment.Placement = firstResult.Force.Placement;

            return valueResult;
        }
    }
}
