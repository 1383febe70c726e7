/*
 * Builds a cascaded union starting from the primary region. Secondary regions are merged in
 * repeatedly while they lie within a small distance of the growing result, the merged shape is
 * closed to bridge narrow gaps, and the piece that overlaps the primary is returned. When there
 * are no secondaries, or no piece survives the filter, the primary region is returned unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;
using GeometryMerge.Region;

namespace GeometryMerge.Clipping
{
    internal class UnionCalculator
    {
        private readonly GeometryBuilder geometryBuilder;
        private readonly double simplifyTolerance;

        public UnionCalculator(GeometryBuilder geometryBuilder)
        {
            this.geometryBuilder = geometryBuilder;
            simplifyTolerance = 0.05 / geometryBuilder.GetTolerance();
        }


        public ClippedGeometry Calculate()
        {
            // The list is built once, so the emptiness check and the projection below read the
            // same regions.
            var secondaryRegions = geometryBuilder.Secondary().ToList();
            if (!secondaryRegions.Any())
            {
                return new ClippedGeometry(new Paths64(geometryBuilder.Primary()), geometryBuilder.GetTolerance());
            }

            var otherRegions = secondaryRegions.Select(Fix).ToList();

            var result = PerformCascadingUnion(Fix(geometryBuilder.Primary()), otherRegions);

            var calculatedClippingList = OnlyReturnOneGeometry(result);

            if (!calculatedClippingList.Any())
            {
                return new ClippedGeometry(new Paths64(geometryBuilder.Primary()), geometryBuilder.GetTolerance());
            }

            return calculatedClippingList.First();
        }


        private Paths64 Fix(IEnumerable<Path64?> paths)
        {
            return new Paths64(paths);
        }

        private Paths64 PerformCascadingUnion(Paths64? specificRegion, List<Paths64> otherRegions)
        {
            // The proximity distance is 0.1 real units expressed in integer units, e.g. 10 at
            // tolerance 0.01.
            var tolerance = 0.1 / geometryBuilder.GetTolerance();

            var combinedRegion = new Paths64(specificRegion);

            var remainingRegions = new List<Paths64>(otherRegions);

            bool changesMade;

            // The loop repeats because a region skipped early in a pass may come within reach
            // after later regions enlarge the result. Each productive pass removes at least one
            // region, so the loop ends.
            do
            {
                changesMade = false;
                var overlap = new Paths64();
                var clipper = new Clipper64();
                clipper.AddSubject(combinedRegion);
                var toRemove = new List<Paths64>();

                foreach (var region in remainingRegions)
                {
                    // Both shapes grow by the tolerance, so any overlap means they are within
                    // twice that distance, e.g. 20 integer units, even if they do not touch.
                    var inflatedRegion = Clipper2Lib.Clipper.InflatePaths(region, tolerance, JoinType.Miter, EndType.Polygon);
                    var inflatedCombinedRegion = Clipper2Lib.Clipper.InflatePaths(combinedRegion, tolerance, JoinType.Miter, EndType.Polygon);
                    clipper.Clear();
                    clipper.AddSubject(inflatedCombinedRegion);
                    clipper.AddClip(inflatedRegion);
                    clipper.Execute(ClipType.Intersection, FillRule.NonZero, overlap);
                    if (overlap.Count > 0)
                    {
                        var solution = new Paths64();
                        clipper.Clear();
                        // The union uses the original, uninflated shapes. combinedRegion is
                        // replaced at once, so later regions in the same pass are tested against
                        // the enlarged result.
                        clipper.AddSubject(combinedRegion);
                        clipper.AddSubject(region);
                        clipper.Execute(ClipType.Union, FillRule.NonZero, solution);
                        combinedRegion = solution;
                        toRemove.Add(region);
                        changesMade = true;
                    }
                }

                // Regions that no pass ever brings in stay out of the result.
                remainingRegions.RemoveAll(r => toRemove.Contains(r));
            } while (changesMade);

            var cleaningCalculator = new Clipper64();
            var cleanedCombinedRegion = new Paths64();
            // Grow, union, then shrink by the same distance: gaps narrower than twice the
            // tolerance between merged parts are filled, while the outer edges return close to
            // their original place.
            cleaningCalculator.AddSubject(Clipper2Lib.Clipper.InflatePaths(combinedRegion, tolerance, JoinType.Miter,
                EndType.Polygon));
            cleaningCalculator.Execute(ClipType.Union, FillRule.NonZero, cleanedCombinedRegion);
            return new Paths64(Clipper2Lib.Clipper.InflatePaths(cleanedCombinedRegion, -tolerance, JoinType.Miter,
                EndType.Polygon));
        }


        public List<ClippedGeometry> OnlyReturnOneGeometry(Paths64? solution)
        {
            List<ClippedGeometry> geometries = new();

            var arr = solution.ToArray();

            List<Path64> outer = new();
            List<Path64> holes = new();

            // This is the same filter as in subtraction: a positive piece is kept only if its
            // overlap with the primary, shrunk by one unit, exceeds 1/tolerance square units.
            var primaryRegionInflated = Clipper2Lib.Clipper.InflatePaths(new Paths64(geometryBuilder.Primary()), -1.0, JoinType.Miter,
                EndType.Polygon);

            foreach (var p in arr)
            {
                if (!Clipper2Lib.Clipper.IsPositive(p))
                {
                    holes.Add(p);
                    continue;
                }
                var intersectionCalculator = new Clipper64();
                intersectionCalculator.AddSubject(primaryRegionInflated);
                intersectionCalculator.AddClip(p);

                var keepPath = new Paths64();
                intersectionCalculator.Execute(ClipType.Intersection, FillRule.NonZero, keepPath);
                if (keepPath.Count > 0 && (1 / geometryBuilder.GetTolerance() < Clipper2Lib.Clipper.Area(keepPath)))
                {
                    //In the outer regions cannot get any smaller then 1
                    outer.Add(p);
                }
            }
            // Each kept outer collects the holes whose first vertex is not outside its one-unit
            // inward offset. Calculate then uses only the first resulting geometry.
            foreach (var path in outer)
            {
                var paths = new Paths64(new List<Path64> { path });

                var inflated = Clipper2Lib.Clipper.InflatePaths(paths, -1.0, JoinType.Miter, EndType.Polygon);
                if (!inflated.Any()) continue;
                var first = inflated.First();
                List<Path64> inner = new() { path };
                for (int k = 0; k < holes.Count; k++)
                {
                    if (Clipper2Lib.Clipper.PointInPolygon(holes[k][0], first) != PointInPolygonResult.IsOutside)
                    {
                        inner.Add(holes[k]);
                        holes.RemoveAt(k);
                        k--;
                    }
                }

                geometries.Add(new ClippedGeometry(new Paths64(inner), geometryBuilder.GetTolerance()));
            }
            return geometries;
        }
    }
}
