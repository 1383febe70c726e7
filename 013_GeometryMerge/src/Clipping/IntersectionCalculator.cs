/*
 * Intersects the primary region with all secondary regions using Clipper2, then groups the result
 * into separate geometries. Positive-orientation paths above a minimum area become outers. Each
 * negative path is attached to the first outer whose slightly shrunken copy does not exclude the
 * hole's first vertex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;
using GeometryMerge.Region;

namespace GeometryMerge.Clipping
{
    internal class IntersectionCalculator
    {
        private readonly GeometryBuilder geometryBuilder;


        public IntersectionCalculator(GeometryBuilder geometryBuilder)
        {
            this.geometryBuilder = geometryBuilder;
        }


        public List<ClippedGeometry> Calculate()
        {
            var clipper = new Clipper64();

            foreach (var path in geometryBuilder.Primary())
            {
                clipper.AddSubject(path);
            }


            // All secondary paths go in together as one clip set under NonZero filling, so
            // overlapping secondaries act as one combined clip area.
            foreach (var clipPath in geometryBuilder.Secondary().SelectMany(clipping => clipping))
            {
                clipper.AddClip(clipPath);
            }


            var solution = new Paths64();


            clipper.Execute(
                ClipType.Intersection,
                FillRule.NonZero,
                solution);


            return SplitSolution(solution);
        }

        public List<ClippedGeometry> SplitSolution(Paths64? solution)
        {
            List<ClippedGeometry> geometries = new();

            var arr = solution.ToArray();

            List<Path64> outer = new();
            List<Path64> holes = new();

            foreach (var p in arr)
            {
                if (Clipper2Lib.Clipper.IsPositive(p))
                {
                    // The threshold is in integer square units: with tolerance 0.01 it is 1000,
                    // i.e. 0.1 real square units. Smaller outers are dropped, but every hole is
                    // kept.
                    if ((10 / geometryBuilder.GetTolerance()) < Clipper2Lib.Clipper.Area(p))
                    {
                        outer.Add(p);
                    }
                }
                else
                {
                    holes.Add(p);
                }
            }

            if (outer.Count < 1)
            {
                return new List<ClippedGeometry>();
            }


            foreach (var path in outer)
            {
                var paths = new Paths64(new List<Path64> { path });

                // Only the first piece of a one-unit inward offset is tested, so a hole whose
                // first vertex lies on this outer's edge counts as outside.
                var inflated = Clipper2Lib.Clipper.InflatePaths(paths, -1.0, JoinType.Miter, EndType.Polygon);
                if (!inflated.Any()) continue;
                var first = inflated.First();
                List<Path64> inner = new() { path };
                for (int k = 0; k < holes.Count; k++)
                {
                    if (Clipper2Lib.Clipper.PointInPolygon(holes[k][0], first) != PointInPolygonResult.IsOutside)
                    {
                        inner.Add(holes[k]);
                        // Removing a matched hole stops it from joining a later outer, and k--
                        // revisits the index that now holds the next hole.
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
