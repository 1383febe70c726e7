/*
 * Builds line supports along the lines where cover elements meet a slab. For each cover whose
 * bounding box intersects the slab, the cover is subtracted from a working copy of the slab
 * geometry, and the lines where it meets the cover's plane are collected. When the cover is
 * thicker than 0.1, the lines on a second plane offset by its thickness are collected as well.
 * Each line is clipped to the slab outline, and collinear overlapping pieces are merged with their
 * cover names joined. Every merged line that does not overlap a segment in the caller's list
 * becomes one support, and that list is appended to so later exporters sharing it skip these
 * lines.
 */
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.Converter;
using Domain.DataTransferObject.Support;
using Domain.Models.Dimension;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Stiffness;
using Domain.Models.Dimension.Support;
using Domain.Services.Element;
using Domain.UnitOfWork;
using WelveTia.Services.Element;

namespace PREFAB.StruXML.Supports
{
    public class CoverIntersectionLineSupportExport : ICoverIntersectionLineSupportExport
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementService elementService;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly ICoverSubtractionService coverSubtractionService;
        private readonly CoverIntersectionCalculator coverIntersectionCalculator;

        public CoverIntersectionLineSupportExport(IUnitOfWork unitOfWork, IElementService elementService, IElementJoinedMarkService elementJoinedMarkService, ICoverSubtractionService coverSubtractionService, CoverIntersectionCalculator coverIntersectionCalculator)
        {
            this.unitOfWork = unitOfWork;
            this.elementService = elementService;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.coverSubtractionService = coverSubtractionService;
            this.coverIntersectionCalculator = coverIntersectionCalculator;
        }

        /// <summary>
        /// The returned list holds only new supports; existingSegments gains one entry per support
        /// returned.
        /// </summary>
        public List<ILineSupport> GetLineSupports(IElementDefinition<ICoverMark> slab, PredefinedLineSupportGroupCache groupCache, List<global::Common.Geometry.LineSegment3D> existingSegments)
        {
            var lineSupports = new List<ILineSupport>();

            var intersectionLines = FindCoverIntersectionLines(slab);
            CollectSupports(slab, intersectionLines, groupCache, lineSupports, existingSegments);

            return lineSupports;
        }

        private List<(LineSegment3D segment, string coverName)> FindCoverIntersectionLines(IElementDefinition<ICoverMark> slab)
        {
            var slabElement = unitOfWork.ElementRepository.Get(slab.Element.Guid);
            var slabMark = elementService.GetCoverMarkFromGuid(slab.Element.Guid);

            // The mark is a deep copy, so subtracting covers from its geometry below leaves the
            // stored slab mark as it is.
            var originalDefinition = new ElementDefinition<ICoverMark>(unitOfWork)
            {
                Element = slabElement,
                Mark = slabMark.DeepCopy<ICoverMark>()
            };

            var intersections = new List<(LineSegment3D segment, string coverName)>();

            var intersectingCovers = elementJoinedMarkService.GetCoverElements()
                .Where(x => x.IsBoxIntersecting(originalDefinition));

            foreach (var element in intersectingCovers)
            {
                var resultantGeometries = coverSubtractionService.SubtractCoverFromSlabGeometry(originalDefinition, element);
                // Only the first resulting geometry is kept, and it feeds the next cover's
                // subtraction, so each cover is cut from a slab already reduced by the earlier
                // ones.
                originalDefinition.Mark.Geometry = resultantGeometries.First();

                var planeSegments = new List<LineSegment3D>();
                var coverName = element.Element.Name;
                planeSegments.AddRange(this.coverIntersectionCalculator.GetPlaneIntersectionLines(originalDefinition, element));

                // A thick cover gets a second intersection at its other face: the copy's placement
                // is moved against the plane normal by the thickness, e.g. 0.2 back along the
                // normal for a cover 0.2 thick.
                if (element.Mark.Thickness > 0.1)
                {
                    var translatedElement = element.DeepCopy();
                    translatedElement.Element.Placement.Subtract(translatedElement.GetPlane().NormalVector3D.DeepCopy().Scale(translatedElement.Mark.Thickness));
                    planeSegments.AddRange(this.coverIntersectionCalculator.GetPlaneIntersectionLines(originalDefinition, translatedElement));
                }

                foreach (var segment in planeSegments)
                {
                    // Segments are moved from the stored slab element's frame into the passed-in
                    // slab's frame, then clipped to its geometry; one segment can split into
                    // several pieces or vanish.
                    foreach (var clippedSegment in ClipToSlabGeometry(segment.TransformGlobalToLocal(slabElement.Quaternion, slabElement.Placement).TransformLocalToGlobal(slab.Element.Quaternion, slab.Element.Placement), slab))
                    {
                        intersections.Add((clippedSegment, coverName));
                    }
                }
            }

            return MergeOverlappingSegments(intersections);
        }

        private void CollectSupports(IElementDefinition<ICoverMark> slab, List<(LineSegment3D segment, string coverName)> intersectionLines, PredefinedLineSupportGroupCache groupCache, List<ILineSupport> lineSupports, List<LineSegment3D> existingSegments)
        {
            // Returning early keeps the group cache from gaining a cover intersection group when
            // there is nothing to export.
            if (!intersectionLines.Any())
            {
                return;
            }

            var defaultStiffnesses = PredefinedLineSupportGroupCache.CreateDefaultStiffnesses();
            // All cover intersection supports share one edge type, looked up or created under this
            // label with default stiffnesses.
            var edgeTypeGuid = groupCache.GetOrCreate(defaultStiffnesses, "PREFAB Cover intersection");
            var rotation = slab.Element.Quaternion.GetForwardVector();

            // The index i counts merged lines, skipped ones included, so support names can have
            // gaps in their last number.
            for (var i = 0; i < intersectionLines.Count; i++)
            {
                var (segment, coverName) = intersectionLines[i];
                if (IsOverlappingAnySegment(segment, existingSegments))
                {
                    continue;
                }

                var lineSupport = new LineSupport(segment.Point1, segment.Point2, rotation)
                {
                    Guid = System.Guid.NewGuid(),
                    Name = $"@LS-{coverName}.0.{i}",
                    EdgeType = edgeTypeGuid
                };

                lineSupports.Add(lineSupport);
                // Adding the segment here also stops a later line in this loop that overlaps it
                // from being exported.
                existingSegments.Add(segment);
            }
        }

        /// <summary>
        /// Counts as overlapping only when ParallelIntersections, filtered by the default
        /// tolerance, yields at least two points; a single shared point is not enough.
        /// </summary>
        private static bool IsOverlappingAnySegment(LineSegment3D segment, List<LineSegment3D> segments)
        {
            return segments.Any(seg => seg.ParallelIntersections(segment).ToleranceDefault().Count() >= 2);
        }

        private static List<LineSegment3D> ClipToSlabGeometry(LineSegment3D segment, IElementDefinition<ICoverMark> slab)
        {
            var localSegment = segment.TransformGlobalToLocal(slab.Element.Quaternion, slab.Element.Placement);

            if (localSegment is null)
            {
                return new List<LineSegment3D>();
            }

            // Clipping is done on the local segment against the slab geometry, and the pieces are
            // mapped back to global afterwards; a null local segment above gives no pieces.
            var clippedSegments = slab.Mark.Geometry.GetLineSegmentsInside(localSegment).ToleranceDefault();

            return clippedSegments.Select(seg => seg.TransformLocalToGlobal(slab.Element.Quaternion, slab.Element.Placement)).ToList();
        }

        /// <summary>
        /// Merging is a single greedy pass: each segment joins the first merged entry it overlaps,
        /// and that entry is widened to their union. The cover name goes into the entry's set, so a
        /// name appears at most once per line. Entries already in the list are not compared with
        /// each other again.
        /// </summary>
        private static List<(LineSegment3D segment, string coverNames)> MergeOverlappingSegments(List<(LineSegment3D segment, string coverName)> segments)
        {
            var mergedSegments = new List<(LineSegment3D segment, HashSet<string> coverNames)>();

            foreach (var item in segments)
            {
                var segment = item.segment;
                var coverName = item.coverName;
                var merged = false;

                for (var i = 0; i < mergedSegments.Count; i++)
                {
                    var existing = mergedSegments[i];
                    var intersections = existing.segment.ParallelIntersections(segment).ToleranceDefault().ToList();

                    if (intersections.Count >= 2)
                    {
                        existing.coverNames.Add(coverName);
                        mergedSegments[i] = (CreateUnionSegment(existing.segment, segment), existing.coverNames);
                        merged = true;
                        break;
                    }
                }

                if (!merged)
                {
                    mergedSegments.Add((segment, new HashSet<string> { coverName }));
                }
            }

            // Two covers meeting the slab along one line give a single entry whose name lists
            // both, separated by a comma.
            return mergedSegments.Select(x => (x.segment, string.Join(", ", x.coverNames))).ToList();
        }

        /// <summary>
        /// Projects all four end points onto a's line and spans the smallest to largest parameter;
        /// if a's ends project to 0 and 2 and b's to 1 and 5, the result runs from the point at 0
        /// to the point at 5.
        /// </summary>
        private static LineSegment3D CreateUnionSegment(LineSegment3D a, LineSegment3D b)
        {
            var line = a.Get3DLine();
            var lambdas = new[]
            {
                line.GetLambdaToNearestPoint(a.Point1),
                line.GetLambdaToNearestPoint(a.Point2),
                line.GetLambdaToNearestPoint(b.Point1),
                line.GetLambdaToNearestPoint(b.Point2)
            };

            return LineSegment3D.NewLineSegment()
                .Point1(line.GetPointOnLine(lambdas.Min()))
                .Point2(line.GetPointOnLine(lambdas.Max()));
        }
    }
}
