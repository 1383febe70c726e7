/*
 * Computes the area, first moments and orientation of a closed shell contour by turning its edges
 * into a polygon and summing closed-form integrals over each polygon segment. GetCoordinate
 * samples lines, full circles and arcs into points. Calculate walks those points as a closed loop
 * in coordinates shifted by the result of GetMinimumSizesXY, then moves the results back. Area,
 * StaticalMoment and Clockwise each rerun Calculate and read the fields it fills, so nothing
 * carries over from an earlier call. The hole flag makes area and moments negative, so holes
 * subtract when summed with outer contours.
 */
using System;
using System.Linq;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Geometry.Contour;

namespace Fluent.StruXML.Shells.Geometry
{
    public class ContourCalculator
    {
        readonly Contour contour;
        double area;
        bool clockwise;
        double sx;
        double sy;
        double ix;
        double iy;
        double zxy;

        public ContourCalculator( Contour contour)
        {
            this.contour = contour;
        }

        public double Area(bool hole)
        {
            // An empty contour returns 0 without running Calculate.
            if (!contour.Edges.Any()) return 0.0;

            Calculate(hole);
            return area;
        }

        public bool Clockwise()
        {
            // Calculate runs with hole false here, and the orientation is taken from the signed
            // area before any sign is forced.
            Calculate();
            return clockwise;
        }

        public Point2D StaticalMoment(bool hole)
        {
            if (!contour.Edges.Any()) return new Point2D(0.0, 0.0);

            Calculate(hole);
            return new Point2D(sx,sy);
        }

        private void Calculate(bool hole=false)
        {
            var min=contour.GetMinimumSizesXY();
            area = 0.0;
            sx = 0.0;
            sy = 0.0;
            ix = 0.0;
            iy = 0.0;
            zxy = 0.0;

            // Arcs are split into 60 segments and full circles into 120, whatever their radius.
            var numberOfIntervals = 60;
            var numberOfCircleIntervals = 120;

            var point = GetCoordinate( numberOfIntervals, numberOfCircleIntervals);
            for (int j = 0; j < point.Count; j++)
            {
                Point2D m1;
                // Each point is shifted by min, and the last point pairs with the first to close
                // the polygon.
                var m0 = new Point2D(point[j].X-min.X,point[j].Y-min.Y);
                if (j < point.Count - 1)
                {
                    m1 = new Point2D(point[j + 1].X -min.X, point[j + 1].Y -min.Y);
                }
                else
                {
                    m1 = new Point2D(point[0].X - min.X, point[0].Y -min.Y);
                }

                var dx = m1.X - m0.X;
                var dy = m1.Y - m0.Y;

                // This is the trapezoid rule for signed area. For a unit square traversed
                // (0,0),(1,0),(1,1),(0,1), only the top segment counts: dx = -1 and the y sum is
                // 2, giving -1. The reverse order gives +1.
                area = area + 0.5 * dx * (m1.Y + m0.Y);

                // Segments with |dx| at or under 1e-7 are skipped, because dy/dx would blow up and
                // a vertical segment spans no x range, so it adds nothing to an integral over x.
                // The dy checks below do the same for integrals over y.
                if (Math.Abs(dx)>0.0000001)
                {
                    sx = sx + 1.0 / 6.0 * Math.Pow(dy / dx, 2) * (Math.Pow(m1.X, 3) - Math.Pow(m0.X, 3)) + 0.5 * (m0.Y - dy / dx * m0.X) * (m1.X * m1.Y - m0.X * m0.Y);
                }

                if (Math.Abs(dy)>0.0000001)
                {
                    sy = sy + 1.0 / 6.0 * Math.Pow(dx / dy, 2) * (Math.Pow(m1.Y, 3) - Math.Pow(m0.Y, 3)) + 0.5 * (m0.X - dx / dy * m0.Y) * (m1.Y * m1.X - m0.Y * m0.X);
                }

                if (Math.Abs(dx) > 0.0000001)
                {
                    ix = ix + 1.0 / 12.0 * Math.Pow(dy / dx, 3) * (Math.Pow(m1.X, 4) - Math.Pow(m0.X, 4)) + 1.0 / 3.0 * Math.Pow(dy / dx, 2) * (m0.Y - dy / dx * m0.X) * (Math.Pow(m1.X, 3) - Math.Pow(m0.X, 3)) + 1.0 / 6.0 * Math.Pow(m0.Y - dy / dx * m0.X, 2) * (m1.Y * (m0.X + 3 * m1.X) - m0.Y * (3 * m0.X + m1.X));
                }

                if (Math.Abs(dy) > 0.0000001)
                {
                    iy = iy + 1.0 / 12.0 * Math.Pow(dx / dy, 3) * (Math.Pow(m1.Y, 4) - Math.Pow(m0.Y, 4)) + 1.0 / 3.0 * Math.Pow(dx / dy, 2) * (m0.X - dx / dy * m0.Y) * (Math.Pow(m1.Y, 3) - Math.Pow(m0.Y, 3)) + 1.0 / 6.0 * Math.Pow(m0.X - dx / dy * m0.Y, 2) * (m1.X * (m0.Y + 3 * m1.Y) - m0.X * (3 * m0.Y + m1.Y));
                }

                if (Math.Abs(dx) > 0.0000001)
                {
                    zxy = zxy + 1.0 / 8.0 * Math.Pow(dy / dx, 2) * (Math.Pow(m1.X, 4) - Math.Pow(m0.X, 4)) + 1.0 / 3.0 * dy / dx * (m0.Y - dy / dx * m0.X) * (Math.Pow(m1.X, 3) - Math.Pow(m0.X, 3)) + 1.0 / 4.0 * Math.Pow(m0.Y - dy / dx * m0.X, 2) * (Math.Pow(m1.X, 2) - Math.Pow(m0.X, 2));
                }
            }

            // Zero or positive signed area counts as clockwise, so the unit square above, with
            // area -1, is not clockwise.
            if (area >= 0)
            {
                clockwise = true;
            }
            else
            {
                clockwise = false;
            }

            // Signs are forced after the orientation is read, so the traversal direction does not
            // change the results: outer contours come out positive and holes negative.
            if (hole)
            {
                area = -Math.Abs(area);
                sx = -Math.Abs(sx);
                sy = -Math.Abs(sy);
                ix = -Math.Abs(ix);
                iy = -Math.Abs(iy);
                zxy = -Math.Abs(zxy);
            }
            else
            {
                area = Math.Abs(area);
                sx = Math.Abs(sx);
                sy = Math.Abs(sy);
                ix = Math.Abs(ix);
                iy = Math.Abs(iy);
                zxy = Math.Abs(zxy);
            }

            // These parallel-axis terms move the results from the shifted frame back to the
            // original one. sx and sy are updated last because ix and zxy need their shifted
            // values. For example, a unit square with min (2,3) has shifted sx 0.5 and area 1, so
            // sx becomes 0.5 + 3 × 1 = 3.5.
            ix = ix + 2 * min.Y * sx + Math.Pow(min.Y,2) * area;
            iy = iy + 2 * min.X * sy + Math.Pow(min.X, 2) * area;
            zxy = zxy + min.X * sx + min.Y * sy + min.X * min.Y * area;
            sx += min.Y * area; 
            sy += min.X * area; 
        }

        private System.Collections.Generic.List<Point2D> GetCoordinate(int numberOfIntervals, int numberOfCircleIntervals)
        {
            var edges = contour.Edges.ToList();
            var coordinates = new System.Collections.Generic.List<Point2D>();

            foreach (var edge in contour.Edges)
            {
                var type = edge.EdgeType;
                switch (type)
                {
                    case EdgeType.Line:
                        foreach (var point in edge.Points)
                        {
                            // A line edge adds only Points[0], once for each point but the last.
                            // Its end is not added, because the next point in the list, or the
                            // closing step in Calculate, supplies it.
                            if (point == edge.Points.Last()) continue;
                            coordinates.Add(edge.Points[0]);
                        }

                        break;
                    case EdgeType.Circle:
                        // Angles run from 0 up to but not including 2π, in steps of 2π/120, so the
                        // first sample is not repeated. Points[0] serves as the centre.
                        for (int i = 0; i < numberOfCircleIntervals; i++)
                        {
                            var ix = edge.Points[0].X + edge.Radius * Math.Cos(1d * i / numberOfCircleIntervals * 2 * Math.PI);
                            var iy = edge.Points[0].Y + edge.Radius * Math.Sin(1d * i / numberOfCircleIntervals * 2 * Math.PI);

                            coordinates.Add(new Point2D(ix, iy));
                        }
                        break;
                    case EdgeType.Arc:
                        // Samples run from StartAngle up to but not including EndAngle; with
                        // StartAngle 0 and EndAngle π/2, the step is π/120. The arc's end point is
                        // left to the next point in the list.
                        for (int i = 0; i < numberOfIntervals; i++)
                        {
                            var ix = edge.Points[0].X + edge.Radius * Math.Cos(edge.StartAngle + 1d * i / numberOfIntervals * (edge.EndAngle - edge.StartAngle));
                            var iy = edge.Points[0].Y + edge.Radius * Math.Sin(edge.StartAngle + 1d * i / numberOfIntervals * (edge.EndAngle - edge.StartAngle));

                            coordinates.Add(new Point2D(ix, iy));
                        }
                        break;
                }
            }

            return coordinates;
        }

    }
}
