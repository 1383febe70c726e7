/*
 * Turns the dimension results of one shell edge into LineResultExcel rows. GetResults takes the
 * edge index from the first result, finds that edge on the shell mark, maps its 2D end points to
 * 3D to build a line, and loads the edge connection type. Then, for each calculated load
 * combination that has a result, it adds rows for Fx, Fy, Fz, Mx, My and Mz. AddForceType reads
 * the shell, line and edge connection fields that GetResults sets, so it only works after that
 * setup. It computes a design value and a utilization for each distribution segment and places the
 * segment ends on the line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Element;
using Domain.Services.LoadCombinations;
using Domain.UnitOfWork;
using WelveTia.Services.EnumConverters.Loads;

namespace WelveTia.Excel.Types
{
    public class SelectLineResultsExcel
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly LoadCombinationStringConverter loadCombinationStringConverter = new LoadCombinationStringConverter();
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IDesignEdgeConnectionManager designEdgeConnectionManager;
        /// <summary>
        /// GetResults returns this list itself, so the next call empties and refills whatever a
        /// caller still holds.
        /// </summary>
        private readonly List<LineResultExcel> excelList = new List<LineResultExcel>();

        private IElementDefinition<ICoverMark> shell;
        private Line3D line;
        private IEdgeConnection edgeConnectionType;

        public SelectLineResultsExcel(
            IUnitOfWork unitOfWork,
            ILoadCombinationService loadCombinationService,
            IDesignEdgeConnectionManager designEdgeConnectionManager)
        {
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.designEdgeConnectionManager = designEdgeConnectionManager;
        }

        public IEnumerable<LineResultExcel> GetResults(
            IElementDefinition<ICoverMark> inputShell,
            IList<IDimensionResult> lineIndexResults)
        {
            excelList.Clear();
            // Empty input returns a fresh empty list and leaves the shell, line and edge
            // connection fields from the previous call as they were.
            if (!lineIndexResults.Any())
            {
                return new List<LineResultExcel>();
            }
            shell = inputShell;
            // Only the first result's line index is used, so every result passed in is treated as
            // belonging to that one edge.
            var lineIndex = lineIndexResults.First().LineIndex;
            var edge = shell.Mark.GetEdge(lineIndex);
            var firstPoint = shell.Element.Get3DLocation(edge.GetStartPoint2D());
            var secondPoint = shell.Element.Get3DLocation(edge.GetEndPoint2D());
            edgeConnectionType = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);

            line = Line3D.NewLine().StartPoint(firstPoint).EndPoint(secondPoint);
            // Uses every calculated combination rather than only the printable ones. A combination
            // with no result is skipped, and if several results share a combination guid only the
            // first one is used.
            foreach (var loadCombination in loadCombinationService.GetAllCalculated())
            {
                var dimensionResult = lineIndexResults.FirstOrDefault(x => x.LoadCombinationGuid == loadCombination.Guid);
                if (dimensionResult == null) continue;
                AddForceType("Fx", lineIndex, loadCombination, dimensionResult.ForceDistribution.X, dimensionResult);
                AddForceType("Fy", lineIndex, loadCombination, dimensionResult.ForceDistribution.Y, dimensionResult);
                AddForceType("Fz", lineIndex, loadCombination, dimensionResult.ForceDistribution.Z, dimensionResult);
                AddForceType("Mx", lineIndex, loadCombination, dimensionResult.MomentDistribution.X, dimensionResult);
                AddForceType("My", lineIndex, loadCombination, dimensionResult.MomentDistribution.Y, dimensionResult);
                AddForceType("Mz", lineIndex, loadCombination, dimensionResult.MomentDistribution.Z, dimensionResult);
            }

            return excelList;
        }

        private void AddForceType(
            string forceType,
            int lineIndex,
            ILoadCombination loadCombination,
            IEnumerable<ILineDistribution> results,
            IDimensionResult dimensionResult)
        {
            // Each capacity is clamped to at least 0 and computed once per force type, not per
            // segment. Tension uses TensionY for Fy and TensionZ for every other type, although
            // only Fy and Fz read it.
            var detach = Math.Max(designEdgeConnectionManager.ShearNoDetach(shell.Element.Guid, lineIndex, loadCombination.Guid), 0);
            var compression = Math.Max(designEdgeConnectionManager.Compression(shell.Element.Guid, lineIndex, loadCombination.Guid), 0);
            var tension = Math.Max(forceType == "Fy"
                ? designEdgeConnectionManager.TensionY(shell.Element.Guid, lineIndex)
                : designEdgeConnectionManager.TensionZ(shell.Element.Guid, lineIndex), 0);
            foreach (var result in results)
            {
                var utilization = 0d;
                var designValue = 0d;
                // For Fx the design value is the smaller of the segment's ShearDetach and the
                // detach capacity; for example, 50 and 40 give 40, and a maximum absolute value of
                // 10 then gives a utilization of 0.25.
                if (forceType == "Fx")
                {
                    designValue = Math.Min(designEdgeConnectionManager.ShearDetach(result, dimensionResult, edgeConnectionType), detach);
                    utilization = result.GetMaximumAbsoluteValue() / designValue;
                }
                // Each end value larger than 0.01 in magnitude is checked, negative ones against
                // compression and positive ones against tension, and the larger ratio wins
                // together with its capacity. For example, y1 = -20 and y2 = 30 with compression
                // 100 and tension 50 give 0.2 and then 0.6, so the result is design value 50 and
                // utilization 0.6. Mx, My and Mz match no branch and keep 0 for both.
                if (forceType == "Fy" || forceType == "Fz")
                {
                    if (Math.Abs(result.y1) > 0.01)
                    {
                        if (result.y1 < 0)
                        {
                            var utilizationCompression = Math.Abs(result.y1) / (compression);
                            if (utilization < utilizationCompression)
                            {
                                designValue = compression;
                                utilization = utilizationCompression;
                            }
                        }
                        else
                        {
                            var utilizationTension = Math.Abs(result.y1) / (tension);
                            if (utilization < utilizationTension)
                            {
                                designValue = tension;
                                utilization = utilizationTension;
                            }
                        }
                    }

                    if (Math.Abs(result.y2) > 0.01)
                    {
                        if (result.y2 < 0)
                        {
                            var utilizationCompression = Math.Abs(result.y2) / (compression);
                            if (utilization < utilizationCompression)
                            {
                                designValue = compression;
                                utilization = utilizationCompression;
                            }
                        }
                        else
                        {
                            var utilizationTension = Math.Abs(result.y2) / (tension);
                            if (utilization < utilizationTension)
                            {
                                designValue = tension;
                                utilization = utilizationTension;
                            }
                        }
                    }
                }

                // A segment whose largest absolute value is under 0.1 gets utilization 0 but keeps
                // its design value; because this runs before the infinity check, a near-zero
                // segment over zero capacity ends at 0.
                if (result.GetMaximumAbsoluteValue() < 0.1)
                {
                    utilization = 0;
                }

                // A zero capacity gives an infinite ratio, or NaN for 0/0, and either is replaced
                // by 10^6 so the cell holds a finite number.
                if (double.IsPositiveInfinity(utilization) || double.IsNegativeInfinity(utilization) || double.IsInfinity(utilization) || double.IsNaN(utilization))
                {
                    utilization = Math.Pow(10, 6);
                }

                // The segment's x1 and x2 are turned into 3D points on the edge line built in
                // GetResults.
                var firstPoint = line.GetPointOnLine(result.x1);
                var secondPoint = line.GetPointOnLine(result.x2);
                // Length is taken from a Point3D built from the two segment end points, and every
                // numeric property is rounded by its setter as it is assigned here.
                var lineResultExcel = new LineResultExcel()
                {
                    ShellGuid = shell.Element.Guid,
                    ShellName = shell.Element.Name,
                    LineIndex = lineIndex,
                    EdgeConnectionName = edgeConnectionType.Name,
                    LoadCombinationGuid = loadCombination.Guid,
                    LoadCombinationName = loadCombination.Name,
                    LoadCombinationType = loadCombinationStringConverter.GetLoadCombinationTypeName(loadCombination.LoadCombinationType),
                    ForceType = forceType,
                    Value1 = result.y1,
                    Value2 = result.y2,
                    X1 = firstPoint.X,
                    Y1 = firstPoint.Y,
                    Z1 = firstPoint.Z,
                    X2 = secondPoint.X,
                    Y2 = secondPoint.Y,
                    Z2 = secondPoint.Z,
                    Length = new Point3D(firstPoint, secondPoint).GetLength(),
                    DesignValue = designValue,
                    Utilization = utilization
                };
                excelList.Add(lineResultExcel);
            }

        }
    }
}
