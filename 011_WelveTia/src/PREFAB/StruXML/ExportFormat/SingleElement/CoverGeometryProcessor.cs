/*
 * Produces export copies of the slab, fictitious shell and panel elements of the given element
 * guids, with every intersecting cover of positive thickness cut out of each copy's geometry. The
 * removed weight is put back as downward line loads in each self-weight load case.
 * GetElementsWithoutCoverGeometry drives the work and calls CreateDeadLoadLineLoads for each cut.
 * That method splits the removed area into pieces and asks GetLoadLineSegments where to place each
 * piece's share. Each copy is then shifted so its outline's minimum X and Y lie at the local
 * origin.
 */
using Common.Geometry;
using Common.InversionOfControl.Base;
using Domain.Converter;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.UnitOfWork;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PREFAB.StruXML.ExportFormat.SingleElement {
    public class CoverGeometryProcessor {
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly ISlabGeometryConverterService slabGeometryConverterService;
        private readonly ICoverSubtractionService coverSubtractionService;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Area changes below 1e-6 count as no change, so a cover that only touches a slab produces
        /// neither a new geometry nor loads.
        /// </summary>
        private static readonly double AreaTolerance = Math.Pow(10, -6);

        public CoverGeometryProcessor(
            IElementJoinedMarkService elementJoinedMarkService,
            ISlabGeometryConverterService slabGeometryConverterService,
            ICoverSubtractionService coverSubtractionService,
            IUnitOfWork unitOfWork) {
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.slabGeometryConverterService = slabGeometryConverterService;
            this.coverSubtractionService = coverSubtractionService;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns copies of the slabs, fictitious shells and panels of the given elements, with the geometry of
        /// intersecting covers that have a thickness greater than 0 subtracted.
        /// </summary>
        /// <param name="originalElements">All slabs, fictitious shells and panels of the given elements, unchanged.</param>
        /// <param name="deadLoadLineLoads">Line loads that replace the self weight of the subtracted parts.</param>
        public List<IElementDefinition<ICoverMark>> GetElementsWithoutCoverGeometry(List<Guid> elementGuidsList,
            out List<IElementDefinition<ICoverMark>> originalElements,
            out List<ILineLoad3D> deadLoadLineLoads) {

            deadLoadLineLoads = new List<ILineLoad3D>();
            var result = new List<IElementDefinition<ICoverMark>>();
            var allCovers = new List<IElementDefinition<ICoverMark>>();
            allCovers.AddRange(elementJoinedMarkService.GetSlabElements(elementGuidsList));
            allCovers.AddRange(elementJoinedMarkService.GetFictitiousShellElements(elementGuidsList));
            allCovers.AddRange(elementJoinedMarkService.GetPanelElements(elementGuidsList));
            // ToList gives a separate list holding the same element objects; every change below is
            // applied to deep copies of them.
            originalElements = allCovers.ToList();

            foreach (var slab in allCovers) {
                // The copy accumulates cuts: each intersecting cover is subtracted from the
                // geometry left by the covers handled before it.
                var cloneSlab = slab.DeepCopy();
                foreach (var intersectingSlab in slabGeometryConverterService.GetIntersectingCovers(slab.Element.Guid)) {
                    if (intersectingSlab.Mark.Thickness <= 0)
                        continue;

                    // Snapshots taken before this cut: the geometry measures the area removed by
                    // this cover alone, and the slab copy supplies the weight, area and placement
                    // the loads are computed from.
                    var originalGeometry = cloneSlab.Mark.Geometry.DeepCopy();
                    var originalSlab = cloneSlab.DeepCopy();
                    // Only the first geometry returned by the subtraction is used.
                    var newGeometry = coverSubtractionService.SubtractCoverFromSlabGeometry(
                        cloneSlab,
                        intersectingSlab).First();
                    if (Math.Abs(originalGeometry.Area() - newGeometry.Area()) < AreaTolerance)
                        continue;

                    cloneSlab = slabGeometryConverterService.AssignNewGeometry(
                        cloneSlab,
                        newGeometry,
                        false);

                    deadLoadLineLoads.AddRange(CreateDeadLoadLineLoads(
                        originalGeometry,
                        newGeometry,
                        originalSlab));
                }

                // Example: if the outline's smallest X and Y are 2 and 3, the geometry is shifted
                // by (-2, -3) and the new placement is the global position of the old local point
                // (2, 3), so the element keeps its place in space.
                var minSizes2D = cloneSlab.Mark.Geometry.OuterGeometry.GetMinimumSizesXY();
                cloneSlab.Mark.Geometry.Subtract(minSizes2D);
                cloneSlab.Element.Placement = minSizes2D.TransformLocalToGlobal(
                    cloneSlab.Element.Quaternion,
                    cloneSlab.Element.Placement
                );
                result.Add(cloneSlab);
            }

            return result;
        }


        /// <summary>
        /// Returns no loads when no load case has SelfWeight set. Otherwise the removed weight is
        /// spread over the pieces of originalGeometry minus newGeometry, and each piece's line
        /// loads are repeated once per self-weight load case.
        /// </summary>
        private IEnumerable<LineLoad3D> CreateDeadLoadLineLoads(
            IGeometry originalGeometry,
            IGeometry newGeometry,
            IElementDefinition<ICoverMark> element) {

            var loadCases = unitOfWork
                .LoadCaseRepository
                .GetAll()
                .Where(x => x.SelfWeight)
                .ToList();

            if (!loadCases.Any())
                return new List<LineLoad3D>();

            var intersectedFixElementSlabs = originalGeometry
                .DeepCopy()
                .Subtract(newGeometry)
                .ToList();
            // Removed weight is the element's weight scaled by the fraction of area cut away from
            // the pre-cut copy: a 10 m² slab weighing 50 that loses 2 m² gives 2 / 10 * 50 = 10.
            var totalSubtractedWeight = (originalGeometry.Area() - newGeometry.Area()) / element.Mark.Geometry.Area() * element.GetWeight();
            // Sum of the piece areas, used to share totalSubtractedWeight among the pieces in
            // proportion to their area.
            var totalSubtractedArea = intersectedFixElementSlabs.Sum(x => x.Area());
            var result = new List<LineLoad3D>();
            foreach (var subtractedGeometry in intersectedFixElementSlabs) {
                Dictionary<LineSegment3D, double> loadLineSegments =
                    GetLoadLineSegments(subtractedGeometry, element, totalSubtractedWeight, totalSubtractedArea);
                var loadLineSegmentsTotalLength = loadLineSegments.Sum(x => x.Key.GetLength());
                foreach (var loadCase in loadCases) {
                    foreach (var keyValuePair in loadLineSegments) {
                        var length = keyValuePair.Key.GetLength();
                        var ratio = length / loadLineSegmentsTotalLength;
                        // Each segment's value is its load divided by its length, weighted by its
                        // share of the piece's total segment length. Example: two 2 m segments
                        // each carrying 10 give 10 / 2 * 0.5 = 2.5 per metre, 10 in total.
                        var lineValue = keyValuePair.Value / length * ratio;

                        // Forces act along global -Z, are constant along the segment and are
                        // assigned to the original element's guid.
                        result.Add(new LineLoad3D {
                            Guid = Guid.NewGuid(),
                            LoadCaseGuid = loadCase.Guid,
                            AssignedToElementGuid = element.Element.Guid,
                            Start = keyValuePair.Key.Point1,
                            End = keyValuePair.Key.Point2,
                            StartValue = lineValue,
                            EndValue = lineValue,
                            LoadType = Domain.DataTransferObject.Enums.LoadType.Force,
                            Direction = new Point3D(0, 0, -1)
                        });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Places a piece's load on line segments and returns them in global coordinates. A line
        /// from the piece's centre of gravity 9999 units down along local Y finds the outline edges
        /// it crosses. The crossing point on the first such edge anchors the segments.
        /// </summary>
        private static Dictionary<LineSegment3D, double> GetLoadLineSegments(
            IGeometry subtractedGeometry,
            IElementDefinition<ICoverMark> element,
            double totalSubtractedWeight,
            double totalSubtractedArea) {

            var loadLinesSegments = new Dictionary<LineSegment3D, double>();

            var centerOfGravity2D = subtractedGeometry.CenterOfGravity();
            var intersectionLine2D = LineSegment2D
                .NewLineSegment()
                .Point1(centerOfGravity2D)
                .Point2(centerOfGravity2D.DeepCopy().Subtract(0, 9999));
            var intersectingEdges = subtractedGeometry
                .OuterGeometry
                .Edges
                .Where(x => x.IsIntersecting(intersectionLine2D))
                .ToList();
            // Throws when the downward line crosses no edge, because First is called on an empty
            // list.
            var topNodeSlabLoadEdge = intersectingEdges
                .First()
                .GetIntersection(intersectionLine2D)
                .First();
            // This piece's share of the removed weight by area: a piece of 1.5 m² out of 2 m² in
            // total, with 10 removed, gets 7.5.
            var subtractedLoad = subtractedGeometry.Area() / totalSubtractedArea * totalSubtractedWeight;
            // One crossed edge: that edge, merged with the outline's edges, yields a segment, and
            // its end nearer the centre of gravity is the top node. The load line runs from the
            // top node through the crossing point and on by the same distance. Example: top node
            // (0,0) and crossing (0,-1) give a line to (0,-2).
            if (intersectingEdges.Count == 1) {
                var lineSegment2D = intersectingEdges
                    .First()
                    .GetLineSegment()
                    .Merge(subtractedGeometry.OuterGeometry.Edges.Select(x => x.GetLineSegment()))
                    .ToleranceDefault();
                var topNode = lineSegment2D.Point1.DistanceToPoint(centerOfGravity2D) <
                              lineSegment2D.Point2.DistanceToPoint(centerOfGravity2D)
                              ? lineSegment2D.Point1
                              : lineSegment2D.Point2;
                var vector = topNode
                    .DeepCopy()
                    .Subtract(topNodeSlabLoadEdge);
                var loadLineEndPoint = topNode
                    .DeepCopy()
                    .Subtract(vector.DeepCopy().Scale(2));
                var loadLineSegment =
                    LineSegment2D
                        .NewLineSegment()
                        .Point1(topNode)
                        .Point2(loadLineEndPoint)
                        .TransformLocalToGlobal(element.Element.Quaternion, element.Element.Placement);
                loadLinesSegments.Add(loadLineSegment, subtractedLoad);
            }
            else {
                var intersectingEdge1 = intersectingEdges[0].GetLineSegment();
                var intersectingEdge2 = intersectingEdges[1].GetLineSegment();
                var topNode1 = intersectingEdge1.Point1.Equals(topNodeSlabLoadEdge)
                    ? intersectingEdge1.Point2
                    : intersectingEdge1.Point1;
                var topNode2 = intersectingEdge2.Point1.Equals(topNodeSlabLoadEdge)
                    ? intersectingEdge2.Point2
                    : intersectingEdge2.Point1;
                var max = topNode1.DistanceToPoint(centerOfGravity2D) < topNode2.DistanceToPoint(centerOfGravity2D)
                    ? topNode1
                    : topNode2;
                var deltaX = max.X - centerOfGravity2D.X;
                var loadLineEndNode1 = centerOfGravity2D.DeepCopy().Subtract(deltaX, 0);
                var loadLineEndNode2 = centerOfGravity2D.DeepCopy().Add(deltaX, 0);
                var loadLineSegment1 =
                    LineSegment2D
                        .NewLineSegment()
                        .Point1(topNodeSlabLoadEdge)
                        .Point2(loadLineEndNode1)
                        .TransformLocalToGlobal(element.Element.Quaternion, element.Element.Placement);
                var loadLineSegment2 =
                    LineSegment2D
                        .NewLineSegment()
                        .Point1(topNodeSlabLoadEdge)
                        .Point2(loadLineEndNode2)
                        .TransformLocalToGlobal(element.Element.Quaternion, element.Element.Placement);
                // Both segments carry the full piece load; the length ratio in
                // CreateDeadLoadLineLoads splits it between them.
                loadLinesSegments.Add(loadLineSegment1, subtractedLoad);
                loadLinesSegments.Add(loadLineSegment2, subtractedLoad);
            }

            return loadLinesSegments;
        }
    }
}
