/*
 * Turns stored bar-to-shell result records into exportable point loads, one load per force or
 * moment axis component that is not negligible. Results has the selector convert the repository's
 * records for the given shells and drops any group whose bars include an anchored rebar truss
 * element. It splits each remaining group into axis components with ToPointLoads, then stamps each
 * load with the reaction load case derived from its load combination and with the shell's element
 * guid. Only loads whose load case guid is non-empty after this pass are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Forces;
using Domain;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Services.Element;
using Domain.UnitOfWork;
using WelveTia.Items.Reactions;

namespace PREFAB.StruXML.Loads
{
    /// <summary>
    /// Builds point loads from bar results at shell connections, ready to be written as loads on
    /// those shells.
    /// </summary>
    public class BarShellResultPointLoad
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly PointResultsShellSelector pointResultsShellSelector;

        public BarShellResultPointLoad(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService, PointResultsShellSelector pointResultsShellSelector)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.pointResultsShellSelector = pointResultsShellSelector;
        }

        /// <param name="shellGuids">
        /// shells whose connected bar results are exported
        /// </param>
        /// <param name="inputLoadCombinations">
        /// load combinations whose results are exported
        /// </param>
        public IEnumerable<IPointLoad> Results(IEnumerable<Guid> shellGuids, IEnumerable<ILoadCombination> inputLoadCombinations)
        {
            // Materialised once, so the All check that runs for every point load does not
            // re-enumerate the caller's sequence.
            List<ILoadCombination> loadCombinations = inputLoadCombinations.ToList();
            List<IPointLoad> result = new();

            IEnumerable<PointResultsShell> pointResults = pointResultsShellSelector.Convert(
                unitOfWork.BarShellResultRepository.GetAllConnectedToShells(shellGuids));

            // Used only as a set of anchored truss element guids. ToDictionary throws
            // ArgumentException if two entries share the same truss element guid.
            Dictionary<Guid, Domain.Services.Bar.Anchorage.IAnchorage> anchorages = elementJoinedMarkService
                .GetRebarTrussElements()
                .ToDictionary(x => x.Truss.Element.Guid, x => x);

            // Groups with neither bars nor connected shells produce nothing.
            foreach (PointResultsShell pointResultsShell in pointResults.Where(
                x => x.Bars.Any() || x.ConnectedShell.Any()))
            {
                // A single anchored bar excludes the whole group, including its other bars.
                if (pointResultsShell.Bars.Any(x => anchorages.ContainsKey(x.Element.Guid)))
                {
                    // Results of bars with anchorages are skipped
                    continue;
                }

                // The group is split before its combination is checked. All loads from one group
                // share the group's LoadCombinationGuid, so the check below gives the same answer
                // for each of them.
                List<IPointLoad> pointLoads = ToPointLoads(pointResultsShell);

                foreach (IPointLoad pointLoad in pointLoads)
                {
                    // if this is true, there is no match between the given load cases and our pointResultsShell
                    if (loadCombinations.All(x => x.Guid != pointResultsShell.LoadCombinationGuid))
                    {
                        continue;
                    }

                    // Looked up again for every load of the group. The resulting guid replaces
                    // whatever load case the copied result carried.
                    Guid reactionLoadGuid = unitOfWork.LoadCombinationRepository
                        .Get(pointResultsShell.LoadCombinationGuid)
                        .ConvertToUniqueGuidReactionLoadCase();

                    pointLoad.LoadCaseGuid = reactionLoadGuid;
                    // The load is attached to the shell, not to the bars it came from.
                    pointLoad.AssignedToElementGuid = pointResultsShell.Shell.Element.Guid;
                    if (string.IsNullOrEmpty(pointLoad.Comment))
                    {
                        pointLoad.Comment = string.Join(", ", pointResultsShell.Bars.Select(x => x.Element.Name));
                    }
                }

                // only loads which got a load case
                result.AddRange(pointLoads.Where(x => x.LoadCaseGuid != Guid.Empty));
            }

            return result;
        }

        /// <summary>
        /// Yields up to six loads: the x, y and z components of the force, then of the moment. For
        /// example, a force resultant of (2.5, 0.05, -3) gives an x load of 2.5 and a z load of -3.
        /// The y load is dropped because |0.05| &lt; 0.1.
        /// </summary>
        private List<IPointLoad> ToPointLoads(PointResultsShell pointResultsShell)
        {
            List<IPointLoad> pointResultsSingleComputing = new();
            pointResultsSingleComputing.Add(pointResultsShell.Force);
            pointResultsSingleComputing.Add(pointResultsShell.Moment);

            List<Point3D> directions = new()
                                       {
                                           new Point3D(1, 0, 0), new Point3D(0, 1, 0), new Point3D(0, 0, 1)
                                       };
            List<IPointLoad> results = new();
            List<string> directionNames = new()
                                          {
                                              "x",
                                              "y",
                                              "z"
                                          };
            // The bar-name prefix shared by every component comment, for example "B1 | B2", which
            // then gets ", x" appended.
            string initialComment = string.Join(" | ", pointResultsShell.GetConnectedBarNames());
            foreach (IPointLoad pointResultsSingle in pointResultsSingleComputing)
            {
                // Throws InvalidCastException if Force or Moment does not implement
                // IEquilibriumVector. The list must hold at least three values, since indices 0 to
                // 2 are read.
                List<double> forceMomentValues = ((IEquilibriumVector)pointResultsSingle).GetResultantVector().GetListValues();
                for (int i = 0; i < 3; i++)
                {
                    // A deep copy per component, so each load has its own direction, value and
                    // comment and the source Force or Moment is left unchanged.
                    IPointLoad pointLoad = pointResultsSingle.DeepCopy();
                    pointLoad.Direction = directions[i];
                    pointLoad.Value = forceMomentValues[i];

                    pointLoad.Comment = initialComment + ", " + directionNames[i];

                    // An absolute cut-off of 0.1 in whatever unit the vector holds. The comment
                    // set above is discarded together with the skipped copy.
                    if (Math.Abs(pointLoad.Value) < 0.1)
                    {
                        continue;
                    }

                    results.Add(pointLoad);
                }
            }

            return results;
        }
    }
}
