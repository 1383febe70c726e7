/*
 * Splits each line load that is not yet attached to an element into per-element pieces on shell
 * and bar elements, then stores those pieces. Assign first collects the unique planes of the shell
 * elements. Under each plane's index it keeps the shells on that plane and a full list of bars.
 * The lookup methods find the plane indexes the load's 3D line lies on and test only the elements
 * under those indexes. GetLineLoadSegments projects the load into each hit element's local 2D
 * system, clips it, and copies it once per piece; if the pieces overlap, the load gets no pieces.
 * Loads without pieces are logged, shown in a dialog and removed.
 */
namespace PREFAB.Services.Loads.Assign
{
    using Common;
    using Common.ExtensionMethods;
    using Common.ExtensionMethods.Geometry;
    using Common.ExtensionMethods.Geometry.Dimensions3D;
    using Common.InversionOfControl.Base;
    using Common.Interfaces.Geometry;
    using Common.Interfaces.Geometry.Dimensions3D;
    using Common.Geometry;
    using Common.ViewModels.Dialogs;
    using Common.ViewModels.Dialogs.MessageLogBox;
    using Domain.Language.LoadErrors;
    using Domain.Models.Dimension.GeometryParts;
    using Domain.Models.Dimension.Loads.LineLoad;
    using Domain.Services.Element;
    using Domain.UnitOfWork;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    /// <summary>
    /// Assign line loads to elements.
    /// </summary>
    public class AssignLineLoads
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        /// <summary>
        /// Keyed by position in uniquePlanes; each entry holds the shells GetOnPlane returned for
        /// that plane.
        /// </summary>
        private Dictionary<int, List<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>>> elements;
        /// <summary>
        /// Keyed like elements, but every entry is the full result of GetAllBarElements, so bars
        /// are narrowed only by the per-load checks in GetBarsLineLoadIntersects.
        /// </summary>
        private Dictionary<int, List<IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark>>> bars;

        /// <summary>
        /// Set per load to the first hit shell, or the first hit bar when no shell is hit; its
        /// local 2D system is the common frame for the overlap check.
        /// </summary>
        private Domain.Models.Dimension.ElementDefinition.IElement firstElement;
        /// <summary>
        /// The order of this list defines the keys of elements and bars, so both dictionaries must
        /// be rebuilt whenever it changes.
        /// </summary>
        private List<Plane> uniquePlanes;

        public AssignLineLoads(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }


        public void Assign()
        {
            var stopWatch = Stopwatch.StartNew();
            // Materialised once because it is used both to find the planes and to group shells per
            // plane.
            var shellElements = this.elementJoinedMarkService.GetShellElements().ToList();
            uniquePlanes = shellElements.GetUniquePlanes().ToList();
            elements = new Dictionary<int, List<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>>>();
            bars = new Dictionary<int, List<IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark>>>();
            var index = 0;
            foreach (var plane in uniquePlanes)
            {
                this.elements.Add(index, shellElements.GetOnPlane(plane, 7).ToList());
                // Queried again for every plane, so with three planes the bar list is fetched
                // three times and every index holds the same bars.
                this.bars.Add(index, this.elementJoinedMarkService.GetAllBarElements().ToList());
                index++;
            }

            // Must run after the dictionaries are filled, since the lookup methods index them by
            // plane position.
            var loadsWhichAreNotAssigned = AssignLineLoadsToElements();

            stopWatch.Stop();
            IoC.Logger.Info($"Line loads assign time {stopWatch.ElapsedMilliseconds} milliseconds");

            if (loadsWhichAreNotAssigned.Any())
            {
                IoC.Logger.Error("The following line loads could not be assigned to elements:\r\n" + loadsWhichAreNotAssigned.GetStringMessage());

                // Only one dialog is shown, however many loads failed.
                OnMultipleElementsErrorMessage();

                // Remove the loads which are not assigned anywhere, because they will add garbage bytes to the file.
                this.unitOfWork.LineLoadRepository.RemoveRange(loadsWhichAreNotAssigned);
            }

            // Remove the loads which are not assigned anywhere, because they will add garbage bytes to the file.
            this.unitOfWork.LineLoadRepository.RemoveRange(this.unitOfWork.LineLoadRepository.GetAllLoadsNotAssignedToElement());
            // Called on the point load repository after the line load removals above.
            this.unitOfWork.PointLoadRepository.RefreshPerformanceDictionary();
        }

        /// <summary>
        /// Gathers the pieces of every unassigned load and adds them in one batch after the loop;
        /// the source loads are left for the final removal in Assign.
        /// </summary>
        private List<ILineLoad3D> AssignLineLoadsToElements()
        {
            var dialogProgressBarn = IoC.UI.GetProgressDialogViewModel("ImportFile", 1000);

            var loadsWhichAreNotAssigned = new List<ILineLoad3D>();
            var assignedLoads = new List<ILineLoad3D>();
            foreach (var lineLoad3D in this.unitOfWork.LineLoadRepository.GetAllLoadsNotAssignedToElement())
            {
                // One progress iteration per source load.
                dialogProgressBarn.TimeEstimation.StartIteration("AssignLineLoads");
                List<ILineLoad3D> loadSegments = GetLineLoadSegments(lineLoad3D);

                // A load with no pieces, including one rejected for overlapping pieces, is
                // returned for reporting and removal.
                if (loadSegments == null || !loadSegments.Any())
                {
                    loadsWhichAreNotAssigned.Add(lineLoad3D);
                    continue;
                }

                assignedLoads.AddRange(loadSegments);
            }

            this.unitOfWork.LineLoadRepository.AddRange(assignedLoads);

            return loadsWhichAreNotAssigned;
        }

        private static void OnMultipleElementsErrorMessage()
        {
            LoadErrorsLanguage loadErrorsLanguage = new LoadErrorsLanguage();
            MessageLogBoxDialogViewModel viewModel = new MessageLogBoxDialogViewModel
            {
                Title = loadErrorsLanguage.LineLoadError,
                Icon = Common.Enum.InformationTypeEnum.Error
            };

            viewModel.MessageStringBuilder.Append(loadErrorsLanguage.LineLoadOnMultipleElements);
            IoC.UI.ShowMessageLogThreadSafe(viewModel);
        }

        /// <summary>
        /// Check the shells and bars if the line load intersects with the element. Return line load segments which
        /// are intersecting the shells and bars.
        /// </summary>
        /// <param name="lineLoad3D"></param>
        /// <returns></returns>
        private List<ILineLoad3D> GetLineLoadSegments(ILineLoad3D lineLoad3D)
        {
            // Every piece is also stored here, converted into firstElement's 2D system, so pieces
            // from differently oriented elements can be compared in one frame.
            var rendererLineSegments = new List<LineSegment2D>();
            var shells = GetShellsLineLoadIntersects(lineLoad3D);
            var bars = GetBarsLineLoadIntersects(lineLoad3D);
            var lineLoad3DSegments = new List<ILineLoad3D>();
            // Neither kind of element is hit, so the empty list marks the load as not assigned.
            if (!shells.Any() && !bars.Any())
            {
                return lineLoad3DSegments;
            }

            // Shells take precedence over bars when choosing the common frame.
            firstElement = shells.Any() ? shells[0].Element : bars[0].Element;

            foreach (var element in shells)
            {
                LineSegment2D lineSegment = lineLoad3D.ProjectionLineLoadToElementLineSegment2D(element.Element);
                // A shell may return several inside pieces, and each becomes its own load copy.
                var intersectionLineSegment2Ds = element.Mark.Get2DLineSegmentsInside(lineSegment);
                foreach (var intersectionLineSegmentPoint in intersectionLineSegment2Ds)
                {
                    lineLoad3DSegments.Add(CreateLineLoadForLineSegment(intersectionLineSegmentPoint, lineLoad3D, element.Element));

                    rendererLineSegments.Add(LineSegment2D.NewLineSegment().
                        Point1(element.Element.TransformToOtherLocal2DSystem(intersectionLineSegmentPoint.Point1, firstElement)).
                        Point2(element.Element.TransformToOtherLocal2DSystem(intersectionLineSegmentPoint.Point2, firstElement)));
                }
            }

            foreach (var bar in bars)
            {
                LineSegment2D lineSegment = lineLoad3D.ProjectionLineLoadToElementLineSegment2D(bar.Element);
                // Only parallel overlaps count, and the default tolerance is applied.
                var intersectionPoints = lineSegment.GetIntersection(bar.Mark.Edge.GetLineSegment()).
                                                                OnlyParallelIntersections().
                                                                ToleranceDefault();
                // A piece needs two points, and only the first two are used.
                if (intersectionPoints.Count >= 2)
                {
                    rendererLineSegments.Add(LineSegment2D.NewLineSegment().
                        Point1(bar.Element.TransformToOtherLocal2DSystem(intersectionPoints[0], firstElement)).
                        Point2(bar.Element.TransformToOtherLocal2DSystem(intersectionPoints[1], firstElement)));

                    lineLoad3DSegments.Add(CreateLineLoadForLineSegment(
                        LineSegment2D.NewLineSegment().Point1(intersectionPoints[0]).Point2(intersectionPoints[1]),
                        lineLoad3D,
                        bar.Element));
                }
            }

            // Each piece is added to both lists together, so an empty list here means
            // lineLoad3DSegments is empty too.
            if (!rendererLineSegments.Any())
            {
                return lineLoad3DSegments;
            }

            // If any two pieces overlap in the common frame (6 is passed as the argument), the
            // whole load is rejected rather than split. An example is two shells that both contain
            // the same stretch of the load, which would give two coinciding pieces.
            return rendererLineSegments.AnyLineSegmentsOverlapping(6) ? new List<ILineLoad3D>() : lineLoad3DSegments;
        }

        /// <summary>
        /// Returns the shells where the line load intersects.
        /// </summary>
        /// <param name="lineLoad3D"></param>
        /// <returns></returns>
        private List<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>> GetShellsLineLoadIntersects(ILineLoad3D lineLoad3D)
        {
            var resultingShells = new List<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>>();
            // Only shells under the plane indexes that match the load's line are tested.
            var planesThatLineLoadIntersects = GetPlaneIndexesLineLoadIsOn(lineLoad3D);

            foreach (var planeIndex in planesThatLineLoadIntersects)
            {
                var shellDefinitions = elements[planeIndex];
                if (shellDefinitions.Any())
                {
                    foreach (var shellDefinition in shellDefinitions)
                    {
                        // Elements with no definition are skipped, and the bounding-box test comes
                        // before the costlier outline checks.
                        if (shellDefinition.Element == null || !lineLoad3D.IsBoxIntersecting(shellDefinition))
                        {
                            continue;
                        }

                        LineSegment2D lineSegment = lineLoad3D.ProjectionLineLoadToElementLineSegment2D(shellDefinition.Element);
                        // A shell qualifies if the projected load crosses one of its straight
                        // outer edges; edges of any other type are ignored here.
                        if (shellDefinition.Mark.Geometry.OuterGeometry.Edges.Any(edge => edge.EdgeType == Domain.DataTransferObject.Enums.EdgeType.Line && edge.IsIntersecting(lineSegment)))
                        {
                            resultingShells.Add(shellDefinition);
                        }
                        else if (shellDefinition.Mark.Geometry.IsLineSegmentInside(lineSegment))
                        {
                            resultingShells.Add(shellDefinition);
                        }
                    }
                }
            }

            return resultingShells;
        }

        /// <summary>
        /// Returns the section bars which intersects the line load.
        /// </summary>
        /// <param name="lineLoad3D"></param>
        /// <returns></returns>
        private List<IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark>> GetBarsLineLoadIntersects(ILineLoad3D lineLoad3D)
        {
            var resultingBars = new List<IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark>>();
            var planesThatLineLoadIntersects = GetPlaneIndexesLineLoadIsOn(lineLoad3D);
            foreach (var planeIndex in planesThatLineLoadIntersects)
            {
                foreach (var bar in this.bars[planeIndex])
                {
                    // A bar must have its placement on the load's line, a bounding box that meets
                    // the load, and a box parallel to the load.
                    if (bar.Element != null && lineLoad3D.IsPointOnLine(bar.Element.Placement)
                        && lineLoad3D.IsBoxIntersecting(bar) && bar.GetBoundingBox3D().IsParallel(lineLoad3D))
                    {
                        LineSegment2D lineSegment = lineLoad3D.ProjectionLineLoadToElementLineSegment2D(bar.Element);
                        var barLineSegment = bar.Mark.GetLineSegment();
                        // The Guid check is needed because every plane index holds the same bars,
                        // so a load lying on two planes would otherwise add each bar twice. The
                        // bar must also overlap the load in parallel at two or more points.
                        if (barLineSegment != null && !resultingBars.Any(existing => existing.Element.Guid == bar.Element.Guid)
                            && lineSegment.GetIntersection(barLineSegment).OnlyParallelIntersections().ToleranceDefault().Count >= 2)
                        {
                            resultingBars.Add(bar);
                        }
                    }
                }
            }

            return resultingBars;
        }

        /// <summary>
        /// Returns the indexes of the planes that the line load is on.
        /// </summary>
        /// <param name="lineLoad3D"></param>
        /// <returns></returns>
        private IEnumerable<int> GetPlaneIndexesLineLoadIsOn(ILineLoad3D lineLoad3D)
        {
            // Every plane is tested, so one load may match several indexes; 12 is passed to
            // IsOnPlane with the line.
            Line3D line = lineLoad3D.Get3DLine();
            List<int> indexes = new List<int>();
            for (int index = 0; index < uniquePlanes.Count; index++)
            {
                if (uniquePlanes[index].IsOnPlane(line, 12))
                {
                    indexes.Add(index);
                }
            }

            return indexes;
        }

        #region AssignLoad

        /// <summary>
        /// Returns null when no segment is given. Otherwise it copies the source load, gives the
        /// copy a new Guid so it is distinct from the source, ties it to the element, and passes
        /// the piece's end points, mapped back to 3D through the element, to SelectPart.
        /// </summary>
        private static ILineLoad3D CreateLineLoadForLineSegment(LineSegment2D lineSegment2D, ILineLoad3D lineLoad3D, Domain.Models.Dimension.ElementDefinition.IElement element)
        {
            if (lineSegment2D == null)
            {
                return null;
            }

            var newLoad = lineLoad3D.DeepCopy();
            newLoad.Guid = System.Guid.NewGuid();
            newLoad.AssignedToElementGuid = element.Guid;
            return newLoad.SelectPart(element.Get3DLocation(lineSegment2D.Point1), element.Get3DLocation(lineSegment2D.Point2));
        }

        #endregion
    }
}
