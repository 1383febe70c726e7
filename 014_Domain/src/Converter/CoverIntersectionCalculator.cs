/*
 * Works out where two cover elements meet in space. GetIntersection and IsIntersecting move the
 * other element's geometry into the first element's local system and compare it there, so both
 * outlines share one coordinate frame. GetPlaneIntersectionLines intersects the two element planes
 * into a single 3D line and clips that line to each element's outline. It then keeps only the
 * stretches that lie inside both outlines, comparing them as parameter intervals along that line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Math;
using Domain.Models.Dimension.GeometryParts;
using Domain.Services.Element;
using Domain.Services.Section;
using Domain.UnitOfWork;
using Domain.Models.Dimension.Mark.Covers;

namespace Domain.Converter
{
    public class CoverIntersectionCalculator
    {
        public IEnumerable<IGeometry> GetIntersection(IElementDefinition<ICoverMark> cover, IElementDefinition<ICoverMark> other)
        {
            // The transform is applied to a deep copy, so other's stored geometry is not used as
            // the working object.
            var transformedOtherGeometry = other.Mark.Geometry.DeepCopy().TransformToOtherLocalSystem(other.Element.Quaternion, other.Element.Placement, cover.Element.Quaternion,
                    cover.Element.Placement);

            return cover.Mark.Geometry.Intersection(transformedOtherGeometry);
        }

        public bool IsIntersecting(IElementDefinition<ICoverMark> cover, IElementDefinition<ICoverMark> other)
        {
            var transformedOtherGeometry = other.Mark.Geometry.DeepCopy().TransformToOtherLocalSystem(other.Element.Quaternion, other.Element.Placement, cover.Element.Quaternion,
                cover.Element.Placement);

            return cover.Mark.Geometry.IsIntersecting(transformedOtherGeometry);
        }

        /// <summary>
        /// Returns an empty list when the planes are equal, parallel within tolerance argument 6,
        /// or yield no intersection line. Otherwise it returns the global segments of that line
        /// lying inside both elements' outlines.
        /// </summary>
        public List<LineSegment3D> GetPlaneIntersectionLines(IElementDefinition<ICoverMark> shell, IElementDefinition<ICoverMark> cover)
        {
            var planeOfShell = shell.Element.GetPlane();
            var planeOfCover = cover.Element.GetPlane();
            
            // Coplanar elements are excluded before the parallel test, since they have no single
            // intersection line.
            if (planeOfShell.Equals(planeOfCover))
            {
                return new List<LineSegment3D>();
            }
            
            if (planeOfShell.IsPlaneParallel(planeOfCover, 6))
            {
                return new List<LineSegment3D>();
            }
            
            var intersectionLine = planeOfShell.GetLineIntersectingPlanes(planeOfCover);
            
            if (intersectionLine == null)
            {
                return new List<LineSegment3D>();
            }

            var outOfShell = ClipLineTo2DGeometry(intersectionLine, shell);
            var outOfCover = ClipLineTo2DGeometry(intersectionLine, cover);

            return GetOverlapping3DSegments(outOfShell, outOfCover, intersectionLine);
        }
        
        /// <summary>
        /// Clips the global line by going to the element's local system, taking the parts inside
        /// its mark geometry, filtering them with ToleranceDefault and bringing them back to global
        /// coordinates. A null local line gives an empty result.
        /// </summary>
        private static List<LineSegment3D> ClipLineTo2DGeometry(Line3D line3D, IElementDefinition<ICoverMark> element)
        {
            var line2D = line3D.TransformGlobalToLocal(element.Element.Quaternion, element.Element.Placement);
            
            if (line2D == null)
            {
                return new List<LineSegment3D>();
            }

            return element.Mark.Geometry.GetLineSegmentsInside(line2D).ToleranceDefault().Select(seg => seg.TransformLocalToGlobal(element.Element.Quaternion, element.Element.Placement)).ToList();
        }

        /// <summary>
        /// Compares every interval of A with every interval of B. For example, A [0,5] and B [3,8]
        /// give start 3 and end 5, so one segment from parameter 3 to 5 is built. A [0,2] and B
        /// [3,4] give end minus start = -1 and are skipped. Overlaps shorter than 1e-6 are also
        /// dropped.
        /// </summary>
        private static List<LineSegment3D> GetOverlapping3DSegments(List<LineSegment3D> segmentsA, List<LineSegment3D> segmentsB, Line3D referenceLine)
        {
            var overlapping = new List<LineSegment3D>();
            
            // If either side has no segments, there can be no overlap.
            if (!segmentsA.Any() || !segmentsB.Any())
            {
                return overlapping;
            }

            var intervalsA = ToIntervals(segmentsA, referenceLine);
            var intervalsB = ToIntervals(segmentsB, referenceLine);

            foreach (var intervalA in intervalsA)
            {
                foreach (var intervalB in intervalsB)
                {
                    var intervalStart = Math.Max(intervalA.min, intervalB.min);
                    var intervalEnd = Math.Min(intervalA.max, intervalB.max);

                    if (intervalEnd - intervalStart < 1e-6)
                    {
                        continue;
                    }

                    var pointStart = referenceLine.GetPointOnLine(intervalStart);
                    var pointEnd = referenceLine.GetPointOnLine(intervalEnd);

                    overlapping.Add(LineSegment3D.NewLineSegment().Point1(pointStart).Point2(pointEnd));
                }
            }

            return overlapping;
        }
        
        /// <summary>
        /// Projects both endpoints onto the line as parameters and orders them, so a segment drawn
        /// in either direction gives the same (min, max) pair.
        /// </summary>
        private static List<(double min, double max)> ToIntervals(List<LineSegment3D> segments, Line3D line)
        {
            return segments.Select(seg =>
            {
                var start = line.GetLambdaToNearestPoint(seg.Point1);
                var end = line.GetLambdaToNearestPoint(seg.Point2);

                return start < end ? (min: start, max: end) : (min: end, max: start);
            }).ToList();
        }
    }
}
