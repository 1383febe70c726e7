/*
 * Turns stored FEM line results into dimension results for walls, plates and line supports, or
 * runs a plastic optimization instead, depending on the project's method. On the FEM path,
 * RefreshDimensionResults clears the dimension and bar result repositories and then starts
 * CreateDimensionResults on a worker thread, which reports through the import dialog held in a
 * field. Each edge result is divided into pieces, and each piece is spread along its length by an
 * elastic, plastic or trapeze distribution. The pieces are then joined again and checked against
 * the FEM resultants and the edge connection's stiffnesses. Afterwards, reaction point loads
 * between bars and shells are added and bar results are copied. Equilibrium is then fixed between
 * elements and each plane's shells are checked for load and moment equilibrium, with the findings
 * collected in string builders and shown through the dialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.Converter.Results;
using Domain.DataTransferObject.Enums;
using Domain.Language.ImportStruXML;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.FEMResult.Functions;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Support;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.Equilibrium;
using Domain.UnitOfWork;
using PREFAB.Converters.FEMDesignResults.FixEquilibrium;
using PREFAB.PlasticOptimization;
using PREFAB.Services.Reactions;
using PREFAB.StruXML.Loads;
using WelveTia.StruXML.Results;

namespace WelveTia.Converters.FEMDesignResults.ConvertToDimensionResults
{
    /// <summary>
    /// Implements IDimensionResults. It holds the collaborators given to the constructor and the
    /// dialog of the import that is currently running.
    /// </summary>
    public class DimensionResults : IDimensionResults
    {
        private readonly LoadsFromOtherPlanes loadsFromOtherPlanes;
        private readonly IUnitOfWork unitOfWork;
        private readonly BarShellResultPointLoad barShellResultPointLoad;
        private readonly AnchorageForceToLineLoadConverter anchorageForceToLineLoadConverter;
        private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;
        /// <summary>
        /// Supplies the title for each group of messages shown at the end of CreateDimensionResults
        /// and by CheckPointConnections.
        /// </summary>
        private readonly ImportStruXMLLanguage importStruXMLLanguage = new ImportStruXMLLanguage();
        private readonly IEquilibrium equilibrium;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IElementService elementService;
        private readonly DivideFEMResult divideFEMResult;
        private readonly WelveTia.Converters.FEMDesignResults.LoadBalances.LoadEquilibrium loadEquilibrium;
        private readonly FixEquilibriumBetweenElements fixEquilibriumBetweenElements;
        private readonly OptimizationPlastic optimizationPlastic;
        /// <summary>
        /// Set by RefreshDimensionResults before the worker thread starts, then read from that
        /// thread by CreateDimensionResults and CheckPointConnections. Each new refresh replaces
        /// it.
        /// </summary>
        private DialogImportPREFABResults dialogImportPrefabResults;
        private bool isRefreshing = false;

        /// <summary>
        /// Only stores the collaborators. No work is done until GetSelectedSolutionType or
        /// RefreshDimensionResults is called.
        /// </summary>
        public DimensionResults(IUnitOfWork unitOfWork, BarShellResultPointLoad barShellResultPointLoad, AnchorageForceToLineLoadConverter anchorageForceToLineLoadConverter, EdgeConnectionResultSelector edgeConnectionResultSelector, IEquilibrium equilibrium, IElementJoinedMarkService elementJoinedMarkService, IElementService elementService, LoadsFromOtherPlanes loadsFromOtherPlanes, DivideFEMResult divideFEMResult, WelveTia.Converters.FEMDesignResults.LoadBalances.LoadEquilibrium loadEquilibrium, FixEquilibriumBetweenElements fixEquilibriumBetweenElements, OptimizationPlastic optimizationPlastic)
        {
            this.unitOfWork = unitOfWork;
            this.barShellResultPointLoad = barShellResultPointLoad;
            this.anchorageForceToLineLoadConverter = anchorageForceToLineLoadConverter;
            this.edgeConnectionResultSelector = edgeConnectionResultSelector;
            this.equilibrium = equilibrium;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.elementService = elementService;
            this.loadsFromOtherPlanes = loadsFromOtherPlanes;
            this.divideFEMResult = divideFEMResult;
            this.loadEquilibrium = loadEquilibrium;
            this.fixEquilibriumBetweenElements = fixEquilibriumBetweenElements;
            this.optimizationPlastic = optimizationPlastic;
        }

        /// <summary>
        /// Does nothing when the unit of work reports Size 0. The FEM path only starts the worker
        /// thread and returns, so IsCalculated is set right after that thread starts. The plastic
        /// path runs Optimize synchronously before the flag is set.
        /// </summary>
        public void GetSelectedSolutionType()
        {
            if (unitOfWork.Size == 0) { return; }
            if (unitOfWork.OtherProjectInformationRepository.GetMethodEnum() == MethodEnum.BasedOnFEMDesign)
            {
                RefreshDimensionResults();
            }
            else
            {
                GetOptimizedPlasticSolution();
            }
            unitOfWork.OtherProjectInformationRepository.SetIsCalculated(true);
        }

        public void GetOptimizedPlasticSolution()
        {
            // Times the optimization and logs it in seconds. Dividing by 1000d keeps the fraction,
            // so 2500 ms is logged as 2.5.
            var time = Stopwatch.StartNew();
            optimizationPlastic.Optimize();
            time.Stop();
            IoC.Logger.Info($"Time to find optimized solutions {(time.ElapsedMilliseconds / 1000d)} seconds");
        }

        public void RefreshDimensionResults()
        {
            // Both repositories are emptied on the calling thread before the worker starts, so the
            // worker always fills them from empty. The FEM results themselves are kept, since they
            // are the input.
            unitOfWork.DimensionResultRepository.RemoveAll();
            unitOfWork.BarResultRepository.RemoveAll();
            // The dialog must be in the field before thread.Start, because CreateDimensionResults
            // reports to it from its first line on.
            dialogImportPrefabResults = IoC.Get<DialogImportPREFABResults>();
            var thread = new Thread(CreateDimensionResults);
            dialogImportPrefabResults.SetImportThread(thread);
            thread.Start();
        }

        /// <summary>
        /// Runs on the worker thread and makes two passes over the same FEM results: first those
        /// whose element guid matches a shell, then those matching a line support. Each FEM result
        /// yields one stored dimension result. The exception is a combined distribution holding NaN
        /// or infinite values, which only produces an error line. Warnings and detach messages are
        /// reported, but their results are still stored.
        /// </summary>
        private void CreateDimensionResults()
        {
            dialogImportPrefabResults.ConvertingFEMResults();

            // An unknown solution type throws here, on the worker thread, after the dialog has
            // been told about the conversion and before any result is written.
            var distributionType = DistributionType.Elastic;
            switch (unitOfWork.OtherProjectInformationRepository.GetSolutionEnum())
            {
                case SolutionEnum.ElasticCompressionZones:
                    distributionType = DistributionType.Elastic;
                    break;
                case SolutionEnum.PlasticCompressionZones:
                    distributionType = DistributionType.Plastic;
                    break;
                case SolutionEnum.DirectConstantByElement:
                    distributionType = DistributionType.ConstantByElement;
                    break;
                default: throw new ArgumentOutOfRangeException();
            }

            // Materialized once, so both passes and the final femResults.Any check see the same
            // list.
            var femResults = unitOfWork.FEMResultRepository.GetAll().ToList();
            var warningBuilder = new StringBuilder();
            var detachBuilder = new StringBuilder();
            var errorBuilder = new StringBuilder();
            var loadInequilibriumBuilder = new StringBuilder();
            var momentBuilder = new StringBuilder();

            // These no-cover shells and both support lists are handed unchanged to every
            // DivideFEMResultToList call in both passes.
            var shells = elementJoinedMarkService.GetShellNoCoverElements().ToList();
            var lineSupports = unitOfWork.LineSupportRepository.GetAll().ToList();
            var pointSupports = unitOfWork.PointSupportRepository.GetAll().ToList();

            var tempGuid = Guid.Empty;
            IElementDefinition<ICoverMark> shell = null;
            foreach (var femResult in femResults)
            {
                if (tempGuid != femResult.ElementGuid)
                {
                    shell = elementJoinedMarkService.GetShellElements().FirstOrDefault(x => x.Element.Guid == femResult.ElementGuid);
                }

                // shell stays null when no shell element has the result's element guid, for
                // example when the result belongs to a line support. Such results are left for the
                // second pass.
                if (shell != null)
                {
                    var type = shell.Mark.Type;
                    // Only walls and plates get dimension results here. Results on other shell
                    // types are skipped without any message.
                    if (type != ElementType.Wall && type != ElementType.Plate) { continue; }

                    // ConstantByElement stores the FEM result unchanged, and so does the branch below
                    // for results without line results.
                    if (distributionType == DistributionType.ConstantByElement)
                    {
                        unitOfWork.DimensionResultRepository.Add(femResult.ToDimensionResult());
                    }
                    else if (!femResult.LineResults.Any())
                    {
                        unitOfWork.DimensionResultRepository.Add(femResult.ToDimensionResult());
                    }
                    else
                    {
                        // LineIndex selects which edge of the shell the result belongs to. That
                        // edge's EdgeConnectionType picks the edge connection whose stiffnesses
                        // and detach setting drive the conversion and the checks below.
                        var edge = elementService.GetEdge(shell.Element, femResult.LineIndex);
                        var edgeConnection = unitOfWork.EdgeConnectionRepository.Get(edge.EdgeConnectionType);

                        // Uplift comes from the result's load combination. It is passed into
                        // DivideMethod and also gates the detach check further down.
                        var uplift = unitOfWork.LoadCombinationRepository.Get(femResult.LoadCombinationGuid).Uplift;
                        // The direction flag is passed both to the divider and to
                        // DimensionResultFromList, which rejoins the pieces.
                        var oppositeDirection = OppositeDirection(edge, shell.Element);
                        var dividedFemResults = divideFEMResult.DivideFEMResultToList(shells, lineSupports, pointSupports, femResult, shell, oppositeDirection);

                        var dimensionResults = new List<IDimensionResult>();
                        var offsets = new List<double>();
                        // Each piece is converted on its own, and its offset is appended at the
                        // same index, so the two lists stay index-aligned for
                        // DimensionResultFromList.
                        foreach (var myDiv in dividedFemResults)
                        {
                            // Shear follows the connection's detachment here. The values 0.01 and
                            // 0.1 are the tolerance and xTolerance passed to DivideMethod.
                            var converted = CovertFEMResultToDimensionResult(distributionType, ShearDistributionType.Detach, 0.01, 0.1,
                                myDiv.FEMResult, edgeConnection, uplift);
                            dimensionResults.Add(converted);
                            offsets.Add(myDiv.Offset);
                        }

                        // The converted pieces are rejoined into one result along the edge. Pieces
                        // of no length are dropped before validation.
                        var dr = DivideDimensionResult.DimensionResultFromList(dimensionResults, offsets, oppositeDirection);
                        dr = DivideDimensionResult.RemoveDimensionResultWithNoLength(dr);
                        // A NaN or infinite value anywhere rejects the whole edge result: it is
                        // reported in errorBuilder and, because of continue, never stored.
                        if (!IsDimensionResultOK(dr))
                        {
                            errorBuilder.AppendLine(GetMessage(dr, shell.Element));
                            continue;
                        }

                        // diff is the largest force mismatch and diff2 the largest moment
                        // mismatch, printed as kN and kNm. Exceeding 1 or 3 only adds a warning;
                        // the result is still stored. For example, diff 0.8 with diff2 3.2 warns
                        // because of the moment.
                        var diff = CheckDifferenceDimensionResult(dr, femResult);
                        var diff2 = CheckDifferenceMomentDimensionResult(dr, femResult);
                        if (diff > 1d || diff2 > 3d)
                        {
                            warningBuilder.AppendLine(GetMessage(dr, shell.Element) + " (max. diff: " + diff.ToString("F3") + " kN, " +
                                                      diff2.ToString("F3") + " kNm)");
                        }

                        // Small parts are removed only after the comparison. So the warning
                        // reflects the full distribution, while the result that is detach-checked
                        // and stored is the trimmed one.
                        dr = DivideDimensionResult.RemoveSmallDimensionResult(dr);
                        // The stiffness check runs only for combinations marked Uplift. A failure
                        // adds a detach message but does not stop the result being stored.
                        if (uplift && !CheckDimensionResultToEdgeConnection(dr, edgeConnection))
                        {
                            detachBuilder.AppendLine(GetMessage(dr, shell.Element));
                        }
                        unitOfWork.DimensionResultRepository.Add(dr);
                    }
                }


            }

            // Second pass over the same results, for those whose element guid is a line support.
            // It mirrors the shell pass using the support's own EdgeType. It has no wall or plate
            // filter and no separate branch for results without line results.
            ILineSupport lineSupport = null;
            foreach (var femResult in femResults)
            {
                if (tempGuid != femResult.ElementGuid)
                {
                    lineSupport = unitOfWork.LineSupportRepository.FirstOrDefault(x => x.Guid == femResult.ElementGuid);
                }

                if (lineSupport != null)
                {
                    if (distributionType == DistributionType.ConstantByElement)
                    {
                        unitOfWork.DimensionResultRepository.Add(femResult.ToDimensionResult());
                    }
                    else
                    {
                        var edgeConnection = unitOfWork.EdgeConnectionRepository.Get(lineSupport.EdgeType);
                        var uplift = unitOfWork.LoadCombinationRepository.Get(femResult.LoadCombinationGuid).Uplift;
                        // The direction comes straight from the support's Start and End, with no
                        // local-to-global transform.
                        var oppositeDirection = OppositeDirection(lineSupport);
                        var dividedFemResults = divideFEMResult.DivideFEMResultToList(shells, lineSupports, pointSupports, femResult, lineSupport, oppositeDirection);
                        var dimensionResults = new List<IDimensionResult>();
                        var offsets = new List<double>();
                        foreach (var bar in dividedFemResults)
                        {
                            var converted = CovertFEMResultToDimensionResult(distributionType, ShearDistributionType.Detach, 0.01, 0.1, bar.FEMResult, edgeConnection, uplift);
                            dimensionResults.Add(converted);
                            offsets.Add(bar.Offset);
                        }

                        var dr = DivideDimensionResult.DimensionResultFromList(dimensionResults, offsets, oppositeDirection);
                        dr = DivideDimensionResult.RemoveDimensionResultWithNoLength(dr);
                        if (!IsDimensionResultOK(dr))
                        {
                            errorBuilder.AppendLine(GetMessage(dr, lineSupport));
                            continue;
                        }

                        var diff = CheckDifferenceDimensionResult(dr, femResult);
                        var diff2 = CheckDifferenceMomentDimensionResult(dr, femResult);
                        if (diff > 1d || diff2 > 3d)
                        {
                            warningBuilder.AppendLine(GetMessage(dr, lineSupport) + " (max. diff: " + diff.ToString("F3") + " kN, " +
                                                      diff2.ToString("F3") + " kNm)");
                        }

                        dr = DivideDimensionResult.RemoveSmallDimensionResult(dr);
                        if (uplift && !CheckDimensionResultToEdgeConnection(dr, edgeConnection))
                        {
                            detachBuilder.AppendLine(GetMessage(dr, lineSupport));
                        }
                        unitOfWork.DimensionResultRepository.Add(dr);
                    }
                }

            }

            // Runs once the dimension results of both passes are stored, before any message group
            // is shown.
            AddBarShellResults();
            AddFEMResultsToBarResultRepository();

            // Errors, then warnings, are shown before the point connection check and the detach
            // messages, so the dialog receives the groups in that order.
            if (errorBuilder.Length != 0)
            {
                dialogImportPrefabResults.ShowError(importStruXMLLanguage.ErrorInPREFABResult, errorBuilder);
            }
            if (warningBuilder.Length != 0)
            {
                dialogImportPrefabResults.ShowError(importStruXMLLanguage.ErrorInCheckingPREFABResult, warningBuilder);
            }

            CheckPointConnections();

            if (detachBuilder.Length != 0)
            {
                dialogImportPrefabResults.ShowError(importStruXMLLanguage.DetachError, detachBuilder);
            }

            // ElapsedMilliseconds / 1000 is integer division here, so 2500 ms is logged as 2
            // seconds.
            var stopwatch = Stopwatch.StartNew();
            // Runs after all dimension, bar-shell and bar results exist and before the load
            // equilibrium check reads them.
            fixEquilibriumBetweenElements.Fix();
            stopwatch.Stop();
            IoC.Logger.Info($"Fix equilibrium seconds {stopwatch.ElapsedMilliseconds / 1000}");

            // Without FEM results the equilibrium check is skipped, and both builders stay empty,
            // so neither equilibrium message is shown.
            if (femResults.Any())
            {
                // momentBuilder is replaced by the builder LoadEquilibriumResult creates. The
                // force messages are appended to the builder passed in, which is returned.
                loadInequilibriumBuilder = LoadEquilibriumResult(loadInequilibriumBuilder, out momentBuilder);
            }

            if (loadInequilibriumBuilder.Length != 0)
            {
                dialogImportPrefabResults.ShowError(importStruXMLLanguage.LoadEquilibrium, loadInequilibriumBuilder);
            }
            if (momentBuilder.Length != 0)
            {
                dialogImportPrefabResults.ShowError(importStruXMLLanguage.MomentEquilibrium, momentBuilder);
            }
            // Sent last, after every message group, whether or not any group was shown.
            dialogImportPrefabResults.FinishedReadingMessage();
        }

        /// <summary>
        /// Lists every point connection that references more than one element and shows them under
        /// the same title as conversion errors. Nothing is shown when each has at most one
        /// reference.
        /// </summary>
        private void CheckPointConnections()
        {
            var message = new StringBuilder();
            foreach (var pointConnection in unitOfWork.PointConnectionRepository.GetAll())
            {
                if (pointConnection.ElementReferences.Count > 1)
                {
                    message.AppendLine($"Point connection {pointConnection.Name} has more than one master element. Please edit the connection to have only one master element.");
                }
            }
            if (message.Length != 0)
            {
                dialogImportPrefabResults.ShowError(importStruXMLLanguage.ErrorInPREFABResult, message);
            }
        }

        /// <summary>
        /// Copies the FEM results of bar elements into the bar result repository. It walks the
        /// guid-sorted results once per bar instead of searching the whole list, and adds the
        /// DeepCopy of each match in a single AddRange.
        /// </summary>
        private void AddFEMResultsToBarResultRepository()
        {
            var startIndex = 0;
            var femResults = unitOfWork.FEMResultRepository.GetAll().OrderBy(x => x.ElementGuid).ToList();
            var max = femResults.Count;
            var newFemResults = new List<IFEMResult>();
            // With no FEM results nothing is added, and the bar result repository is left as it
            // was.
            if (max < 1) { return; }

            // Both sequences are sorted by guid, so one bar's results form a contiguous run and
            // later bars lie further on. For example, with result guids [A,A,B,C,C] and bars
            // [A,C]: indices 0 and 1 match A, index 2 ends the run and startIndex becomes 1. For C
            // the scan restarts at 1 and copies indices 3 and 4. A bar with no results scans to
            // the end without moving startIndex.
            foreach (var barGuid in elementJoinedMarkService.GetAllBarElements().Select(x => x.Element.Guid).OrderBy(x => x))
            {
                var newBar = false;
                for (var i = startIndex; i < max; i++)
                {
                    var femResult = femResults[i];
                    if (femResult.ElementGuid == barGuid)
                    {
                        newFemResults.Add(femResult.DeepCopy());
                        newBar = true;
                    }
                    else if (newBar)
                    {
                        // Restarting one entry before the first non-matching result still lies
                        // before the next bar's run, so no later match is skipped.
                        startIndex = Math.Max(i - 1, 0);
                        break;
                    }
                }
            }

            unitOfWork.BarResultRepository.AddRange(newFemResults);
        }

        /// <summary>
        /// Transforms the edge's first two points to global coordinates with the element's
        /// quaternion and placement, and returns true when dx + dy + dz is negative. For example,
        /// start (0,0,0) and end (-2,1,0) sum to -1 and give true. End (1,-1,0) sums to 0 and gives
        /// false.
        /// </summary>
        public bool OppositeDirection(IEdge edge, IElement element)
        {
            var start = edge.Points[0].TransformLocalToGlobal(element.Quaternion, element.Placement);
            var end = edge.Points[1].TransformLocalToGlobal(element.Quaternion, element.Placement);
            var coordinateDifferenceSum = (end.X - start.X) + (end.Y - start.Y) + (end.Z - start.Z);

            if (coordinateDifferenceSum < 0) { return true; }

            return false;
        }

        /// <summary>
        /// Same sum test, applied directly to the support's Start and End.
        /// </summary>
        public bool OppositeDirection(ILineSupport support)
        {
            var start = support.Start;
            var end = support.End;
            var coordinateDifferenceSum = (end.X - start.X) + (end.Y - start.Y) + (end.Z - start.Z);

            if (coordinateDifferenceSum < 0) { return true; }

            return false;
        }

        /// <summary>
        /// Builds the division with DivideMethod from the tolerances, the distribution type and the
        /// uplift flag, then fills the distributions through the private overload. edgeConnection
        /// must not be null when shearDistributionType is Detach, because its Detach setting is
        /// read in that case.
        /// </summary>
        public static DimensionResult CovertFEMResultToDimensionResult(DistributionType distributionType, ShearDistributionType shearDistributionType, double tolerance, double xTolerance, IFEMResult femResult, IEdgeConnection edgeConnection, bool uplift)
        {
            var lengthDivision = LineResultDivisionFunctions.DivideMethod(femResult, edgeConnection, tolerance, xTolerance, distributionType, uplift);
            return CovertFEMResultToDimensionResult(distributionType, shearDistributionType, femResult, edgeConnection, lengthDivision);
        }

        /// <summary>
        /// Divides by the result's length alone, with no tolerances or uplift, and then converts
        /// the same way as the overload above.
        /// </summary>
        public static DimensionResult CovertFEMResultToDimensionResultByLength(DistributionType distributionType, ShearDistributionType shearDistributionType, IFEMResult femResult, IEdgeConnection edgeConnection)
        {
            var lengthDivision = LineResultDivisionFunctions.DivideToLength(femResult.Length);
            return CovertFEMResultToDimensionResult(distributionType, shearDistributionType, femResult, edgeConnection, lengthDivision);
        }

        /// <summary>
        /// Copies the identifying fields, then fills the Y force first, because the shear placement
        /// reads the Y distribution. The Z force and the three moments follow, each from its own
        /// division. Each pair of a division becomes one LineDistribution.
        /// </summary>
        private static DimensionResult CovertFEMResultToDimensionResult(DistributionType distributionType, ShearDistributionType shearDistributionType, IFEMResult femResult, IEdgeConnection edgeConnection, LineResultDivision lengthDivision)
        {
            var dimResult = new DimensionResult()
            {
                LoadCombinationGuid = femResult.LoadCombinationGuid,
                ElementGuid = femResult.ElementGuid,
                LineIndex = femResult.LineIndex,
                Length = femResult.Length,
                MovingLocal = femResult.MovingLocal
            };

            foreach (var pair in lengthDivision.ForceYDivision)
            {
                dimResult.ForceDistribution.Y.Add(DistributionMethod(distributionType, ForceType.ForceY, pair, femResult));
            }
            // Shear is placed only where the Y distribution is negative in two cases: shear that
            // follows detachment on a connection that detaches (it then carries shear by friction
            // where it is pressed), or shear in the compression zone. In every other case it is
            // spread evenly over the full length.
            if ((shearDistributionType == ShearDistributionType.Detach && edgeConnection.Detach != DetachEnum.None) ||
                shearDistributionType == ShearDistributionType.CompressionZone)
            {
                // sum collects the total length of the Y segments whose resultant is negative, and
                // sum2 the sum of those resultants. So sum is never negative and sum2 never
                // positive.
                var sum = 0d;
                var sum2 = 0d;
                foreach (var line in dimResult.ForceDistribution.Y)
                {
                    var res = dimResult.GetResultantBetweenPoints(ForceType.ForceY, line.x1, line.x2);
                    if (res < 0)
                    {
                        sum += line.x2 - line.x1;
                        sum2 += res;
                    }
                }

                // Let R be femResult.Resultant(ForceX, 0, Length). Each compressed segment gets
                // res/sum2 · R · Length, spread over its own length. For example, Length 4, R 2,
                // segments [0,1] with -3 and [3,4] with -1: sum2 is -4, and the intensities are
                // 0.75·8 = 6 and 0.25·8 = 2. Then 6·1 + 2·1 = 8 = R·Length, so the total is kept.
                if (sum > .001)
                {
                    foreach (var line in dimResult.ForceDistribution.Y)
                    {
                        var res = dimResult.GetResultantBetweenPoints(ForceType.ForceY, line.x1, line.x2);
                        if (res < 0)
                        {
                            var pair = new Pair(line.x1, line.x2);
                            var length = line.x2 - line.x1;
                            var div = res / sum2;
                            dimResult.ForceDistribution.X.Add(DistributionMethodShear(pair, (div * femResult.Resultant(ForceType.ForceX, 0, femResult.Length) * femResult.Length / length)));
                        }
                    }
                }
                else if (Math.Abs(femResult.Resultant(ForceType.ForceX, 0, femResult.Length)) > 0)
                {
                    // Reached when no more than 0.001 of the length is compressed: the shear falls
                    // back to the full length. A zero shear resultant adds no X distribution at
                    // all.
                    var pair = new Pair(0, femResult.Length);
                    dimResult.ForceDistribution.X.Add(DistributionMethodShear(pair, femResult.Resultant(ForceType.ForceX, 0, femResult.Length)));
                }
            }
            else
            {
                // Every other case, including Detach on a connection whose Detach is None, spreads
                // R evenly over the full length, even when R is zero.
                var pair = new Pair(0, femResult.Length);
                dimResult.ForceDistribution.X.Add(DistributionMethodShear(pair, femResult.Resultant(ForceType.ForceX, 0, femResult.Length)));
            }
            foreach (var pair in lengthDivision.ForceZDivision)
            {
                dimResult.ForceDistribution.Z.Add(DistributionMethod(distributionType, ForceType.ForceZ, pair, femResult));
            }
            foreach (var pair in lengthDivision.MomentXDivision)
            {
                dimResult.MomentDistribution.X.Add(DistributionMethod(distributionType, ForceType.MomentX, pair, femResult));
            }
            foreach (var pair in lengthDivision.MomentYDivision)
            {
                dimResult.MomentDistribution.Y.Add(DistributionMethod(distributionType, ForceType.MomentY, pair, femResult));
            }
            foreach (var pair in lengthDivision.MomentZDivision)
            {
                dimResult.MomentDistribution.Z.Add(DistributionMethod(distributionType, ForceType.MomentZ, pair, femResult));
            }

            return dimResult;
        }

        /// <summary>
        /// Builds a constant segment with the same value at both ends of the pair.
        /// </summary>
        private static LineDistribution DistributionMethodShear(Pair pair, double averageShearForce)
        {
            var lineDist = new LineDistribution();

            lineDist.x1 = pair.First;
            lineDist.x2 = pair.Second;
            lineDist.y1 = averageShearForce;
            lineDist.y2 = averageShearForce;

            return lineDist;
        }

        /// <summary>
        /// Returns one segment for the given force type over the pair's span, passing the pair's
        /// added forces and moments to each FEM result function. Trapeze is linear from TrapezeLeft
        /// to TrapezeRight over the full span. Distribution types not handled by the switch return
        /// the LineDistribution as constructed.
        /// </summary>
        private static LineDistribution DistributionMethod(DistributionType distributionType, ForceType forceType, Pair pair, IFEMResult femResult)
        {
            var lineDist = new LineDistribution();
            switch (distributionType)
            {
                case DistributionType.Trapeze:
                    lineDist.x1 = pair.First;
                    lineDist.x2 = pair.Second;
                    lineDist.y1 = femResult.TrapezeLeft(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                    lineDist.y2 = femResult.TrapezeRight(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                    break;
                case DistributionType.Plastic:
                    // When the eccentricity is not acceptable for this span length, the plastic
                    // case falls back to the trapeze. Otherwise a constant Plastic value is placed
                    // on a span shortened by 2|e| on the side away from e, so its centre lies at
                    // the midpoint plus e. For example, span [0,2] with e 0.3 gives x1 0.6, x2 2,
                    // length 1.4 and centre 1.3.
                    if (LineResultFunction.EccentricityNotOK(femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight), pair.Second - pair.First))
                    {
                        lineDist.x1 = pair.First;
                        lineDist.x2 = pair.Second;
                        lineDist.y1 = femResult.TrapezeLeft(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                        lineDist.y2 = femResult.TrapezeRight(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                    }
                    else
                    {
                        lineDist.y1 = femResult.Plastic(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                        lineDist.y2 = femResult.Plastic(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);

                        if (femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight) > 0)
                        {
                            lineDist.x1 = pair.First + 2 * femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                            lineDist.x2 = pair.Second;
                        }
                        else
                        {
                            // With e of zero or less, the end moves instead. Span [0,2] with e
                            // -0.3 ends at 1.4, and e 0 keeps the whole span.
                            lineDist.x1 = pair.First;
                            lineDist.x2 = pair.Second + 2 * femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                        }
                    }
                    break;
                case DistributionType.Elastic:
                    // When PosNeg is true for this span, the elastic case uses the plain trapeze.
                    if (femResult.PosNeg(forceType, pair.First, pair.Second))
                    {
                        lineDist.x1 = pair.First;
                        lineDist.x2 = pair.Second;
                        lineDist.y1 = femResult.TrapezeLeft(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                        lineDist.y2 = femResult.TrapezeRight(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                    }
                    else
                    {
                        // ElasticLeft and ElasticRight give the values, and the branches below
                        // only choose the span. The exception is an unacceptable eccentricity,
                        // which overwrites the values with the trapeze ones.
                        lineDist.y1 = femResult.ElasticLeft(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                        lineDist.y2 = femResult.ElasticRight(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);

                        if (LineResultFunction.EccentricityNotOK(femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight), pair.Second - pair.First))
                        {
                            lineDist.x1 = pair.First;
                            lineDist.x2 = pair.Second;
                            lineDist.y1 = femResult.TrapezeLeft(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                            lineDist.y2 = femResult.TrapezeRight(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight);
                        }
                        else if (femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight) > (pair.Second - pair.First) / 6d)
                        {
                            // Outside the middle third (e > L/6), only a length of 3(L/2 - e)
                            // stays loaded, at the far end. For example, span [0,2] with e 0.5
                            // gives x1 = 3·(0.5 - 1/3) = 0.5, leaving 1.5 = 3·(1 - 0.5).
                            lineDist.x1 = pair.First + 3 * (femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight) - (pair.Second - pair.First) / 6d);
                            lineDist.x2 = pair.Second;
                        }
                        else if (femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft, pair.AddMomentRight) < -(pair.Second - pair.First) / 6d)
                        {
                            // Mirror case for e < -L/6: the end moves in by 3(|e| - L/6). So span
                            // [0,2] with e -0.5 ends at 1.5.
                            lineDist.x1 = pair.First;
                            lineDist.x2 = pair.Second + 3 * (femResult.Eccentricity(forceType, pair.First, pair.Second, pair.AddForceLeft, pair.AddForceRight, pair.AddMomentLeft,
                                    pair.AddMomentRight) + (pair.Second - pair.First) / 6d);
                        }
                        else
                        {
                            // Within the middle third, the elastic values cover the whole span.
                            lineDist.x1 = pair.First;
                            lineDist.x2 = pair.Second;
                        }
                    }
                    break;
            }

            return lineDist;
        }

        /// <summary>
        /// Checks ForceX, ForceY, ForceZ, MomentX, MomentY and MomentZ in that order, returning
        /// false at the first that fails CheckDimensionResultByForceType.
        /// </summary>
        private bool CheckDimensionResult(IDimensionResult dimResult, IFEMResult femResult)
        {
            if (!CheckDimensionResultByForceType(ForceType.ForceX, dimResult, femResult)) { return false; }
            if (!CheckDimensionResultByForceType(ForceType.ForceY, dimResult, femResult)) { return false; }
            if (!CheckDimensionResultByForceType(ForceType.ForceZ, dimResult, femResult)) { return false; }
            if (!CheckDimensionResultByForceType(ForceType.MomentX, dimResult, femResult)) { return false; }
            if (!CheckDimensionResultByForceType(ForceType.MomentY, dimResult, femResult)) { return false; }
            if (!CheckDimensionResultByForceType(ForceType.MomentZ, dimResult, femResult)) { return false; }

            return true;
        }

        /// <summary>
        /// Returns false as soon as any segment of any of the six distributions is rejected by
        /// IsLineDistributionNotOk. Empty distributions pass.
        /// </summary>
        private bool IsDimensionResultOK(IDimensionResult dimResult)
        {
            foreach (var lineDistribution in dimResult.ForceDistribution.X)
            {
                if (IsLineDistributionNotOk(lineDistribution)) return false;
            }

            foreach (var lineDistribution in dimResult.ForceDistribution.Y)
            {
                if (IsLineDistributionNotOk(lineDistribution)) return false;
            }

            foreach (var lineDistribution in dimResult.ForceDistribution.Z)
            {
                if (IsLineDistributionNotOk(lineDistribution)) return false;
            }

            foreach (var lineDistribution in dimResult.MomentDistribution.X)
            {
                if (IsLineDistributionNotOk(lineDistribution)) return false;
            }

            foreach (var lineDistribution in dimResult.MomentDistribution.Y)
            {
                if (IsLineDistributionNotOk(lineDistribution)) return false;
            }

            foreach (var lineDistribution in dimResult.MomentDistribution.Z)
            {
                if (IsLineDistributionNotOk(lineDistribution)) return false;
            }
            return true;
        }

        /// <summary>
        /// A force type fails only when the absolute difference exceeds 0.05 and also exceeds 0.5%
        /// of femResult.Resultant(forceType, 0, Length). For example, a difference of 0.1 against
        /// 10 is 1% and fails; against 100 it is 0.1% and passes. A zero base makes the ratio
        /// infinite, so any difference above 0.05 fails.
        /// </summary>
        private static bool CheckDimensionResultByForceType(ForceType forceType, IDimensionResult dimResult, IFEMResult femResult)
        {
            var diff = Math.Abs(dimResult.GetResultant(forceType) - femResult.Resultant(forceType));
            if (diff > 0.05 && Math.Abs(diff / femResult.Resultant(forceType, 0, femResult.Length)) > 0.005)
            {
                return false;
            }

            // ForceX skips the moment test. For the other types the moment difference is signed,
            // so this test fails only when the dimension value per length is above the FEM value
            // by those margins.
            if (forceType != ForceType.ForceX)
            {
                diff = (dimResult.GetResultantMoment(forceType) / dimResult.Length) - femResult.ResultantMoment(forceType, 0, femResult.Length);
                if (diff > 0.05 && Math.Abs(diff / femResult.ResultantMoment(forceType, 0, femResult.Length)) > 0.005)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the largest absolute difference between dimension and FEM resultants over all
        /// six types. Only when that exceeds 1 are further terms added: the difference of
        /// magnitudes for ForceX, and for the other types the dimension resultant per length
        /// against femResult.Resultant(type, 0, Length). Since max never drops, these terms change
        /// the number in the caller's warning, not whether the warning appears.
        /// </summary>
        private static double CheckDifferenceDimensionResult(IDimensionResult dimResult, IFEMResult femResult)
        {
            var max = 0d;
            max = Math.Max(max, Math.Abs(dimResult.GetResultant(ForceType.ForceX) - femResult.Resultant(ForceType.ForceX)));
            max = Math.Max(max, Math.Abs(dimResult.GetResultant(ForceType.ForceY) - femResult.Resultant(ForceType.ForceY)));
            max = Math.Max(max, Math.Abs(dimResult.GetResultant(ForceType.ForceZ) - femResult.Resultant(ForceType.ForceZ)));
            max = Math.Max(max, Math.Abs(dimResult.GetResultant(ForceType.MomentX) - femResult.Resultant(ForceType.MomentX)));
            max = Math.Max(max, Math.Abs(dimResult.GetResultant(ForceType.MomentY) - femResult.Resultant(ForceType.MomentY)));
            max = Math.Max(max, Math.Abs(dimResult.GetResultant(ForceType.MomentZ) - femResult.Resultant(ForceType.MomentZ)));

            if (max > 1)
            {
                max = Math.Max(max, Math.Abs(Math.Abs(dimResult.GetResultant(ForceType.ForceX)) - Math.Abs(femResult.Resultant(ForceType.ForceX))));
                max = Math.Max(max, Math.Abs(dimResult.GetResultant(ForceType.ForceY) / dimResult.Length - femResult.Resultant(ForceType.ForceY, 0, femResult.Length)));
                max = Math.Max(max, Math.Abs(dimResult.GetResultant(ForceType.ForceZ) / dimResult.Length - femResult.Resultant(ForceType.ForceZ, 0, femResult.Length)));
                max = Math.Max(max, Math.Abs(dimResult.GetResultant(ForceType.MomentX) / dimResult.Length - femResult.Resultant(ForceType.MomentX, 0, femResult.Length)));
                max = Math.Max(max, Math.Abs(dimResult.GetResultant(ForceType.MomentY) / dimResult.Length - femResult.Resultant(ForceType.MomentY, 0, femResult.Length)));
                max = Math.Max(max, Math.Abs(dimResult.GetResultant(ForceType.MomentZ) / dimResult.Length - femResult.Resultant(ForceType.MomentZ, 0, femResult.Length)));
            }

            return max;
        }

        /// <summary>
        /// Largest absolute difference of resultant moments over the five types other than ForceX.
        /// The caller warns when it exceeds 3.
        /// </summary>
        private static double CheckDifferenceMomentDimensionResult(IDimensionResult dimResult, IFEMResult femResult)
        {
            var max2 = Math.Max(0, Math.Abs(dimResult.GetResultantMoment(ForceType.ForceY) - femResult.ResultantMoment(ForceType.ForceY)));
            max2 = Math.Max(max2, Math.Abs(dimResult.GetResultantMoment(ForceType.ForceZ) - femResult.ResultantMoment(ForceType.ForceZ)));
            max2 = Math.Max(max2, Math.Abs(dimResult.GetResultantMoment(ForceType.MomentX) - femResult.ResultantMoment(ForceType.MomentX)));
            max2 = Math.Max(max2, Math.Abs(dimResult.GetResultantMoment(ForceType.MomentY) - femResult.ResultantMoment(ForceType.MomentY)));
            max2 = Math.Max(max2, Math.Abs(dimResult.GetResultantMoment(ForceType.MomentZ) - femResult.ResultantMoment(ForceType.MomentZ)));

            return max2;
        }

        /// <summary>
        /// A segment is rejected when either end value is NaN or infinite, or when a position is
        /// NaN. An infinite position is not rejected.
        /// </summary>
        private static bool IsLineDistributionNotOk(ILineDistribution lineDistribution)
        {
            return double.IsInfinity(lineDistribution.y1) || double.IsInfinity(lineDistribution.y2) ||
               double.IsNaN(lineDistribution.y1) || double.IsNaN(lineDistribution.y2) || double.IsNaN(lineDistribution.x1) || double.IsNaN(lineDistribution.x2);
        }

        /// <summary>
        /// No edge connection means nothing to check. Each force and moment distribution is checked
        /// against the positive and negative stiffness of the matching local direction, stopping at
        /// the first failure.
        /// </summary>
        private bool CheckDimensionResultToEdgeConnection(IDimensionResult dimResult, IEdgeConnection edgeConnection)
        {
            if (edgeConnection == null) { return true; }
            var stiffness = edgeConnection.Stiffnesses;

            if (!CheckStiffness(stiffness.MovingLocalX.Positive, stiffness.MovingLocalX.Negative, dimResult.ForceDistribution.X)) { return false; }
            if (!CheckStiffness(stiffness.MovingLocalY.Positive, stiffness.MovingLocalY.Negative, dimResult.ForceDistribution.Y)) { return false; }
            if (!CheckStiffness(stiffness.MovingLocalZ.Positive, stiffness.MovingLocalZ.Negative, dimResult.ForceDistribution.Z)) { return false; }
            if (!CheckStiffness(stiffness.RotationLocalX.Positive, stiffness.RotationLocalX.Negative, dimResult.MomentDistribution.X)) { return false; }
            if (!CheckStiffness(stiffness.RotationLocalY.Positive, stiffness.RotationLocalY.Negative, dimResult.MomentDistribution.Y)) { return false; }
            if (!CheckStiffness(stiffness.RotationLocalZ.Positive, stiffness.RotationLocalZ.Negative, dimResult.MomentDistribution.Z)) { return false; }

            return true;
        }

        /// <summary>
        /// A stiffness below 0.0001 counts as absent for that sign. Without positive stiffness, a
        /// distribution whose absolute resultants sum to less than 0.1 passes at once, skipping the
        /// negative test. Otherwise any segment whose end values sum above 0.001 fails. Without
        /// negative stiffness, any segment summing below -0.001 fails. For example, y1 -0.002 and
        /// y2 0.003 sum to 0.001 and pass the positive test.
        /// </summary>
        private bool CheckStiffness(double pos, double neg, IList<ILineDistribution> dist)
        {
            if (pos < 0.0001)
            {
                if (dist.Sum(x => Math.Abs(x.GetResultant())) < .1) { return true; }

                foreach (var d in dist)
                {
                    if (d.y1 + d.y2 > .001) { return false; }
                }
            }

            if (neg < 0.0001)
            {
                foreach (var d in dist)
                {
                    if (d.y1 + d.y2 < -.001) { return false; }
                }
            }
            return true;
        }

        /// <summary>
        /// Edges are numbered from one in the text, so LineIndex 0 prints as EdgeConnection no 1.
        /// The load combination must exist for its Name to be read.
        /// </summary>
        private string GetMessage(IDimensionResult dimensionResult, IElement element)
        {
            return string.Format("For loadcombination: {0} Element: {1} EdgeConnection no {2}", unitOfWork.LoadCombinationRepository.Get(dimensionResult.LoadCombinationGuid).Name, element.Name, dimensionResult.LineIndex + 1);
        }

        private string GetMessage(IDimensionResult dimensionResult, ILineSupport support)
        {
            return "For loadcombination: " + unitOfWork.LoadCombinationRepository.Get(dimensionResult.LoadCombinationGuid).Name + " LineSupport: " + support.Name + " ";
        }

        private string GetMessage(IElement element)
        {
            return "For element: " + element.Name;
        }

        /// <summary>
        /// Builds an OK-only message box with the given title and text and shows it through the
        /// application dispatcher, so a worker thread can call this. It then logs the same text as
        /// an error wrapped in an Exception.
        /// </summary>
        private static void ShowError(string title, StringBuilder message)
        {
            var messageBoxDialogViewModel = new MessageBoxDialogViewModel() { Title = title, CancelText = "OK" };
            messageBoxDialogViewModel.MessageStringBuilder.Append(message);
            System.Windows.Application.Current.Dispatcher.Invoke(() => { IoC.UI.ShowMessageThreadSafe(messageBoxDialogViewModel); });
            IoC.Logger.Error(title, new Exception(message.ToString()));
        }

        /// <summary>
        /// Checks that the model is in equilibrium
        /// </summary>
        private StringBuilder LoadEquilibriumResult(StringBuilder loadEquilibriumResult, out StringBuilder momentEquilibrium)
        {
            // Force messages are appended to the builder passed in, which is returned. Moment
            // messages go to this new builder, returned through out.
            momentEquilibrium = new StringBuilder();
            // The point loads on bars and the calculated combinations are read once. The shells
            // and the extra loads are rebuilt for each plane.
            var planes = elementService.GetUniquePlanes();
            var pointLoads = unitOfWork.PointLoadRepository.GetAll().ToList();
            var pointLoadsAssignedToBars = GetPointLoadsAssignedToBars(pointLoads);
            var loadCombinations = unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign();

            foreach (var plane in planes)
            {
                var elements = elementJoinedMarkService.GetShellNoCoverElements(plane).ToList();
                // The same truss elements are fetched for every plane and are only passed on to
                // LoadDifference.
                var bars = elementJoinedMarkService.GetTrussElements().ToList();
                var addLineLoads = new List<ILineLoad3D>();

                // Loads from other planes need the quaternion of the plane's first shell, so a
                // plane without shells gets none.
                if (elements.Any())
                {
                    var quaternion = elements.FirstOrDefault().Element.Quaternion;
                    addLineLoads = loadsFromOtherPlanes.GetLineLoadsFromOtherPlanes(plane, elements, quaternion, false);
                }

                var elementGuids = elements.Select(x => x.Element.Guid).ToList();

                var addPointLoads = new List<IPointLoad>();
                // Each bar-shell result connected to these shells becomes two point loads on its
                // shell, one force and one moment. Each is stored as a unit direction and a
                // magnitude, in the reaction load case of its combination. A result without its
                // own point uses the first point of its point connection.
                foreach (var barShellResult in unitOfWork.BarShellResultRepository.GetAllConnectedToShells(elementGuids))
                {
                    var point = barShellResult.Point;
                    if (point == null)
                    {
                        point = unitOfWork.PointConnectionRepository.Get(barShellResult.PointConnectionGuid).Points.First();
                    }
                    var force = barShellResult.Force.GetVector3D();
                    var moment = barShellResult.Moment.GetVector3D();

                    addPointLoads.Add(new PointLoad()
                    {
                        Placement = point,
                        AssignedToElementGuid = barShellResult.ShellGuid,
                        Direction = force.DeepCopy().ConvertToUnitVector(),
                        Value = force.GetLength(),
                        LoadType = LoadType.Force,
                        LoadCaseGuid = unitOfWork.LoadCombinationRepository.Get(barShellResult.LoadCombinationGuid).ConvertToUniqueGuidReactionLoadCase()
                    });
                    addPointLoads.Add(new PointLoad()
                    {
                        Placement = point,
                        AssignedToElementGuid = barShellResult.ShellGuid,
                        Direction = moment.DeepCopy().ConvertToUnitVector(),
                        Value = moment.GetLength(),
                        LoadType = LoadType.Moment,
                        LoadCaseGuid = unitOfWork.LoadCombinationRepository.Get(barShellResult.LoadCombinationGuid).ConvertToUniqueGuidReactionLoadCase()
                    });
                }

                // Results with exactly one bar guid are applied to that guid with force and moment
                // reversed, so the two sides of the connection carry equal and opposite loads.
                foreach (var barShellResult in unitOfWork.BarShellResultRepository.GetAllConnectedToBar(elementGuids).Where(x => x.BarGuids.Count() == 1))
                {
                    var point = barShellResult.Point;
                    if (point == null)
                    {
                        point = unitOfWork.PointConnectionRepository.Get(barShellResult.PointConnectionGuid).Points.First();
                    }
                    var force = barShellResult.Force.GetVector3D().Scale(-1);
                    var moment = barShellResult.Moment.GetVector3D().Scale(-1);

                    var barGuid = barShellResult.BarGuids.First();
                    addPointLoads.Add(new PointLoad()
                    {
                        Placement = point,
                        AssignedToElementGuid = barGuid,
                        Direction = force.DeepCopy().ConvertToUnitVector(),
                        Value = force.GetLength(),
                        LoadType = LoadType.Force,
                        LoadCaseGuid = unitOfWork.LoadCombinationRepository.Get(barShellResult.LoadCombinationGuid).ConvertToUniqueGuidReactionLoadCase()
                    });
                    addPointLoads.Add(new PointLoad()
                    {
                        Placement = point,
                        AssignedToElementGuid = barGuid,
                        Direction = moment.DeepCopy().ConvertToUnitVector(),
                        Value = moment.GetLength(),
                        LoadType = LoadType.Moment,
                        LoadCaseGuid = unitOfWork.LoadCombinationRepository.Get(barShellResult.LoadCombinationGuid).ConvertToUniqueGuidReactionLoadCase()
                    });
                }

                // Gathers, for one equilibrium evaluation, the element, cover, other-plane and
                // reaction loads of this plane's shells and the combinations from
                // GetAllCalculatedInFemDesign.
                var addParts = equilibrium.CheckShells(elements)
                    .AddLineLoads(unitOfWork.LineLoadRepository.GetLoadsAssignedToElements(elementGuids))
                    .AddLineLoads(unitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElements(elementGuids))
                    .AddLineLoads(addLineLoads)
                    .AddPointLoads(unitOfWork.PointLoadRepository.GetLoadsAssignedToElements(elementGuids))
                    .AddPointLoads(unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElements(elementGuids))
                    .AddPointLoads(addPointLoads)
                    .AddSurfaceLoads(unitOfWork.SurfaceLoadRepository.GetLoadsAssignedToElements(elementGuids))
                    .AddLoadCombinations(unitOfWork.LoadCombinationRepository.GetAllCalculatedInFemDesign());

                // Anchorage forces into the walls are added as line loads, together with the
                // anchorage elements themselves.
                var anchorages = elementJoinedMarkService.GetRebarTrussElements().ToList();
                addParts.AddLineLoads(anchorageForceToLineLoadConverter.GetAllAnchorageForcesConnectedToWalls(elements));
                addParts.AddAnchorages(anchorages);

                // Edge connection forces are added for every combination. Each is put into that
                // combination's reaction load case with its direction scaled by -1.
                var dictionaryLoads = edgeConnectionResultSelector.GetElementsLoadsDictionary(elements);
                var edgeConnectionLoad = new List<ILineLoad3D>();
                foreach (var connectionLoads in dictionaryLoads)
                {
                    foreach (var loadCombination in loadCombinations)
                    {
                        var all = connectionLoads.Value.SelectMany(x => x.GetAllForce(loadCombination.Guid)).ToList();
                        foreach (var force in all)
                        {
                            force.LoadCaseGuid = loadCombination.ConvertToUniqueGuidReactionLoadCase();
                            force.Direction.Scale(-1);
                        }
                        edgeConnectionLoad.AddRange(all);
                    }
                }
                addParts.AddLineLoads(edgeConnectionLoad);

                // Every element must appear in one of the returned entries, since First throws
                // otherwise.
                var errors = addParts.LoadCombinationEquilibriumInformation();
                foreach (var element in elements)
                {
                    var labelError = errors.First(x => x.ContainsElement(element.Element.Guid));
                    if (labelError.AnyLoadCombinationNotInEquilibrium())
                    {
                        var sumForceNumbers = 0;
                        var sumMomentNumbers = 0;
                        var maxForce = 0d;
                        var maxMoment = 0d;

                        // The bar point loads lying on this plane inside this shell are selected
                        // once per element and reused for each failing combination.
                        var specificPointLoadAssignedToBars = GetAllPointLoadsAssignedToBars(plane, pointLoadsAssignedToBars, element);
                        foreach (var loadCombinationGuid in labelError.GetLoadCombinationGuidsWithErrors())
                        {
                            var loadCombination = unitOfWork.LoadCombinationRepository.Get(loadCombinationGuid);

                            // LoadDifference returns the imbalance. X and Y are handled as force
                            // and Z as moment in the messages below, and the length used for the
                            // moment test comes back through out.
                            var force = loadEquilibrium.LoadDifference(plane, specificPointLoadAssignedToBars,
                                addLineLoads.Where(x => x.AssignedToElementGuid == element.Element.Guid).Where(x => x.LoadCaseGuid == loadCombinationGuid).ToList(),
                                unitOfWork.LineLoadRepository.GetLoadsAssignedToElement(element.Element.Guid).ToList(), pointLoads.Where(x => x.AssignedToElementGuid == element.Element.Guid).ToList(),
                                unitOfWork.CoverLineLoadRepository.GetLoadsAssignedToElement(element.Element.Guid).ToList(),
                                unitOfWork.CoverPointLoadRepository.GetLoadsAssignedToElement(element.Element.Guid).ToList(),
                                element.Element, bars, loadCombination, out var length);

                            // The recomputed planar imbalance and the largest planar force from
                            // the check must both exceed 1.4, since the smaller of the two is
                            // taken. For example, force (1.2, 0.9) passes the first test and has
                            // length 1.5. With a largest check force of 2.0 the minimum 1.5
                            // counts; with 1.3 it does not.
                            if (Math.Abs(force.X) > 1 || Math.Abs(force.Y) > 1)
                            {
                                var max = Math.Min(new Point2D(force).GetLength(), labelError.GetForces().Max(x => new Point2D(x.Force).GetLength()));
                                if (max > 1.4)
                                {
                                    sumForceNumbers++;
                                    maxForce = Math.Max(maxForce, max);
                                }
                            }


                            // The moment counts only when |Z| exceeds 3 and also 0.05 per unit of
                            // the returned length, and when both it and the largest |Moment.Z|
                            // from the check exceed 3. For example, Z 4 over length 50 gives 0.08
                            // and goes on to the next test; over length 100 it gives 0.04 and is
                            // ignored.
                            if (Math.Abs(force.Z) > 3 && Math.Abs(force.Z) / length > .05)
                            {
                                var max = Math.Min(Math.Abs(force.Z), labelError.GetForces().Max(x => Math.Abs(x.Moment.Z)));
                                if (max > 3)
                                {
                                    maxMoment = Math.Max(maxMoment, max);
                                    sumMomentNumbers++;
                                }
                            }
                        }

                        if (sumForceNumbers > 0 || sumMomentNumbers > 0)
                        {
                            // Any FEM result on the element with fewer than 9 line results marks
                            // it as coarse, which adds an extra line to each message group it is
                            // reported in.
                            var containsCoarseMesh = false;
                            foreach (var barResult in unitOfWork.FEMResultRepository.GetAllFEMResultOnElement(element.Element.Guid))
                            {
                                if (barResult.LineResults.Count < 9) containsCoarseMesh = true;
                            }

                            if (sumForceNumbers > 0)
                            {
                                // maxForce and maxMoment are the largest counted values over all
                                // failing combinations of this element, printed with one decimal.
                                loadEquilibriumResult = loadEquilibriumResult.AppendLine(GetMessage(element.Element) + " (" + maxForce.ToString("F1") + " kN)");
                                if (containsCoarseMesh) { loadEquilibriumResult = loadEquilibriumResult.AppendLine(GetMessage(element.Element) + " has parts with rough mesh"); }
                            }

                            if (sumMomentNumbers > 0)
                            {
                                momentEquilibrium = momentEquilibrium.AppendLine(GetMessage(element.Element) + " (" + maxMoment.ToString("F1") + " kNm)");
                                if (containsCoarseMesh) { momentEquilibrium = momentEquilibrium.AppendLine(GetMessage(element.Element) + " has parts with rough mesh"); }
                            }
                        }
                    }
                }
            }

            return loadEquilibriumResult;
        }

        /// <summary>
        /// Keeps the point loads assigned to any bar element, ordered by bar and then by load.
        /// </summary>
        private List<IPointLoad> GetPointLoadsAssignedToBars(List<IPointLoad> pointLoads)
        {
            var barPointLoads = new List<IPointLoad>();
            foreach (var barGuid in elementJoinedMarkService.GetAllBarElements().ToList().Select(x => x.Element.Guid).ToList())
            {
                foreach (var pointLoad in pointLoads)
                {
                    if (pointLoad.AssignedToElementGuid == barGuid)
                    {
                        barPointLoads.Add(pointLoad);
                    }
                }
            }
            return barPointLoads;
        }

        /// <summary>
        /// Keeps a bar point load for this shell when its global placement lies on the plane within
        /// tolerance 5, its local position is inside the mark's geometry, and
        /// IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint is false for that position.
        /// </summary>
        public List<IPointLoad> GetAllPointLoadsAssignedToBars(Plane plane, List<IPointLoad> pointLoadsAssignedToBars, IElementDefinition<ICoverMark> element)
        {
            var list = new List<IPointLoad>();
            foreach (var loadAssignedToBar in pointLoadsAssignedToBars)
            {
                var pt = loadAssignedToBar.Placement.TransformGlobalToLocal(element.Element.Quaternion, element.Element.Placement);
                var pointOnPlane = plane.IsPointOnPlane(loadAssignedToBar.Placement, 5);
                var pointInside = element.Mark.Geometry.IsPointInside(pt);
                if (pointOnPlane && pointInside && !elementService.IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(element.Element, pt))
                {
                    list.Add(loadAssignedToBar);
                }
            }

            return list;
        }

        /// <summary>
        /// Collects bar loads from other planes for every plane that has shells, using the first
        /// shell's quaternion. All of them are handed to AddLoadToBarShellResult in one call.
        /// </summary>
        public void AddBarShellResults()
        {
            var planes = elementService.GetUniquePlanes();
            var allPointLoads = new List<IPointLoad>();
            foreach (var plane in planes)
            {
                var elements = elementJoinedMarkService.GetShellNoCoverElements(plane).ToList();

                if (elements.Count > 0)
                {
                    var quaternion = elements.First().Element.Quaternion;
                    allPointLoads.AddRange(loadsFromOtherPlanes.GetBarLoads(plane, elements, quaternion, false));
                }
            }
            AddLoadToBarShellResult(allPointLoads);
        }

        /// <summary>
        /// Takes a single snapshot of the existing bar-shell results before adding any, so each new
        /// result is compared only with the originals, not with those added in this loop. The
        /// mirroring step runs afterwards whether or not anything was added.
        /// </summary>
        private void AddLoadToBarShellResult(List<IPointLoad> pointLoads)
        {
            var originalValues = unitOfWork.BarShellResultRepository.GetAll().ToList();
            foreach (var pointLoad in pointLoads)
            {
                var array = new List<Guid>() { pointLoad.AssignedToElementGuid };
                var barShellResult = new BarShellResult() { LoadCombinationGuid = pointLoad.LoadCaseGuid, ShellGuid = pointLoad.AssignedToElementGuid, Guid = Guid.NewGuid(), Point = pointLoad.Placement, BarGuids = array };
                // Load types other than Force and Moment leave both Force and Moment unset.
                switch (pointLoad.LoadType)
                {
                    case LoadType.Force:
                        barShellResult.Force = new Force(pointLoad.Direction.X * pointLoad.Value, pointLoad.Direction.Y * pointLoad.Value, pointLoad.Direction.Z * pointLoad.Value);
                        break;
                    case LoadType.Moment:
                        barShellResult.Moment = new Force(pointLoad.Direction.X * pointLoad.Value, pointLoad.Direction.Y * pointLoad.Value, pointLoad.Direction.Z * pointLoad.Value);
                        break;
                }

                if (Check(barShellResult, originalValues))
                {
                    unitOfWork.BarShellResultRepository.Add(barShellResult);
                }
            }
            AddMissingPointResultsBetweenShells();
        }

        /// <summary>
        /// Gives each shell-to-shell point connection a result on both shells. A result qualifies
        /// for mirroring when it has one bar guid, a point connection and no explicit point. It is
        /// mirrored onto that bar guid when that shell has no result for the same combination
        /// pointing back. The copy swaps shell and bar, gets a new guid and a switched sign. The
        /// bar guid must be a FEM shell key, or the dictionary lookup throws.
        /// </summary>
        private void AddMissingPointResultsBetweenShells()
        {
            var shellDict = elementJoinedMarkService.GetFEMShellElements().ToDictionary(x => x.Element.Guid, y => y);
            var dict = shellDict.Keys.ToDictionary(shellsKey => shellsKey, shellsKey => new List<IBarShellResult>());
            foreach (var barShellResult in unitOfWork.BarShellResultRepository.GetAll())
            {
                if (dict.ContainsKey(barShellResult.ShellGuid))
                {
                    dict[barShellResult.ShellGuid].Add(barShellResult);
                }
            }

            var newValues = new List<IBarShellResult>();
            foreach (var allConnectedToShell in unitOfWork.BarShellResultRepository.GetAllConnectedToBar(shellDict.Keys))
            {
                if (allConnectedToShell.BarGuids.Count() == 1 && allConnectedToShell.PointConnectionGuid != Guid.Empty && allConnectedToShell.Point == null)
                {
                    var barGuid = allConnectedToShell.BarGuids.First();
                    if (!dict[barGuid].Where(x => x.LoadCombinationGuid == allConnectedToShell.LoadCombinationGuid).Any(barShellResult => barShellResult.BarGuids.Any(guid => guid == allConnectedToShell.ShellGuid)))
                    {
                        var copy = allConnectedToShell.DeepCopy();
                        copy.ShellGuid = barGuid;
                        copy.BarGuids = new List<Guid>() { allConnectedToShell.ShellGuid };
                        copy.Guid = Guid.NewGuid();
                        copy.SwitchSign();
                        newValues.Add(copy);
                    }
                }
            }
            // New results are added after the loop, so the repository is not changed while it is
            // being enumerated, and the copies are not mirrored again in the same pass.
            unitOfWork.BarShellResultRepository.AddRange(newValues);
        }

        /// <summary>
        /// Decides whether a new result is added. It is rejected when its only bar is the shell
        /// itself. It is accepted when the shell has no original result, or none with the same
        /// number of bar guids. Otherwise it is rejected only when one of those originals sits at
        /// the same point.
        /// </summary>
        private bool Check(BarShellResult barShellResult, List<IBarShellResult> originalValues)
        {
            var barGuids = barShellResult.BarGuids.ToList();

            // If the bar is the shell itself
            if (barGuids.Count == 1 && barGuids[0] == barShellResult.ShellGuid)
            {
                return false;
            }

            // Check if shell is referred to in any of the BarShellResults.
            if (!originalValues.Where(x => x.ShellGuid == barShellResult.ShellGuid).Any()) { return true; }

            // Check for bar shell results with the same number of BarGuids in the original values.
            var originalShellResults = originalValues.Where(x => x.ShellGuid == barShellResult.ShellGuid && x.BarGuids.Count() == barShellResult.BarGuids.Count()).ToList();
            if (!originalShellResults.Any()) { return true; }

            // Loop over values and check that none refer to the same point.
            foreach (var shellResult in originalShellResults)
            {
                // Originals without their own point use the first point of their point connection.
                // A missing connection yields null, which never matches.
                var point = shellResult.Point ?? unitOfWork.PointConnectionRepository.Get(shellResult.PointConnectionGuid)?.Points.FirstOrDefault();
                if (point != null && point.Equals(barShellResult.Point)) { return false; }
            }
            return true;
        }

    }
}
