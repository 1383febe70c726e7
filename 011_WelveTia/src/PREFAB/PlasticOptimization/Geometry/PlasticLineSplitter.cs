/*
 * Decides whether a shell edge or a plastic line must be cut into pieces, and where. Cut positions
 * are kept as distances along the segment, measured from Point1, starting with 0 and the full
 * length. ShallEdgeBeSplit first returns false if nothing is connected. Otherwise it adds overlaps
 * with other shells' edges, then short windows around crossing anchorages, then overlaps with
 * qualifying line supports. The order matters, because Supports reads sameDirection and the
 * running count of positions that the earlier steps set. Positions closer than 0.001 are then
 * merged. If more than the two ends remain, the matching points become available from
 * GetPointsToSplitItInto.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Common.Interfaces;
using Common.Interfaces.Geometry.Dimensions3D;
using PREFAB.PlasticOptimization.Elements;

namespace PREFAB.PlasticOptimization.Geometry
{
    public class PlasticLineSplitter
    {
        private readonly IList<PlasticLineSupport>            supports;
        private readonly IEnumerable<PlasticAnchorage>        anchorages;
        private readonly LineSegment3D                        lineSegment;
        private readonly PlasticShellElement                  shellElement;
        private readonly List<PlasticShellElement>            intersectingShells;
        private readonly HashSet<double>                      allIntersections;
        private          IList<Point3D>                       intersectingPoints;
        private readonly bool                                 isSupport;
        private          bool                                 sameDirection = true;

        /// <summary>
        /// Only anchorages whose segments cross this line are kept. shellElement stays null here,
        /// and the checks that read it are reached only when isSupport is false.
        /// </summary>
        public PlasticLineSplitter(PlasticLine line, IEnumerable<PlasticShellElement> otherElements, IList<PlasticLineSupport> supports, IEnumerable<PlasticAnchorage> anchorages)
        {
            lineSegment        = line.Get3DLineSegment();
            allIntersections   = new HashSet<double>() { 0, line.GetLength() };
            isSupport          = line.IsSupport();
            this.supports      = supports;
            this.anchorages    = anchorages.Where(x => x.Get3DLineSegment().IsIntersecting(lineSegment).ToleranceDefault());
            intersectingShells = otherElements.Where(x => x.IsBoxIntersecting(lineSegment)).ToList();
        }

        /// <summary>
        /// Unlike the line constructor, all anchorages are kept, and the crossing test is left to
        /// Trusses.
        /// </summary>
        public PlasticLineSplitter(PlasticEdge edge, IEnumerable<PlasticShellElement> otherElements, IList<PlasticLineSupport> supports, IEnumerable<PlasticAnchorage> anchorages)
        {
            lineSegment        = edge.Get3DLineSegment();
            allIntersections   = new HashSet<double>() { 0, edge.GetLength() };
            shellElement       = edge.GetShellElement();
            isSupport          = edge.IsSupport();
            this.supports      = supports;
            this.anchorages    = anchorages;
            intersectingShells = otherElements.Where(x => x.IsBoxIntersecting(lineSegment)).ToList();
        }

        /// <summary>
        /// Returns false when only the two end positions survive merging. In that case
        /// intersectingPoints stays null.
        /// </summary>
        public bool ShallEdgeBeSplit()
        {
            if (!IsConnectedToAnything())
                return false;
            OtherShellEdges();
            Trusses();
            Supports();
            var uniqueIntersectionsWithShortSizesRemoved = GetUniqueIntersectionsWithShortSizes();
            if (uniqueIntersectionsWithShortSizesRemoved.Count == 2)
                return false;
            intersectingPoints = lineSegment.PointFromScalars(uniqueIntersectionsWithShortSizesRemoved);
            return true;
        }

        /// <summary>
        /// Each crossing anchorage adds a window of up to ±0.2 around its crossing point, clipped
        /// to the segment and kept symmetric. For example, on a 5-long segment a crossing at 2 adds
        /// 1.8 and 2.2, while a crossing at 0.05 clips to [0,0.25], giving a half-width of 0.05, so
        /// it adds 0 and 0.1. Windows narrower than 0.1 after clipping are skipped.
        /// </summary>
        private void Trusses()
        {
            if (anchorages == null)
                return;

            foreach (var anchorage in anchorages)
            {
                var intersectionPoint = lineSegment.GetIntersection(anchorage.Get3DLineSegment()).Tolerance(6);
                if (intersectionPoint is null)
                    continue;
                var               lambdaToIntersection = lineSegment.Get3DLine().GetLambdaToNearestPoint(intersectionPoint);
                var               lowerLimit           = System.Math.Max(lambdaToIntersection - 0.2, 0);
                var               higherLimit          = System.Math.Min(lambdaToIntersection + 0.2, lineSegment.GetLength());
                const double minimumSupportLength = 0.1;
                if (System.Math.Abs(lowerLimit - higherLimit) < minimumSupportLength)
                    continue;

                var halfWidth = System.Math.Min(System.Math.Abs(lowerLimit - lambdaToIntersection), System.Math.Abs(higherLimit - lambdaToIntersection));
                allIntersections.Add(lambdaToIntersection - halfWidth);
                allIntersections.Add(lambdaToIntersection + halfWidth);
            }
        }

        /// <summary>
        /// Overlapping shell bounding boxes are enough. A support line with no such shells is never
        /// split, while any other line counts as connected if any support exists at all.
        /// </summary>
        private bool IsConnectedToAnything()
        {
            if (intersectingShells.Any())
                return true;
            if (isSupport)
                return false;
            return supports.Any();
        }

        public IList<Point3D> GetPointsToSplitItInto()
        {
            return intersectingPoints;
        }

        /// <summary>
        /// An edge identical to this segment is skipped, and only overlaps yielding two points
        /// count. A non-support edge next to a shell with a non-parallel forward vector clears
        /// sameDirection.
        /// </summary>
        private void OtherShellEdges()
        {
            foreach (var otherShell in intersectingShells)
            {
                foreach (var edge in otherShell.GetEdges().GetIntersectingBox3D(lineSegment.GetBoundingBox3D()))
                {
                    if (edge.Get3DLineSegment().EqualLineSegments(lineSegment).ToleranceDefault())
                        continue;
                    var intersection = edge.Get3DLineSegment().GetParallelIntersections(lineSegment, 6);
                    if (intersection.Count != 2)
                        continue;
                    if (!isSupport && !otherShell.GetShell().Element.Quaternion.GetForwardVector().IsParallel(shellElement.GetShell().Element.Quaternion.GetForwardVector(), 6))
                        sameDirection = false;
                    var line = lineSegment.Get3DLine();
                    allIntersections.Add(line.GetLambdaToNearestPoint(intersection.First()));
                    allIntersections.Add(line.GetLambdaToNearestPoint(intersection.Last()));
                }
            }
        }

        private void Supports()
        {
            foreach (var support in supports)
            {
                var intersection = support.Get3DLineSegment().GetParallelIntersections(lineSegment, 6);
                if (intersection.Count != 2)
                    continue;
                // && binds tighter than ||. The overlap is added when this line is a support, or
                // when earlier steps already added positions and the shells differ in direction,
                // or when the support is not a pure out-of-plane one. A pure out-of-plane support
                // has shear, Y tension and Y compression limits all below 0.1 and a Z force
                // parallel to the shell's forward vector.
                if (isSupport || allIntersections.Count != 2 && !sameDirection || !(support.GetPlasticEdgeLimit().GetShear() < 0.1 &&
                    support.GetPlasticEdgeLimit().GetYTension() < 0.1 && support.GetPlasticEdgeLimit().GetYCompression() < 0.1 &&
                    support.Resultant.GetUnitForceZ().IsParallel(shellElement.GetShell().Element.Quaternion.GetForwardVector(), 6)))
                {
                    var line = lineSegment.Get3DLine();
                    allIntersections.Add(line.GetLambdaToNearestPoint(intersection.First()));
                    allIntersections.Add(line.GetLambdaToNearestPoint(intersection.Last()));
                }
            }
        }

        /// <summary>
        /// Keeps each sorted position that is more than 0.001 past the last kept one. The final
        /// kept value is then reset to the true maximum so the segment end survives. For example,
        /// {0, 4.9995, 5} first keeps [0, 4.9995], and the reset turns this into [0, 5], so no
        /// split happens.
        /// </summary>
        private IList<double> GetUniqueIntersectionsWithShortSizes()
        {
            var    uniqueIntersectionsOrdered = allIntersections.OrderBy(x => x).ToList();
            var    count                      = 0;
            List<double> uniqueIntersectionsWithShortSizesRemoved = new List<double>() { 0 };
            foreach (var allIntersection in uniqueIntersectionsOrdered.Where(allIntersection => 0.001 < allIntersection - uniqueIntersectionsWithShortSizesRemoved[count]))
            {
                uniqueIntersectionsWithShortSizesRemoved.Add(allIntersection);
                count++;
            }

            if (System.Math.Abs(uniqueIntersectionsWithShortSizesRemoved[count] - uniqueIntersectionsOrdered.Last()) > System.Math.Pow(10, -9))
                uniqueIntersectionsWithShortSizesRemoved[count] = uniqueIntersectionsOrdered.Last();
            return uniqueIntersectionsWithShortSizesRemoved;
        }


    }
}
