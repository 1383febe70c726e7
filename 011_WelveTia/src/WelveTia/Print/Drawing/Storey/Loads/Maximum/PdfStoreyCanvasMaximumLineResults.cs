/*
 * Collects shell edge line loads for each printable load combination type into separate bottom and
 * top ShellMaximumForces sets. It then draws their MaximumCompression and MaximumTension values on
 * the PDF canvas as dimension lines labelled in kN/m, with the load combination name as tooltip.
 * DrawMaximumForces is the entry point: it filters the edge results and computes the avoid areas
 * once, then for each type rebuilds the force sets and draws them for physical slabs and
 * fictitious shells. State passes between methods through fields, and the shared
 * FloorLoadPlanMembershipLayerBuilder's IsTop and IsUp flags are set just before each draw call
 * that reads them.
 */
using Common.Extensions;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.Language.Mechanics;
using Common.Math;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.Interfaces;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Fictitious;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Canvas;
using FluentPDF.Canvas.OverLap;
using FluentPDF.Common;
using FluentPDF.File;
using JetBrains.Annotations;
using PREFAB.Services.Reactions;
using WelveTia.Converters.FEMDesignResults.FixEquilibrium;
using WelveTia.Print.Drawing.Storey.Loads.Maximum.Layers;
using WelveTia.Services.Shell;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.Print.Drawing.Storey.Loads.Maximum
{
    /// <summary>
    /// One instance keeps per-type state in fields that every DrawMaximumForces call overwrites.
    /// </summary>
    public class PdfStoreyCanvasMaximumLineResults
    {
        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();
        private readonly IPdfBuilder pdfBuilder;
        private readonly IBuildingSelector buildingSelector;
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly Shell2DLineBox shell2DLineBox;
        private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;
        private readonly FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder;
        protected ICanvasBuilderFacade Canvas;
        /// <summary>
        /// Bottom-side forces, taken from results whose global Y has Z near -1, and replaced for
        /// each load combination type.
        /// </summary>
        private ShellMaximumForces elementMaximumForcesBottom;
        /// <summary>
        /// Top-side counterpart, taken from results whose global Y has Z near +1.
        /// </summary>
        private ShellMaximumForces elementMaximumForcesTop;
        /// <summary>
        /// Edge results are filtered once in DrawMaximumForces and reused for every load
        /// combination type.
        /// </summary>
        private IList<DimensionResult3D> results;
        /// <summary>
        /// Type currently being processed; it is set in the loop before
        /// GetMaximumForceLoadCombinationType reads it.
        /// </summary>
        private LoadCombinationType loadCombinationType;
        /// <summary>
        /// Bounding boxes of shell lines that each drawn label is given as invalid areas.
        /// </summary>
        private List<BoundingBox2D> avoidAreas;

        public PdfStoreyCanvasMaximumLineResults(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector, IUnitOfWork unitOfWork,
            ILoadCombinationService loadCombinationService, Shell2DLineBox shell2DLineBox, EdgeConnectionResultSelector edgeConnectionResultSelector,
            FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.shell2DLineBox = shell2DLineBox;
            this.edgeConnectionResultSelector = edgeConnectionResultSelector;
            this.floorLoadPlanMembershipLayerBuilder = floorLoadPlanMembershipLayerBuilder;
        }

        public void DrawMaximumForces()
        {
            // Keeps results whose global Y Z-component has a magnitude below 1.00001. For example,
            // Z = 1 passes and Z = 1.2 is dropped. GetMaximumForceLoadCombinationType narrows this
            // further to Z near -1 or +1.
            results = edgeConnectionResultSelector.GetElementsLoads(buildingSelector.Shells().GetFEMMarks())
                .Where(x => Math.Abs(x.GetGlobalY().Z) - 1 < Math.Pow(10, -5)).ToList();
            Canvas = pdfBuilder.ContinueCanvas();
            // Builder settings that stay the same for every load combination type are set once,
            // before the loop.
            floorLoadPlanMembershipLayerBuilder.AdditionalLayers = new List<string> { mechanicsLanguage.LineLoads };
            floorLoadPlanMembershipLayerBuilder.ElementType = ElementType.Cover;
            // Computed once and reused by every AddValue call.
            avoidAreas = shell2DLineBox.GetLineBoundingBox(buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid));

            foreach (var loadCombinationType in loadCombinationService.GetAllLoadCombinationTypesToPrint())
            {
                // The layer name is taken from the current type.
                floorLoadPlanMembershipLayerBuilder.LoadCombinationLayer = loadCombinationType.ToString();
                floorLoadPlanMembershipLayerBuilder.AddLayerColumnMemberships(new List<ElementType> { ElementType.Cover });
                // The type must be stored before the force sets are rebuilt, because
                // GetMaximumForceLoadCombinationType reads this field rather than a parameter.
                this.loadCombinationType = loadCombinationType;
                GetMaximumForceLoadCombinationType();
                DrawResults();
            }
        }

        /// <summary>
        /// Rebuilds the bottom and top force sets for the current type by going through every load
        /// combination of that type against every filtered edge result.
        /// </summary>
        private void GetMaximumForceLoadCombinationType()
        {
            // New sets are created for each type, so values from a previous type never carry over
            // into this type's labels.
            elementMaximumForcesBottom = new ShellMaximumForces();
            elementMaximumForcesTop = new ShellMaximumForces();

            foreach (var loadCombination in loadCombinationService.GetAllLoadCombinationsToPrintByType(loadCombinationType))
                foreach (
                    var slabOnPoleMembershipDisplay in results)
                {
                    // A Z within 1e-5 of -1 marks a bottom result; for example, Z = -0.999995 is
                    // 0.000005 away and qualifies. Results between the two bands passed the
                    // earlier filter but are not added here.
                    if (Math.Abs(slabOnPoleMembershipDisplay.GetGlobalY().Z - (-1)) < Math.Pow(10, -5))
                        foreach (var lineLoad3D in slabOnPoleMembershipDisplay.GetForceY(loadCombination.Guid))
                        {
                            // Only lines with a load are added, keyed by the result's line index
                            // and the combination guid.
                            if (lineLoad3D.AnyLoad())
                            {
                                elementMaximumForcesBottom.AddForce(lineLoad3D, slabOnPoleMembershipDisplay.GetLineIndex(),
                                    loadCombination.Guid);
                            }
                        }

                    // Same handling for Z near +1, feeding the top set; one result cannot meet
                    // both tests.
                    if (Math.Abs(slabOnPoleMembershipDisplay.GetGlobalY().Z - 1) < Math.Pow(10, -5))
                        foreach (var lineLoad3D in slabOnPoleMembershipDisplay.GetForceY(loadCombination.Guid))
                        {
                            if (lineLoad3D.AnyLoad())
                            {
                                elementMaximumForcesTop.AddForce(lineLoad3D, slabOnPoleMembershipDisplay.GetLineIndex(), loadCombination.Guid);
                            }
                        }
                }
        }

        /// <summary>
        /// Slabs are drawn before fictitious shells, and both use the force sets of the current
        /// type.
        /// </summary>
        private void DrawResults()
        {
            DrawSlabMarkResults();
            FictiousShellResults();
        }

        /// <summary>
        /// Places each physical slab's labels along the segment from its bounding box's minimum to
        /// its maximum corner, transformed to global coordinates and then shifted sideways.
        /// </summary>
        private void DrawSlabMarkResults()
        {
            foreach (var slab in buildingSelector.Shells().GetPhysicalMarks())
            {
                var boundingBox2D = slab.Mark.Geometry.GetBoundingBox2D();
                var globalPlacement = slab.Element.Placement;
                var globalQuaternion = slab.Element.Quaternion;
                var lineSegment =
                    LineSegment3D.NewLineSegment()
                        .Point1(boundingBox2D.MinimumPoint.TransformLocalToGlobal(globalQuaternion, globalPlacement))
                        .Point2(boundingBox2D.MaximumPoint.TransformLocalToGlobal(globalQuaternion, globalPlacement));

                var lineSegment2D = LineSegment2D.NewLineSegment().Point1(lineSegment.Point1).Point2(lineSegment.Point2);
                var shellCorner = slab.Element.GetShellCorner(slab.Mark.GetOffsetToShellCorner());
                var point2D = new Point2D(slab.Element.Placement, shellCorner);

                // The shift uses point2D's length and is negated only when point2D equals the
                // segment's counterclockwise perpendicular. The second Offset then moves it by
                // minus half the thickness; for example, a thickness of 0.2 adds a shift of -0.1.
                var offset = point2D.Equals(lineSegment2D.GetDirectionPerpendicularCounterClockwise()) ? -point2D.GetLength() : point2D.GetLength();
                var lineSegment2DOffset = lineSegment2D.Offset(offset).Offset(-slab.Mark.Thickness / 2);

                // IsTop is set before each Results call because Results reads it to choose the top
                // or bottom force set; the same segment serves both sides.
                floorLoadPlanMembershipLayerBuilder.IsTop = false;
                Results(slab.Element.Guid, lineSegment2DOffset, slab.Mark.Thickness);
                floorLoadPlanMembershipLayerBuilder.IsTop = true;
                Results(slab.Element.Guid, lineSegment2DOffset, slab.Mark.Thickness);
            }
        }

        /// <summary>
        /// Fictitious shells use the bounding-box segment without any offset, and a fixed thickness
        /// of 0.15 that AddValue passes on as the minimum label distance.
        /// </summary>
        private void FictiousShellResults()
        {
            foreach (var shell in buildingSelector.Shells().GetFictitiousShells())
            {
                var boundingBox2D = shell.Mark.Geometry.GetBoundingBox2D();
                var globalPlacement = shell.Element.Placement;
                var globalQuaternion = shell.Element.Quaternion;
                var lineSegment =
                    LineSegment3D.NewLineSegment()
                        .Point1(boundingBox2D.MinimumPoint.TransformLocalToGlobal(globalQuaternion, globalPlacement))
                        .Point2(boundingBox2D.MaximumPoint.TransformLocalToGlobal(globalQuaternion, globalPlacement));

                var lineSegment2D = LineSegment2D.NewLineSegment().Point1(lineSegment.Point1).Point2(lineSegment.Point2);

                floorLoadPlanMembershipLayerBuilder.IsTop = false;
                Results(shell.Element.Guid, lineSegment2D, 0.15);
                floorLoadPlanMembershipLayerBuilder.IsTop = true;
                Results(shell.Element.Guid, lineSegment2D, 0.15);
            }
        }

        /// <summary>
        /// Draws the compression and tension labels of one element on the side that IsTop selects.
        /// </summary>
        private void Results(Guid elementGuid, LineSegment2D lineSegment, double elementThickness)
        {
            var shellMaximumForce = floorLoadPlanMembershipLayerBuilder.IsTop
                ? elementMaximumForcesTop.GetShellMaximumForce(elementGuid)
                : elementMaximumForcesBottom.GetShellMaximumForce(elementGuid);
            // If there is no entry for the element on this side, nothing is drawn for it.
            if (shellMaximumForce == null)
            {
                return;
            }

            var maximumTension = shellMaximumForce.MaximumTension();
            var maximumCompression = shellMaximumForce.MaximumCompression();

            // IsUp is the opposite of IsTop for compression and equal to it for tension. So on the
            // bottom, compression gets IsUp true, and on the top, tension does. The flag must be
            // set before AddValue queries the builder.
            floorLoadPlanMembershipLayerBuilder.IsUp = !floorLoadPlanMembershipLayerBuilder.IsTop;
            AddValue(maximumCompression, lineSegment, elementThickness);
            floorLoadPlanMembershipLayerBuilder.IsUp = floorLoadPlanMembershipLayerBuilder.IsTop;
            AddValue(maximumTension, lineSegment, elementThickness);
        }

        /// <summary>
        /// Adds one labelled dimension line along the segment to the layer and no-overlap group
        /// that the builder's current state names.
        /// </summary>
        private void AddValue(GuidValue value, LineSegment2D lineSegment, double elementThickness)
        {
            // Values that round to 1 or less are not drawn: 1.4 rounds to 1 and is skipped, while
            // 1.6 rounds to 2 and is drawn.
            if (!(1 < value.Value.Round(0)))
                return;
            // The same name serves as both the no-overlap group and the layer, so the labels of
            // one layer share one group.
            var layerMembershipName = floorLoadPlanMembershipLayerBuilder.GetLayerMembershipName();

            // The label shows the rounded value with the unit kN/m. Its tooltip is the name of the
            // load combination whose guid is stored with the value, and the element thickness sets
            // the minimum distance.
            var noOverlapBuilder = pdfBuilder.ContinueCanvas().AddStructure.DimensionLine()
                .StartPoint(lineSegment.Point1.X, lineSegment.Point1.Y)
                .EndPoint(lineSegment.Point2.X, lineSegment.Point2.Y)
                .Append(floorLoadPlanMembershipLayerBuilder.GetValueString(value.Value.Round(0))).Append(" kN/m")
                .Action.ToolTip(unitOfWork.LoadCombinationRepository.Get(value.Guid).Name)
                .TextStyle.Color(floorLoadPlanMembershipLayerBuilder.GetColor()).Size(7).Return()
                .NoOverLapGroupBuilder.AddToNoOverlapGroup(layerMembershipName)
                .SetMinimumDistance(elementThickness).Margin.SetAll(1);
            // Each shell-line bounding box is added as an invalid area for this label.
            foreach (var avoidArea in avoidAreas)
            {
                noOverlapBuilder.InvalidArea(new PdfPoint(avoidArea.MinimumPoint.X, avoidArea.MinimumPoint.Y),
                    new PdfPoint(avoidArea.MaximumPoint.X, avoidArea.MaximumPoint.Y));
            }

            // Builds the no-overlap entry first, then adds the result to the same layer.
            noOverlapBuilder.Build().AddToLayer(layerMembershipName).Build();
        }

    }
}
