/*
 * Draws the maximum and minimum axial forces of vertical rebar anchorages as labels on the storey
 * PDF plan. Each public entry point picks a set of load combinations, loads maximum bar results
 * into a shared field and sets the builder's combination layer. It then calls AddRebarResults,
 * which registers the layer memberships, sorts the anchorages by direction and labels each one.
 * The membership builder is shared mutable state: IsTop, IsUp and the layer name must be set in
 * this order before each label reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.Geometry;
using Common.Math;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult.Maximum;
using Domain.Models.Dimension.DimensionResult.Maximum.Bar;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.LoadCombination;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.Services.Enum;
using Domain.Services.LoadCombinations;
using Domain.Services.Selector;
using Domain.UnitOfWork;
using FluentPDF.Canvas.Content.MultiLeader;
using FluentPDF.Common;
using FluentPDF.File;
using WelveTia.Print.Drawing.Storey.Loads.Maximum.Layers;
using WelveTia.Print.StoreyFloorPlan;

namespace WelveTia.Print.Drawing.Storey.Loads.Maximum
{
    public class PdfStoreyCanvasMaximumRebarAnchorageForces
    {
        private readonly IPdfBuilder pdfBuilder;
        private readonly IUnitOfWork unitOfWork;
        private readonly ILoadCombinationService loadCombinationService;
        private readonly IBuildingSelector buildingSelector;

        /// <summary>
        /// Results of the load combinations currently being drawn. Each entry point replaces this
        /// field before drawing.
        /// </summary>
        private IElementsResultValueSelector<IBarElementResultValueSelector, IFEMResult> anchorageResults;
        private List<IAnchorage> rebarsPointingDown;

        private List<IAnchorage> rebarsPointingUp;

        private readonly FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder;

        public PdfStoreyCanvasMaximumRebarAnchorageForces(IPdfBuilder pdfBuilder, IBuildingSelector buildingSelector,
            IUnitOfWork unitOfWork, ILoadCombinationService loadCombinationService,
            FloorLoadPlanMembershipLayerBuilder floorLoadPlanMembershipLayerBuilder)
        {
            this.pdfBuilder = pdfBuilder;
            this.buildingSelector = buildingSelector;
            this.unitOfWork = unitOfWork;
            this.loadCombinationService = loadCombinationService;
            this.floorLoadPlanMembershipLayerBuilder = floorLoadPlanMembershipLayerBuilder;
            // The builder is passed in, so this setting also applies to any other user of the same
            // instance.
            floorLoadPlanMembershipLayerBuilder.ElementType = ElementType.RebarAnchorage;
        }

        /// <summary>
        /// Draws one pass per load-combination type. Each pass takes the maximum over all of that
        /// type's combinations and puts it in a layer named after the type.
        /// </summary>
        public void CreateRebarAnchorages()
        {
            var barsGuids = buildingSelector.Bars().GetRebarAnchorage().Select(x => x.Truss.Element.Guid).ToList();
            foreach (var loadCombinationType in loadCombinationService.GetAllLoadCombinationTypesToPrint())
            {
                var loadCombinationGuids = loadCombinationService
                    .GetAllLoadCombinationsToPrintByType(loadCombinationType).Select(x => x.Guid).ToList();

                anchorageResults = unitOfWork.BarResultRepository.GetMaximumResult(barsGuids, loadCombinationGuids);
                floorLoadPlanMembershipLayerBuilder.LoadCombinationLayer = loadCombinationType.ToString();
                AddRebarResults();
            }
        }

        public void CreateRebarAnchoragesAllLoadCombinations(StoreyFloorPlanEnum storeyFloorPlanEnum)
        {
            IEnumerable<ILoadCombination> loadCombinations;
            // Every page type except the all-combinations one draws only the active load
            // combination.
            if (storeyFloorPlanEnum != StoreyFloorPlanEnum.AllLoadCombinationOnPage)
            {
                var activeLoadCombinations = new List<ILoadCombination>
                    {buildingSelector.Loads.Get.LoadCombination()};
                loadCombinations = activeLoadCombinations;
            }
            else
            {
                loadCombinations = loadCombinationService.GetAllCalculatedToPrint();
            }

            var barsGuids = buildingSelector.Bars().GetRebarAnchorage().Select(x => x.Truss.Element.Guid).ToList();
            foreach (var loadCombination in loadCombinations)
            {
                anchorageResults = unitOfWork.BarResultRepository.GetMaximumResult(barsGuids, new List<Guid>
                    {loadCombination.Guid});

                var layerName = loadCombination.Guid.ToString();
                // On a one-combination page the combination layer is not set here, so it keeps
                // whatever value the builder already held.
                if (storeyFloorPlanEnum != StoreyFloorPlanEnum.OneLoadCombinationOnPage)
                {
                    floorLoadPlanMembershipLayerBuilder.LoadCombinationLayer = layerName;
                }

                AddRebarResults();
            }
        }

        private void AddRebarResults()
        {
            // Registers the memberships before any label is attached to them. The directions are
            // worked out again on every call.
            floorLoadPlanMembershipLayerBuilder.AddLayerColumnMemberships(new List<ElementType> {ElementType.RebarAnchorage});

            RebarDirections();

            foreach (var rebar in rebarsPointingDown)
            {
                // IsTop must be set before AddForceConnectionPoint, because that method derives
                // IsUp from it.
                floorLoadPlanMembershipLayerBuilder.IsTop = false;
                AddForceConnectionPoint(rebar);
            }

            foreach (var rebar in rebarsPointingUp)
            {
                floorLoadPlanMembershipLayerBuilder.IsTop = true;
                AddForceConnectionPoint(rebar);
            }
        }

        private void AddForceConnectionPoint(IAnchorage rebar)
        {
            var loadPlacement = GetBarCenterLocation(rebar);

            // Anchorages with no results for the current combinations get no label.
            var result = anchorageResults?.GetElement(rebar.Truss.Element.Guid)?.GetResult(ForceType.ForceX);

            if (result == null) return;

            // Minimum is kept at or below zero and maximum at or above zero. For example, a range
            // of 5 to 12 becomes 0 to 12, and the zero is then dropped by AddValue.
            var minimum = result.Value(ExtremumType.Minimum);
            if (0 < minimum.Value) minimum.Value = 0;

            var maximum = result.Value(ExtremumType.Maximum);
            if (maximum.Value < 0) maximum.Value = 0;

            // The minimum and maximum of the same bar are drawn with opposite senses. On a bar
            // pointing down (IsTop false), the minimum goes to the Up layer and the maximum to the
            // Down layer; a bar pointing up gets the reverse.
            floorLoadPlanMembershipLayerBuilder.IsUp = !floorLoadPlanMembershipLayerBuilder.IsTop;

            AddValue(minimum, loadPlacement);

            floorLoadPlanMembershipLayerBuilder.IsUp = floorLoadPlanMembershipLayerBuilder.IsTop;

            AddValue(maximum, loadPlacement);
        }

        private void AddValue(GuidValue value, Point2D placement)
        {
            // Only values whose magnitude rounds above 1 are drawn, so zeros from clamping never
            // appear; 1.4 rounds to 1 and is hidden, 1.6 rounds to 2 and is drawn. The label shows
            // the magnitude, and its arrow the sense, as the other storey labels do.
            if (!(1 < Math.Abs(value.Value.Round(0)))) return;

            var layerMembershipName = floorLoadPlanMembershipLayerBuilder.GetLayerMembershipName();

            pdfBuilder
                .ContinueCanvas().AddMultiLeader().ArrowHeadLocation(placement.X, placement.Y)
                .MinimumDistanceToArrowHead(0)
                .Append(floorLoadPlanMembershipLayerBuilder.GetValueString(Math.Abs(value.Value.Round(0))))
                .Action
                .ToolTip(unitOfWork.LoadCombinationRepository.Get(value.Guid).Name, Fonts.Regular).TextStyle
                .Color(floorLoadPlanMembershipLayerBuilder.GetColor()).Size(7).Return()
                .NoOverLapGroupBuilder.AddToNoOverlapGroup(floorLoadPlanMembershipLayerBuilder.GroupName())
                .Build().AddToLayer(layerMembershipName).Build();
        }

        /// <summary>
        /// Places the label at the first point of the mark's physical alignment. That point is
        /// rotated by the angle between the element's up vector and global X, then offset by the
        /// element placement. Atan2 of a non-negative cross length gives an angle in 0 to π: an up
        /// vector of (0,0,1) gives π/2, and (1,0,0) gives 0.
        /// </summary>
        private static Point2D GetBarCenterLocation(IAnchorage rebar)
        {
            var barMarkDefinition = rebar.Truss;

            var firstPoint2D = barMarkDefinition.Mark.PhysicalAlignment.First();

            var cross = barMarkDefinition.Element.Quaternion.GetUpVector()
                .CrossProduct(new Point3D(1.0, 0.0, 0.0)).GetLength();

            var dot = barMarkDefinition.Element.Quaternion.GetUpVector().DotProduct(new Point3D(1.0, 0.0, 0.0));

            var atan = Math.Atan2(cross, dot);

            var point2D = (Point2D) barMarkDefinition.Element.Placement.DeepCopy();
            return point2D.Add(firstPoint2D.DeepCopy().Rotate(atan));
        }

        private void RebarDirections()
        {
            // Keeps only anchorages whose left vector is vertical to within 1e-4, whether it
            // points up or down.
            var rebars = buildingSelector.Bars().GetRebarAnchorage().Where(x =>
                Math.Abs(Math.Abs(x.Truss.Element.Quaternion.GetLeftVector().Z) - 1) < Math.Pow(10, -4)).ToList();

            rebarsPointingDown = new List<IAnchorage>();
            rebarsPointingUp = new List<IAnchorage>();

            foreach (var rebar in rebars)
            {
                // Anchorages with the same element at both ends are skipped.
                if (rebar.StartConnectedElementGuid == rebar.EndConnectedElementGuid) continue;

                var barLocationMark = (IBarLocationMark) rebar.Truss.Mark;
                var lineSegment2D = barLocationMark.Edge.GetLineSegment();

                var element = rebar.Truss.Element;
                // Turns the mark's edge into global coordinates, so that its Z direction can be
                // compared with vertical.
                var lineSegment3D = LineSegment3D.NewLineSegment()
                    .Point1(lineSegment2D.Point1.TransformLocalToGlobal(element.Quaternion, element.Placement))
                    .Point2(lineSegment2D.Point2.TransformLocalToGlobal(element.Quaternion, element.Placement));

                // The direction is measured from the end that touches a shell, toward the other
                // end. If both ends touch shells, the two directions are opposite, so one bar can
                // be added to both lists.
                foreach (var guid in buildingSelector.Shells().GetFEMMarks().Select(x => x.Element.Guid))
                {
                    if (guid == rebar.StartConnectedElementGuid)
                    {
                        // A unit direction with Z within 1e-5 of -1 counts as pointing down, and
                        // one within 1e-5 of +1 as pointing up. A tilted edge matches neither and
                        // gets no label.
                        if (Math.Abs(new Point3D(lineSegment3D.Point1, lineSegment3D.Point2).ConvertToUnitVector().Z +
                                     1) < Math.Pow(10, -5))
                            rebarsPointingDown.Add(rebar);
                        if (Math.Abs(new Point3D(lineSegment3D.Point1, lineSegment3D.Point2).ConvertToUnitVector().Z -
                                     1) < Math.Pow(10, -5))
                            rebarsPointingUp.Add(rebar);
                    }

                    if (guid == rebar.EndConnectedElementGuid)
                    {
                        if (Math.Abs(new Point3D(lineSegment3D.Point2, lineSegment3D.Point1).ConvertToUnitVector().Z +
                                     1) < Math.Pow(10, -5))
                            rebarsPointingDown.Add(rebar);
                        if (Math.Abs(new Point3D(lineSegment3D.Point2, lineSegment3D.Point1).ConvertToUnitVector().Z -
                                     1) < Math.Pow(10, -5))
                            rebarsPointingUp.Add(rebar);
                    }
                }
            }
        }
    }
}
