/*
 * Subtracts every secondary region from the primary region with Clipper2 and splits the difference
 * into separate geometries. Pieces that barely overlap the primary's interior are dropped. Holes
 * are assigned to the outer that contains their first vertex. Each grouped shape is then shrunk
 * and regrown to remove thin slivers.
 */
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;
using GeometryMerge.Region;

namespace GeometryMerge.Clipping
{
    internal class SubtractionCalculator
    {
        private readonly GeometryBuilder geometryBuilder;


        public SubtractionCalculator(GeometryBuilder geometryBuilder)
        {
            this.geometryBuilder = geometryBuilder;
        }

        public List<ClippedGeometry> Calculate()
        {
            var clipper = new Clipper64();

            clipper.AddSubject(Fix(geometryBuilder.Primary()));

            foreach (var regionList in geometryBuilder.Secondary())
            {
                clipper.AddClip(Fix(regionList));
            }

            var solution = new Paths64();


            clipper.Execute(
                ClipType.Difference,
                FillRule.NonZero,
                solution);

            return SplitSolution(solution);
        }


        /// <summary>
        /// Wraps one region's outer and hole paths in a single Paths64 so the clipper receives them
        /// together.
        /// </summary>
        Paths64 Fix(IEnumerable<Path64?> paths)
        {
            return new Paths64(paths);
        }

        public List<ClippedGeometry> SplitSolution(Paths64? solution)
        {
            List<ClippedGeometry> geometries = new();

            var arr = solution.ToArray();

            List<Path64> outer = new();
            List<Path64> holes = new();

            // Shrinking the primary by one integer unit lets the area test below ignore pieces
            // that lie only along the primary's boundary.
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
                // The threshold 1/tolerance is in integer square units: with tolerance 0.01 the
                // overlap must exceed 100, i.e. 0.01 real square units.
                if (keepPath.Count > 0 && (1 / geometryBuilder.GetTolerance() < Clipper2Lib.Clipper.Area(keepPath)))
                {
                    //In the outer regions cannot get any smaller then 1
                    outer.Add(p);
                }
            }

            // The offset distance is always 0.002 real units whatever the tolerance, e.g. 2
            // integer units at tolerance 0.001.
            var minDif = 0.002 / geometryBuilder.GetTolerance();
            foreach (var path in outer)
            {
                var paths = new Paths64(new List<Path64> { path });

                var inflated = Clipper2Lib.Clipper.InflatePaths(paths, -1.0, JoinType.Miter, EndType.Polygon);
                if (!inflated.Any()) continue;
                var first = inflated.First();
                List<Path64> inner = new() { path };
                // Holes are matched by their first vertex against the first piece of a one-unit
                // inward offset. A matched hole is removed, so it joins only one outer.
                for (int k = 0; k < holes.Count; k++)
                {
                    if (Clipper2Lib.Clipper.PointInPolygon(holes[k][0], first) != PointInPolygonResult.IsOutside)
                    {
                        inner.Add(holes[k]);
                        holes.RemoveAt(k);
                        k--;
                    }
                }

                var innerPaths = new Paths64(inner);
                // Shrinking and then regrowing by the same distance removes parts narrower than
                // twice minDif. If everything vanishes, the geometry is built from no paths and
                // has no outer contour.
                var shrunkPaths = Clipper2Lib.Clipper.InflatePaths(innerPaths, -minDif, JoinType.Miter, EndType.Polygon);
                var regrownPaths = Clipper2Lib.Clipper.InflatePaths(new Paths64(shrunkPaths), minDif, JoinType.Miter,
                    EndType.Polygon);

                geometries.Add(new ClippedGeometry(new Paths64(regrownPaths), geometryBuilder.GetTolerance()));
            }


            return geometries;
        }
    }
}
