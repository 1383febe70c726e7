/*
 * Loads FEM-Design analysis results through LoadFEMResults, checks them against the model in the
 * unit of work, and stores them as FEM results, bar-shell results at point connections, point
 * support results and cover point and line loads. GetFEMResults first clears the stored results
 * and compares element counts from the analysis data with counts from the repositories. It then
 * walks each active load combination, sending bar, line connection, line support and point support
 * edges through AddEdgeResult and point connections through AddPointResult. Problems are gathered
 * during one call in three StringBuilder fields that the helpers append to, and any entry in
 * errorFEMResults makes the call remove every stored result again after showing the message.
 * Assigned point loads and missing edge connections are added at the end, whether or not analysis
 * data was loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.ViewModels.Dialogs.MessageBox;
using Domain.Converter.Results;
using Domain.DataTransferObject.DimensionResult;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.LineLoad;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.PointConnections;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;
using Domain.UnitOfWork;
using PREFAB.Services;
using WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;
using LoadFEMResults = WelveTia.Converters.FEMDesignResults.FEMResult.LoadFEMResults;
using FEMResultModel = Domain.Models.Dimension.FEMResult.FEMResult;

namespace WelveTia.Converters.FEMDesignResults.ConvertToFEMResults
{
    public class FEMResults : IFEMResults
    {
        /// <summary>
        /// Collects count mismatches and out-of-range placements. If it is not empty at the end of
        /// GetFEMResults, all results stored in that call are removed.
        /// </summary>
        private StringBuilder errorFEMResults;
        /// <summary>
        /// Collects the names of active load combinations without uplift. It is reset on each call
        /// and filled by AddLoadCombinationResult.
        /// </summary>
        private StringBuilder errorLoadCombinations;
        /// <summary>
        /// Collects nonzero error codes reported per load combination. They are shown in a dialog
        /// but do not cause results to be removed.
        /// </summary>
        private StringBuilder errorCode;
        private readonly IUnitOfWork unitOfWork;
        private readonly MissingEdgeConnections missingEdgeConnections;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IElementService elementService;
        private readonly SimplifyCoverLineLoads simplifyCoverLineLoads;
        private readonly LoadFEMResults loadFEMResults;
        private readonly BarResultAddFEMDesignAssignedLoad barResultAddFEMDesignAssignedLoad;
        private readonly FixResultRotation fixResultRotation;

        public FEMResults(IUnitOfWork unitOfWork,
                          MissingEdgeConnections missingEdgeConnections,
                          IElementJoinedMarkService elementJoinedMarkService,
                          IElementService elementService,
                          SimplifyCoverLineLoads simplifyCoverLineLoads,
                          LoadFEMResults loadFEMResults,
                          BarResultAddFEMDesignAssignedLoad barResultAddFEMDesignAssignedLoad,
                          FixResultRotation fixResultRotation)
        {
            this.unitOfWork = unitOfWork;
            this.missingEdgeConnections = missingEdgeConnections;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.elementService = elementService;
            this.simplifyCoverLineLoads = simplifyCoverLineLoads;
            this.loadFEMResults = loadFEMResults;
            this.barResultAddFEMDesignAssignedLoad = barResultAddFEMDesignAssignedLoad;
            this.fixResultRotation = fixResultRotation;
        }

        /// <summary>
        /// Rebuilds all stored results from the latest analysis files. The steps are: clear, check
        /// counts, store per-combination results, run the rotation pass, add cover loads, then
        /// report errors and discard on failure.
        /// </summary>
        public void GetFEMResults(IEnumerable<IPointLoad> pointLoadsAssignedToElement)
        {
            // Reset on each call so that messages from an earlier run are not reported again.
            errorLoadCombinations = new StringBuilder();
            errorFEMResults = new StringBuilder();
            errorCode = new StringBuilder();

            // A non-empty error is shown, but processing continues. A null resultAnalysis skips
            // all result building below.
            var resultAnalysis = loadFEMResults.LoadFEMResultsFiles(out var error);
            if (!string.IsNullOrEmpty(error))
            {
                ShowError("Error in getting results from FEMDesign", new StringBuilder().AppendLine(error));
            }

            // Old results are cleared before anything is added, so after a failed load these
            // repositories hold no FEM, bar-shell, cover load or point support results.
            unitOfWork.FEMResultRepository.RemoveAll();
            unitOfWork.BarShellResultRepository.RemoveAll();
            unitOfWork.CoverLineLoadRepository.RemoveAll();
            unitOfWork.CoverPointLoadRepository.RemoveAll();
            unitOfWork.PointSupportResultRepository.RemoveAll();

            // Local counts come from the repositories. Edge connections and internal panels are
            // summed per element by the helpers at the end of the class.
            var numberOfEdgeConnections = NumberOfEdgeConnections();
            var numberOfBars = unitOfWork.BarRepository.GetAll().ToList().Count + unitOfWork.FictitiousBarRepository.GetAll().ToList().Count;
            var numberOfSlabs = unitOfWork.SlabRepository.GetAll().ToList().Count;
            var numberOfInternalPanels = NumberOfInternalPanels();
            var numberOfPointConnections = unitOfWork.PointConnectionRepository.GetAll().ToList().Count;
            var numberOfFictitiousShells = unitOfWork.FictitiousShellRepository.GetAll().Count();
            var numberOfLineSupports = unitOfWork.LineSupportRepository.GetAll().Count();
            var numberOfPointSupports = unitOfWork.PointSupportRepository.GetAll().Count();

            if (resultAnalysis != null)
            {
                // Two DataItem entries are summed and compared with bars plus fictitious bars. A
                // mismatch is recorded but does not stop processing.
                var barsInFemDesign = resultAnalysis.DataItem[160] + resultAnalysis.DataItem[168];
                if (barsInFemDesign != numberOfBars)
                {
                    errorFEMResults.AppendLine("Wrong number of bars compared to FEM-Design calculation");
                }

                // Compared with slabs, internal panels and fictitious shells together. For
                // example, 4 slabs, 2 panels with 3 internal panels each, and 1 fictitious shell
                // require the two entries to sum to 11.
                var shellsInFemDesign = resultAnalysis.DataItem[177] + resultAnalysis.DataItem[178];
                if (shellsInFemDesign != numberOfSlabs + numberOfInternalPanels + numberOfFictitiousShells)
                {
                    errorFEMResults.AppendLine("Wrong number of shells compared to FEM-Design calculation");
                }

                var pointConnectionsInFEMDesign = resultAnalysis.DataItem[192];
                if (pointConnectionsInFEMDesign != numberOfPointConnections)
                {
                    errorFEMResults.AppendLine("Wrong number of pointconnections compared to FEM-Design calculation");
                }

                var pointSupportsInFEMDesign = resultAnalysis.DataItem[101];
                if (pointSupportsInFEMDesign != numberOfPointSupports)
                {
                    errorFEMResults.AppendLine("Wrong number of pointsupports compared to FEM-Design calculation");
                }

                var lineSupportsInFEMDesign = resultAnalysis.DataItem[190];
                if (lineSupportsInFEMDesign != numberOfLineSupports)
                {
                    errorFEMResults.AppendLine("Wrong number of linesupports compared to FEM-Design calculation");
                }

                // AddLoadCombinationResult runs for every combination, so flags are copied onto
                // the stored combination even when it is inactive or skipped by a count check
                // below.
                foreach (var loadCombinationResult in resultAnalysis.LoadCombinations)
                {
                    AddLoadCombinationResult(loadCombinationResult);
                    // Each per-combination count must match before any of that combination's
                    // results are stored. The first mismatch records an error and skips the whole
                    // combination, and since the error lands in errorFEMResults, all results are
                    // removed at the end as well.
                    if (loadCombinationResult.Active)
                    {
                        if (loadCombinationResult.BarEdgeResults.Count != numberOfBars)
                        {
                            errorFEMResults.AppendLine($"Load combination: {unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name}" +
                                                       " Wrong number of bars compared to FEM-Design calculation");
                            continue;
                        }
                        // Line connection edges are compared with the summed edge connections of
                        // FEM shell elements, not with the shell count checked earlier.
                        if (loadCombinationResult.LineConnectionEdgeResults.Count != numberOfEdgeConnections)
                        {
                            errorFEMResults.AppendLine($"Load combination: {unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name}" +
                                                       " Wrong number of shells compared to FEM-Design calculation");
                            continue;
                        }

                        if (loadCombinationResult.PointConnectionResults.Count != numberOfPointConnections)
                        {
                            errorFEMResults.AppendLine($"Load combination: {unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name}" +
                                                       " Wrong number of point connections compared to FEM-Design calculation");
                            continue;
                        }
                        if (loadCombinationResult.PointSupportEdgeResults.Count != numberOfPointSupports)
                        {
                            errorFEMResults.AppendLine($"Load combination: {unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name}" +
                                                       " Wrong number of point supports compared to FEM-Design calculation");
                            continue;
                        }
                        if (loadCombinationResult.LineSupportEdgeResults.Count != numberOfLineSupports)
                        {
                            errorFEMResults.AppendLine($"Load combination: {unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name}" +
                                                       " Wrong number of line supports compared to FEM-Design calculation");
                            continue;
                        }
                        // Bars, line connections, line supports and point supports all share
                        // AddEdgeResult, while point connections go through AddPointResult.
                        foreach (var edgeResult in loadCombinationResult.BarEdgeResults)
                        {
                            AddEdgeResult(loadCombinationResult, edgeResult);
                        }
                        foreach (var edgeResult in loadCombinationResult.LineConnectionEdgeResults)
                        {
                            AddEdgeResult(loadCombinationResult, edgeResult);
                        }
                        foreach (var pointResult in loadCombinationResult.PointConnectionResults)
                        {
                            AddPointResult(loadCombinationResult, pointResult);
                        }
                        foreach (var edgeResult in loadCombinationResult.LineSupportEdgeResults)
                        {
                            AddEdgeResult(loadCombinationResult, edgeResult);
                        }
                        foreach (var edgeResult in loadCombinationResult.PointSupportEdgeResults)
                        {
                            AddEdgeResult(loadCombinationResult, edgeResult);
                        }
                    }
                }

                // Called once, after all combinations are processed and before cover loads are
                // added and errors are checked.
                fixResultRotation.FixResults();

                // Each section of each cover result becomes one force point load placed at the
                // section start. The section's end values are not used here.
                if (resultAnalysis.CoverPointLoads != null)
                {
                    foreach (var loadResult in resultAnalysis.CoverPointLoads)
                        foreach (var pointResult in loadResult.CoverResults)
                            foreach (var sectionResult in pointResult.SectionResults)
                            {
                                var pointLoad = new PointLoad
                                {
                                    Direction = sectionResult.StartDirection,
                                    Placement = sectionResult.StartPosition,
                                    Value = sectionResult.StartLoad,
                                    LoadType = LoadType.Force,
                                    LoadCaseGuid = loadResult.LoadCase,
                                    Guid = Guid.NewGuid(),
                                    AssignedToElementGuid = pointResult.ShellBarId,
                                    CoverOriginatedGuid = pointResult.CoverOriginatedGuid
                                };

                                unitOfWork.CoverPointLoadRepository.Add(pointLoad);
                            }
                }
                if (resultAnalysis.CoverLineLoads != null)
                {
                    foreach (var loadCaseResult in resultAnalysis.CoverLineLoads)
                        foreach (var lineResult in loadCaseResult.CoverResults)
                        {
                            // Creates one force line load per section, keeping both start and end
                            // values so that a varying load keeps its shape.
                            var lineLoads = lineResult.SectionResults
                                .Select(sectionResult => new LineLoad3D
                                {
                                    Direction = sectionResult.StartDirection,
                                    Start = sectionResult.StartPosition,
                                    End = sectionResult.EndPosition,
                                    StartValue = sectionResult.StartLoad,
                                    EndValue = sectionResult.EndLoad,
                                    LoadType = LoadType.Force,
                                    LoadCaseGuid = loadCaseResult.LoadCase,
                                    Guid = Guid.NewGuid(),
                                    AssignedToElementGuid = lineResult.ShellBarId,
                                    CoverOriginatedGuid = lineResult.CoverOriginatedGuid
                                }).Cast<ILineLoad3D>().ToList();
                            // Sections whose start equals their end are dropped before merging,
                            // for example a section from (1,0,0) to (1,0,0).
                            lineLoads = lineLoads.Where(x => !x.Start.Equals(x.End)).ToList();

                            // Merging is applied to one cover result's list at a time, within a
                            // single load case.
                            unitOfWork.CoverLineLoadRepository.AddRange(simplifyCoverLineLoads.MergeCoverLineLoads(lineLoads));
                        }
                }

                // Error codes are shown but do not cause stored results to be removed.
                if (errorCode.Length != 0)
                {
                    ShowError("Error in FEM-Design in calculation of loadcombination", errorCode);
                }

                // Any count or placement problem discards everything stored in this call,
                // including cover loads. The load combination flags set by
                // AddLoadCombinationResult are kept.
                if (errorFEMResults.Length != 0)
                {
                    ShowError("Error in getting localX in FEMResult", errorFEMResults);
                    unitOfWork.FEMResultRepository.RemoveAll();
                    unitOfWork.BarShellResultRepository.RemoveAll();
                    unitOfWork.CoverPointLoadRepository.RemoveAll();
                    unitOfWork.CoverLineLoadRepository.RemoveAll();
                    unitOfWork.PointSupportResultRepository.RemoveAll();
                }
            }
            // Runs even when resultAnalysis is null or the results were discarded.
            barResultAddFEMDesignAssignedLoad.AddAssignedPointLoadsToBarResults(pointLoadsAssignedToElement);
            missingEdgeConnections.AddMissingEdgeConnections();
        }

        /// <summary>
        /// Delegates to LoadFEMResults for the size of the result files.
        /// </summary>
        public long GetFileSize()
        {
            return loadFEMResults.GetSize();
        }

        /// <summary>
        /// Copies the analysis flags onto the stored load combination. The combination must exist
        /// in the repository, since its Name and properties are used without a null check.
        /// </summary>
        private void AddLoadCombinationResult(LoadCombinationResult loadCombinationResult)
        {
            if (!loadCombinationResult.Uplift && loadCombinationResult.Active)
            {
                errorLoadCombinations.AppendLine($"Load combination: {unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name}");
            }

            // Zero codes are skipped, so a combination with codes {0, 3, 0, 7} adds two lines.
            foreach (var error in loadCombinationResult.ErrorCode.Where(error => error != 0))
            {
                errorCode.AppendLine($"Load combination: {unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination).Name} " +
                                     $"ErrorCode = {error}");
            }

            var loadCombination = unitOfWork.LoadCombinationRepository.Get(loadCombinationResult.LoadCombination);
            loadCombination.Active = loadCombinationResult.Active;
            loadCombination.Crack = loadCombinationResult.Crack;
            loadCombination.Uplift = loadCombinationResult.Uplift;
            loadCombination.Plastic = loadCombinationResult.Plastic;
            loadCombination.SecondOrder = loadCombinationResult.SecondOrder;
            loadCombination.ImpShape = loadCombinationResult.ImpShape;
            loadCombination.ConstructionStage = loadCombinationResult.ConstructionStage;
            loadCombination.NonLinearSoil = loadCombinationResult.NonLinearSoil;
            loadCombination.GroundWater = loadCombinationResult.GroundWater;
        }

        /// <summary>
        /// Builds one FEMResultModel per edge with one LineResult per node, ordered by increasing
        /// placement. It then validates the result, adjusts it for single-direction supports and
        /// stores it, and for point supports also stores a PointSupportResult.
        /// </summary>
        private void AddEdgeResult(LoadCombinationResult loadCombinationResult, EdgeResult edgeResult)
        {
            var femResult = new FEMResultModel
            {
                Guid = Guid.NewGuid(),
                LoadCombinationGuid = loadCombinationResult.LoadCombination,
                ElementGuid = edgeResult.ShellBarId,
                LineIndex = edgeResult.EdgeIndex,
                Length = edgeResult.Length,
                MovingLocal = edgeResult.MovingLocal
            };

            foreach (var nodeEdgeResult in edgeResult.NodeEdgeResults)
            {
                // The nested initializers set members on the Force and Moment instances the
                // LineResult already holds, so those instances must not be null.
                var lineResult = new LineResult
                {
                    Placement = nodeEdgeResult.X,
                    Force =
                    {
                        X = nodeEdgeResult.InternalForce.Force.X,
                        Y = nodeEdgeResult.InternalForce.Force.Y,
                        Z = nodeEdgeResult.InternalForce.Force.Z
                    },
                    Moment =
                    {
                        X = nodeEdgeResult.InternalForce.Moment.X,
                        Y = nodeEdgeResult.InternalForce.Moment.Y,
                        Z = nodeEdgeResult.InternalForce.Moment.Z
                    }
                };
                femResult.LineResults.Add(lineResult);
            }
            // An edge with no nodes is neither stored nor reported.
            if (!femResult.LineResults.Any())
            {
                return;
            }

            // Only the first and last placements decide the order. For example, placements 5, 2.5,
            // 0 are reversed to 0, 2.5, 5.
            if (femResult.LineResults[femResult.LineResults.Count - 1].Placement < femResult.LineResults[0].Placement)
            {
                femResult = RevertFEMResult(femResult);
            }

            // A failed check only records an error naming the element, the support, or just the
            // combination. The result is still stored below.
            if (!CheckFEMResult(femResult))
            {
                if (unitOfWork.ElementRepository.Get(femResult.ElementGuid) == null)
                {
                    if (unitOfWork.PointSupportRepository.Get(femResult.ElementGuid) != null)
                    {
                        errorFEMResults.AppendLine($"Load combination: {unitOfWork.LoadCombinationRepository.Get(femResult.LoadCombinationGuid).Name} FEMResult for pointsupport {unitOfWork.PointSupportRepository.Get(femResult.ElementGuid).Name} ");
                    }
                    else if (unitOfWork.LineSupportRepository.Get(femResult.ElementGuid) != null)
                    {
                        errorFEMResults.AppendLine($"Load combination: {unitOfWork.LoadCombinationRepository.Get(femResult.LoadCombinationGuid).Name} FEMResult for linesupport {unitOfWork.LineSupportRepository.Get(femResult.ElementGuid).Name} ");
                    }
                    else
                    {
                        errorFEMResults.AppendLine($"Load combination: {unitOfWork.LoadCombinationRepository.Get(femResult.LoadCombinationGuid).Name} ");
                    }
                }
                else
                {
                    // The edge connection number is reported one-based, so LineIndex 0 appears as
                    // 1.
                    errorFEMResults.AppendLine($"Load combination: {unitOfWork.LoadCombinationRepository.Get(femResult.LoadCombinationGuid).Name} FEMResult for element " +
                                               $"{unitOfWork.ElementRepository.Get(femResult.ElementGuid).Name} EdgeConnection no {femResult.LineIndex + 1}");
                }
            }
            // Runs before storing, so the stored result holds the adjusted forces.
            ChangeLoadDirectionForSingleDirectionSupports(edgeResult, femResult);
            unitOfWork.FEMResultRepository.Add(femResult);
            // A point support also gets a PointSupportResult, built from its first node after any
            // reversal.
            if (unitOfWork.PointSupportRepository.Get(femResult.ElementGuid) != null)
            {
                AddPointSupportResult(femResult);
            }
        }

        /// <summary>
        /// For supports restrained in one direction only, copies the single load value into every
        /// restrained force and moment component. The other components are left as a freshly
        /// constructed Force has them.
        /// </summary>
        private void ChangeLoadDirectionForSingleDirectionSupports(EdgeResult edgeResult, IFEMResult femResult)
        {
            var lineSupport = unitOfWork.LineSupportRepository.Get(edgeResult.ShellBarId);
            var pointSupport = unitOfWork.PointSupportRepository.Get(edgeResult.ShellBarId);

            // Non-supports, and results whose loads are not in a single direction, are left
            // unchanged.
            if (lineSupport == null && pointSupport == null ||
                !femResult.GetLoadDirections().LoadInSingleDirection)
            {
                return;
            }

            var loadDirections = femResult.GetLoadDirections();
            // If the id matches both a line support and a point support, the line support's edge
            // type is used.
            var support = unitOfWork.EdgeConnectionRepository.Get(lineSupport != null ? lineSupport.EdgeType : pointSupport.EdgeType);
            var forceType = loadDirections.SingleLoadDirection();

            if (!support.Stiffnesses.IsOneDirection())
            {
                return;
            }

            // Example: a single value of 12 and a support restrained only in MovingLocalZ put 12
            // into Force.Z on every node, and no other component is assigned.
            foreach (var lineResult in femResult.LineResults)
            {
                var value = lineResult.GetForceValue(forceType);
                lineResult.Force = new Force();
                lineResult.Moment = new Force();
                if (!support.Stiffnesses.MovingLocalX.IsFree())
                {
                    lineResult.Force.X = value;
                }
                if (!support.Stiffnesses.MovingLocalY.IsFree())
                {
                    lineResult.Force.Y = value;
                }
                if (!support.Stiffnesses.MovingLocalZ.IsFree())
                {
                    lineResult.Force.Z = value;
                }
                if (!support.Stiffnesses.RotationLocalX.IsFree())
                {
                    lineResult.Moment.X = value;
                }
                if (!support.Stiffnesses.RotationLocalY.IsFree())
                {
                    lineResult.Moment.Y = value;
                }
                if (!support.Stiffnesses.RotationLocalZ.IsFree())
                {
                    lineResult.Moment.Z = value;
                }
            }
        }

        /// <summary>
        /// Stores one BarShellResult per point connection. The connection's first element reference
        /// is used as the shell, and the other connected bars are kept as a set.
        /// </summary>
        private void AddPointResult(LoadCombinationResult loadCombinationResult, PointResult pointResult)
        {
            var pointConnection = unitOfWork.PointConnectionRepository.Get(pointResult.PointConnectionId);
            // Connections without element references produce no result.
            if (!pointConnection.ElementReferences.Any())
            {
                return;
            }

            // The HashSet drops duplicates and the shell guid. For example, Bars {A, B, A, S} with
            // first reference S gives {A, B}.
            var barGuid = new HashSet<Guid>();
            barGuid.UnionWith(pointResult.Bars);
            barGuid.Remove(pointConnection.ElementReferences[0]);

            var result = new BarShellResult
            {
                LoadCombinationGuid = loadCombinationResult.LoadCombination,
                PointConnectionGuid = pointResult.PointConnectionId,
                Force = new Force(pointResult.NodeResult.InternalForce.Force.X, pointResult.NodeResult.InternalForce.Force.Y, pointResult.NodeResult.InternalForce.Force.Z),
                Moment = new Force(pointResult.NodeResult.InternalForce.Moment.X, pointResult.NodeResult.InternalForce.Moment.Y, pointResult.NodeResult.InternalForce.Moment.Z),
                BarGuids = barGuid
            };
            if (pointConnection.ElementReferences.Any())
            {
                result.ShellGuid = pointConnection.ElementReferences[0];
            }

            unitOfWork.BarShellResultRepository.Add(result);
        }

        /// <summary>
        /// Returns a new result with a new Guid and the LineResults in reverse order. The
        /// LineResult objects themselves are shared with the input, not copied.
        /// </summary>
        public FEMResultModel RevertFEMResult(FEMResultModel femResult)
        {
            var revertFEMResult = new FEMResultModel()
            {
                ElementGuid = femResult.ElementGuid,
                Length = femResult.Length,
                MovingLocal = femResult.MovingLocal,
                LoadCombinationGuid = femResult.LoadCombinationGuid,
                Guid = Guid.NewGuid(),
                LineIndex = femResult.LineIndex
            };

            for (int i = 0; i < femResult.LineResults.Count; i++)
            {
                revertFEMResult.LineResults.Add(femResult.LineResults[femResult.LineResults.Count - 1 - i]);
            }

            return revertFEMResult;
        }

        /// <summary>
        /// Accepts placements between 0 and Length with a tolerance of 0.0001. With Length 3, a
        /// placement of 3.00005 passes and 3.0002 fails, and an empty list also fails.
        /// </summary>
        private bool CheckFEMResult(IFEMResult femResult)
        {
            if (!femResult.LineResults.Any())
            {
                return false;
            }

            foreach (var lineResult in femResult.LineResults)
            {
                if (lineResult.Placement < -0.0001)
                {
                    return false;
                }
                if (lineResult.Placement > femResult.Length + 0.0001)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Uses only the first LineResult, which has the lowest placement after any reversal in
        /// AddEdgeResult. AddEdgeResult calls it only for non-empty results.
        /// </summary>
        private void AddPointSupportResult(IFEMResult femResult)
        {
            var result = new PointSupportResult
            {
                LoadCombinationGuid = femResult.LoadCombinationGuid,
                SupportGuid = femResult.ElementGuid,
                Guid = Guid.NewGuid(),
                Force = new Point3D(
                    femResult.LineResults[0].Force.X,
                    femResult.LineResults[0].Force.Y,
                    femResult.LineResults[0].Force.Z),
                Moment = new Point3D(
                    femResult.LineResults[0].Moment.X,
                    femResult.LineResults[0].Moment.Y,
                    femResult.LineResults[0].Moment.Z)
            };
            unitOfWork.PointSupportResultRepository.Add(result);
        }

        /// <summary>
        /// Shows the dialog through the UI dispatcher with Invoke, which waits for the call to
        /// return. It then logs the message as the text of an exception.
        /// </summary>
        private static void ShowError(string title, StringBuilder message)
        {
            var dialogViewModel = new MessageBoxDialogViewModel { Title = title, CancelText = "OK" };
            dialogViewModel.MessageStringBuilder.Append(message);
            Application.Current.Dispatcher.Invoke(() =>
            {
                IoC.UI.ShowMessageThreadSafe(dialogViewModel);
            });
            IoC.Logger.Error(title, new Exception(message.ToString()));
        }

        /// <summary>
        /// Sums edge connections over FEM shell elements. This is the expected number of line
        /// connection edge results per active combination.
        /// </summary>
        private int NumberOfEdgeConnections()
        {
            return elementJoinedMarkService.GetFEMShellElements().Sum(element => elementService.GetNumberOfEdgeConnections(element.Element));
        }

        /// <summary>
        /// Sums internal panels over all panel elements, for use in the shell count check.
        /// </summary>
        private int NumberOfInternalPanels()
        {
            var internalPanels = 0;
            foreach (var panel in elementJoinedMarkService.GetPanelElements())
            {
                internalPanels += panel.Mark.InternalPanels.Count();
            }

            return internalPanels;
        }
    }
}
