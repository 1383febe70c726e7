/*
 * Draws normal reactions along shell edges onto a storey floor-plan PDF canvas, coloured by
 * intensity. Create(StoreyFloorPlanEnum) builds the legend and reads the edge-connection loads of
 * the FEM shells. It splits them into top and bottom sets by the Z of their global Y axis. For
 * each load combination it blocks the shell areas in the no-overlap groups, filters that
 * combination's line loads and passes each one to the private Create(ILineLoad3D), which places it
 * against its physical or fictitious shell. The colour limits come from MaximumCompression and
 * MaximumTension over the current combination, and the shared membership layer builder's flags are
 * set before each group name is read.
 */
namespace WelveTia.Print.Drawing.Storey.Loads
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common.ExtensionMethods;
    using Common.ExtensionMethods.Geometry;
    using Common.ExtensionMethods.Geometry.Dimensions3D;
    using Common.Geometry;
    using Common.Interfaces.Geometry;
    using Common.Language.Mechanics;
    using Domain.DataTransferObject.Enums;
    using Domain.Models.Dimension.LoadCombination;
    using Domain.Models.Dimension.Loads.LineLoad;
    using Domain.Models.Dimension.Mark.Covers;
    using Domain.Models.Dimension.Mark.Fictitious;
    using Domain.Models.Dimension.Mark.Slabs;
    using Domain.Services.Element;
    using Domain.Services.LoadCombinations;
    using Domain.Services.Selector;
    using Domain.UnitOfWork;
    using FluentPDF.Canvas;
    using FluentPDF.Enum;
    using FluentPDF.File;
    using PREFAB.Services.Reactions;
    using WelveTia.Converters.FEMDesignResults.FixEquilibrium;
    using WelveTia.Print.Drawing.Object.Load.Line;
    using WelveTia.Print.Drawing.Storey.Loads.Maximum.Layers;
    using WelveTia.Print.StoreyFloorPlan;
    using WelveTia.Services.Shell;

    /// <summary>
    /// Holds per-run state in fields, so Create(StoreyFloorPlanEnum) must run before the private
    /// Create(ILineLoad3D) and the two maximum methods have anything to read.
    /// </summary>
    public class PdfStoreyNormalReactions
    {
        private readonly IPdfBuilder pdfBuilder;

        private readonly IBuildingSelector buildingSelector;

        private readonly IUnitOfWork unitOfWork;

        private readonly ILoadCombinationService loadCombinationService;

        private readonly PdfLineLoadToolTip pdfLineLoadToolTip;

        private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;

        private readonly Shell2DLineBox shell2DLineBox;

        private readonly FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder;

        private readonly MechanicsLanguage mechanicsLanguage = new MechanicsLanguage();

        protected ICanvasBuilderFacade Canvas;

        /// <summary>
        /// Lowest start or end value of the current combination, zero or negative; recomputed for
        /// each combination before its loads are drawn.
        /// </summary>
        private double maximumCompression;

        /// <summary>
        /// Highest start or end value of the current combination, zero or positive.
        /// </summary>
        private double maximumTension;

        /// <summary>
        /// Line loads of the current combination that belong to results whose global Y axis points
        /// along +Z; replaced for each combination.
        /// </summary>
        private List<ILineLoad3D> bottomLoadCombinationResults;

        private List<ILineLoad3D> topLoadCombinationResults;

        private StoreyFloorPlanEnum resultDisplay;

        /// <summary>
        /// 2D bounding boxes of the FEM shells, filled at the start of Create and used to block
        /// label placement over shells.
        /// </summary>
        private List<BoundingBox2D> shellBoxes;

        public PdfStoreyNormalReactions(
            IPdfBuilder pdfBuilder,
            IBuildingSelector buildingSelector,
            IUnitOfWork unitOfWork,
            ILoadCombinationService loadCombinationService,
            PdfLineLoadToolTip pdfLineLoadToolTip,
            EdgeConnectionResultSelector edgeConnectionResultSelector,
            Shell2DLineBox shell2DLineBox,
            FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.pdfLineLoadToolTip = pdfLineLoadToolTip;
            this.edgeConnectionResultSelector = edgeConnectionResultSelector;
            this.shell2DLineBox = shell2DLineBox;
            this.floorLoadPlanMembershipLayerBuilder = floorLoadPlanMembershipLayerBuilder;

            // Adds the line-load layer name to the builder's extra layers; this mutates the
            // injected builder instance itself.
            this.floorLoadPlanMembershipLayerBuilder.AdditionalLayers =
                new List<string> { this.mechanicsLanguage.LineLoads };
        }

        public void Create(StoreyFloorPlanEnum storeyFloorPlanEnum)
        {
            this.shellBoxes = this.shell2DLineBox.GetLineBoundingBox(
                this.buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid));

            // With all combinations on one page the legend sits 2 units lower; otherwise its
            // vertical offset is 0.
            var moveLegendDown = storeyFloorPlanEnum == StoreyFloorPlanEnum.AllLoadCombinationOnPage
                                     ? -2
                                     : 0;

            this.resultDisplay = storeyFloorPlanEnum;

            this.Canvas = this.pdfBuilder.ContinueCanvas();

            // The legend is anchored to the canvas at (2, moveLegendDown) from the left-bottom
            // rectangle position and is titled with the load word in kN/m.
            this.Canvas.AddColorScheme().DefaultColorScheme().Name("IntensityReactions").MaxGradientColors(3)
                .MaxColors(2).AddLegend().InsertionPoint().RelativeToCanvas().Offset(2, moveLegendDown)
                .RectanglePosition(LocationRectangle.LeftBottom).VerticalAlignment(VerticalAlignment.Top).Set()
                .Title(this.mechanicsLanguage.Load.UppercaseFirst() + " [kN/m]").ColorBlocksOpacity(0.75).Height(10)
                .Return().Build();

            var dimensionResult3Ds = this.edgeConnectionResultSelector
                .GetElementsLoads(this.buildingSelector.Shells().GetFEMMarks()).ToList();

            // Results whose global Y has Z within 0.00001 of -1 count as top, and those near +1
            // count as bottom; a result with any other axis orientation is in neither set and is
            // never drawn.
            var topPlateDimensionResults = dimensionResult3Ds.Where(x =>
                Math.Abs(x.GetGlobalY().Z + 1) < Math.Pow(10, -5)).ToList();
            var bottomPlateDimensionResults = dimensionResult3Ds
                .Where(x => Math.Abs(x.GetGlobalY().Z - 1) < Math.Pow(10, -5)).ToList();

            // Uses every calculated combination marked for printing only for the all-on-one-page
            // mode; any other mode draws just the currently selected combination.
            var loadCombinationGuids = storeyFloorPlanEnum
                                       == StoreyFloorPlanEnum.AllLoadCombinationOnPage
                                           ? this.loadCombinationService.GetAllCalculatedToPrint()
                                                 .Select(x => x.Guid).ToList()
                                           : new List<Guid>
                                             {
                                                 this.buildingSelector.Loads.Get.LoadCombination().Guid
                                             };

            this.floorLoadPlanMembershipLayerBuilder.ElementType = ElementType.Plate;

            foreach (var loadCombinationGuid in loadCombinationGuids)
            {
                // For the one-combination page the builder's combination layer is left as it was;
                // otherwise each combination gets its own layer named by its guid string.
                if (this.resultDisplay != StoreyFloorPlanEnum.OneLoadCombinationOnPage)
                {
                    this.floorLoadPlanMembershipLayerBuilder.LoadCombinationLayer =
                        loadCombinationGuid.ToString();
                }

                // Each shell box is marked as blocked in all four no-overlap groups (every
                // IsTop/IsUp pair), so that later labels are kept off the shells whichever group
                // they land in.
                foreach (var shellBox in this.shellBoxes)
                {
                    this.floorLoadPlanMembershipLayerBuilder.IsTop = false;
                    this.floorLoadPlanMembershipLayerBuilder.IsUp = false;
                    this.Canvas
                        .GetNoOverlapGroup(this.floorLoadPlanMembershipLayerBuilder.GroupName()).InvalidateBox()
                        .StartPoint(shellBox.MinimumPoint.X, shellBox.MinimumPoint.Y)
                        .EndPoint(shellBox.MaximumPoint.X, shellBox.MaximumPoint.Y);

                    this.floorLoadPlanMembershipLayerBuilder.IsTop = true;
                    this.floorLoadPlanMembershipLayerBuilder.IsUp = false;
                    this.Canvas
                        .GetNoOverlapGroup(this.floorLoadPlanMembershipLayerBuilder.GroupName()).InvalidateBox()
                        .StartPoint(shellBox.MinimumPoint.X, shellBox.MinimumPoint.Y)
                        .EndPoint(shellBox.MaximumPoint.X, shellBox.MaximumPoint.Y);

                    this.floorLoadPlanMembershipLayerBuilder.IsTop = false;
                    this.floorLoadPlanMembershipLayerBuilder.IsUp = true;
                    this.Canvas
                        .GetNoOverlapGroup(this.floorLoadPlanMembershipLayerBuilder.GroupName()).InvalidateBox()
                        .StartPoint(shellBox.MinimumPoint.X, shellBox.MinimumPoint.Y)
                        .EndPoint(shellBox.MaximumPoint.X, shellBox.MaximumPoint.Y);

                    this.floorLoadPlanMembershipLayerBuilder.IsTop = true;
                    this.floorLoadPlanMembershipLayerBuilder.IsUp = true;
                    this.Canvas
                        .GetNoOverlapGroup(this.floorLoadPlanMembershipLayerBuilder.GroupName()).InvalidateBox()
                        .StartPoint(shellBox.MinimumPoint.X, shellBox.MinimumPoint.Y)
                        .EndPoint(shellBox.MaximumPoint.X, shellBox.MaximumPoint.Y);
                }

                // Keeps only line loads longer than 0.01; shorter pieces are dropped before the
                // maxima are taken, so they affect neither drawing nor scale.
                this.bottomLoadCombinationResults = bottomPlateDimensionResults.SelectMany(
                        x => x.GetForceY(loadCombinationGuid))
                    .Where(x => x.GetLength() > 0.01).ToList();
                this.topLoadCombinationResults = topPlateDimensionResults
                    .SelectMany(x => x.GetForceY(loadCombinationGuid)).Where(x => x.GetLength() > 0.01)
                    .ToList();

                // A combination with no remaining top or bottom loads adds no layer memberships,
                // although its shell boxes have already been blocked above.
                if (!this.bottomLoadCombinationResults.Any() && !this.topLoadCombinationResults.Any())
                {
                    continue;
                }

                this.floorLoadPlanMembershipLayerBuilder.AddLayerColumnMemberships(
                    new List<ElementType> { ElementType.Plate });

                // Both limits must be computed after the two result lists for this combination are
                // assigned, because the maximum methods read those fields.
                this.maximumCompression = this.MaximumCompression();
                this.maximumTension = this.MaximumTension();

                // IsTop is set before each call because the private Create reads GroupName() from
                // the shared builder, whose IsUp flag still holds the last value set above.
                foreach (var bottomLoad in this.bottomLoadCombinationResults)
                {
                    this.floorLoadPlanMembershipLayerBuilder.IsTop = false;
                    this.Create(bottomLoad);
                }

                foreach (var topLoad in this.topLoadCombinationResults)
                {
                    this.floorLoadPlanMembershipLayerBuilder.IsTop = true;
                    this.Create(topLoad);
                }
            }
        }

        /// <summary>
        /// Resolves the shell that owns the line load, derives its edge segment in plan and a side
        /// offset, and draws the reaction with the current group and colour limits.
        /// </summary>
        private void Create(ILineLoad3D lineLoad)
        {
            // Physical shells are looked up first; if no physical mark has the load's element
            // guid, the load is treated as belonging to a fictitious shell.
            var slab = this.buildingSelector.Shells().GetPhysicalMarks().FirstOrDefault(
                x => x.Element.Guid == lineLoad.AssignedToElementGuid);

            if (slab != null)
            {
                var box = ((IBox2DExtension)slab.Mark.Geometry).GetBoundingBox2D();
                var placement = slab.Element.Placement;
                var quaternion = slab.Element.Quaternion;

                // The mark's local bounding-box corners are moved to global coordinates with the
                // element's quaternion and placement, then cut to X and Y to give the plan
                // segment.
                var lineSegment = LineSegment3D.NewLineSegment().Point1(
                        box.MinimumPoint.TransformLocalToGlobal(quaternion, placement))
                    .Point2(box.MaximumPoint.TransformLocalToGlobal(quaternion, placement));
                var lineSegment2D = LineSegment2D.NewLineSegment().Point1((Point2D)lineSegment.Point1)
                    .Point2((Point2D)lineSegment.Point2);

                var corner =
                    slab.Element.GetShellCorner(((ICoverMark)slab.Mark).GetOffsetToShellCorner());

                // Vector in plan from the element placement to the shell corner given by the cover
                // mark's offset.
                var placementToCorner = new Point2D((Point2D)slab.Element.Placement, (Point2D)corner);

                // The offset is negative when that vector equals the segment's counter-clockwise
                // perpendicular direction, and positive otherwise, with the vector's length as its
                // size.
                var distance = placementToCorner.Equals(lineSegment2D.GetDirectionPerpendicularCounterClockwise())
                                   ? -placementToCorner.GetLength()
                                   : placementToCorner.GetLength();

                // The slab's own thickness is passed together with the signed offset.
                var pdfStoreyNormalReactions = new PdfStoreyNormalReaction(
                    this.pdfLineLoadToolTip,
                    this.floorLoadPlanMembershipLayerBuilder,
                    this.floorLoadPlanMembershipLayerBuilder.GroupName(),
                    this.Canvas,
                    lineLoad,
                    slab.Mark.Thickness,
                    lineSegment2D,
                    distance,
                    this.maximumCompression,
                    this.maximumTension);

                pdfStoreyNormalReactions.Create(
                    this.unitOfWork.PrintSettingsRepository.GetFloorPlanLineLoadStyle());
            }
            else
            {
                // First throws InvalidOperationException if no fictitious shell matches either, so
                // every load must belong to a physical or fictitious shell.
                var fictitiousShell = this.buildingSelector.Shells().GetFictitiousShells().First(
                    x => x.Element.Guid == lineLoad.AssignedToElementGuid);

                var box = ((IBox2DExtension)fictitiousShell.Mark.Geometry).GetBoundingBox2D();
                var placement = fictitiousShell.Element.Placement;
                var quaternion = fictitiousShell.Element.Quaternion;

                var lineSegment = LineSegment3D.NewLineSegment().Point1(
                        box.MinimumPoint.TransformLocalToGlobal(quaternion, placement))
                    .Point2(box.MaximumPoint.TransformLocalToGlobal(quaternion, placement));
                var lineSegment2D = LineSegment2D.NewLineSegment().Point1((Point2D)lineSegment.Point1)
                    .Point2((Point2D)lineSegment.Point2);

                // Fictitious shells use a fixed thickness of 0.15 and an offset of -0.075, which
                // is minus half of that thickness.
                var pdfStoreyNormalReactions = new PdfStoreyNormalReaction(
                    this.pdfLineLoadToolTip,
                    this.floorLoadPlanMembershipLayerBuilder,
                    this.floorLoadPlanMembershipLayerBuilder.GroupName(),
                    this.Canvas,
                    lineLoad,
                    0.15,
                    lineSegment2D,
                    -0.075,
                    this.maximumCompression,
                    this.maximumTension);

                pdfStoreyNormalReactions.Create(
                    this.unitOfWork.PrintSettingsRepository.GetFloorPlanLineLoadStyle());
            }
        }

        /// <summary>
        /// Starts at 0 and keeps the largest start or end value over bottom then top loads; for
        /// values -3, 5 and 2 it returns 5, and with only negative values it returns 0.
        /// </summary>
        private double MaximumTension()
        {
            var maximumTension = 0d;
            foreach (var loadCombinationResult in this.bottomLoadCombinationResults)
            {
                maximumTension = Math.Max(loadCombinationResult.StartValue, maximumTension);
                maximumTension = Math.Max(loadCombinationResult.EndValue, maximumTension);
            }

            foreach (var loadCombinationResult in this.topLoadCombinationResults)
            {
                maximumTension = Math.Max(loadCombinationResult.StartValue, maximumTension);
                maximumTension = Math.Max(loadCombinationResult.EndValue, maximumTension);
            }

            return maximumTension;
        }

        /// <summary>
        /// Starts at 0 and keeps the smallest start or end value over both lists; for values -3, 5
        /// and 2 it returns -3, and with only positive values it returns 0.
        /// </summary>
        private double MaximumCompression()
        {
            var maximumCompression = 0d;
            foreach (var loadCombinationResult in this.bottomLoadCombinationResults)
            {
                maximumCompression = Math.Min(loadCombinationResult.StartValue, maximumCompression);
                maximumCompression = Math.Min(loadCombinationResult.EndValue, maximumCompression);
            }

            foreach (var loadCombinationResult in this.topLoadCombinationResults)
            {
                maximumCompression = Math.Min(loadCombinationResult.StartValue, maximumCompression);
                maximumCompression = Math.Min(loadCombinationResult.EndValue, maximumCompression);
            }

            return maximumCompression;
        }
    }
}
