/*
 * Flattens a contour's edges into one closed polygon, sampling arcs and circles as chords, and
 * integrates area, first moments and second moments segment by segment with closed-form line
 * integrals. Every public query reruns Calculate, which resets and refills the shared fields, so
 * the fields only hold the result of the most recent call. Coordinates are shifted by the
 * contour's minimum XY before integration, and parallel-axis terms move the moments back
 * afterwards. The hole flag only fixes the sign of the results; orientation is read from the raw
 * signed area before that happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.GeometryParts
{
    public class ContourCalculator
    {
        #region {..............................  D A T A  ..............................}
        /// <summary>
        /// Read by every Calculate call; the edges are sampled again on each call and nothing is
        /// cached.
        /// </summary>
        private readonly IContour contour;
        /// <summary>
        /// Holds a signed trapezoid sum while integrating, then is forced to a positive value, or a
        /// negative one for a hole.
        /// </summary>
        private double area;
        private bool clockwise;
        /// <summary>
        /// First moments: sx accumulates the integral of y²/2 over x and sy the integral of x²/2
        /// over y, both moved back by min at the end.
        /// </summary>
        private double sx;
        private double sy;
        /// <summary>
        /// ix is the integral of y³/3 over x, iy that of x³/3 over y, and zxy that of x·y²/2 over
        /// x.
        /// </summary>
        private double ix;
        private double iy;
        private double zxy;
        #endregion

        #region {..............................  C O N S T ...............................}
        public ContourCalculator(IContour contour)
        {
            this.contour = contour;
        }
        #endregion

        #region {..............................  P U B L I C  ...........................}
        /// <summary>
        /// Returns the area of the contour.
        /// </summary>
        /// <param name="hole">true: negative value is returned; false: positive value is returned;</param>
        public double Area(bool hole)
        {
            // The hole flag decides only the sign; the magnitude is the same either way.
            this.Calculate(hole);
            return this.area;
        }

        /// <summary>
        /// Gets whether the vectors are clockwise or not.
        /// </summary>
        /// <returns>Boolean</returns>
        public bool Clockwise()
        {
            // Passing false does not matter here, because clockwise is set before the sign
            // normalization.
            this.Calculate(false);
            return this.clockwise;
        }

        /// <summary>
        /// It calculates the static moment of the contour.
        /// </summary>
        public Point2D StaticalMoment(bool hole)
        {
            this.Calculate(hole);
            return new Point2D(this.sx, this.sy);
        }
        #endregion

        #region {...........................  H E L P E R S  ..........................}
        /// <summary>
        /// Steps run in a fixed order: reset, sample, integrate, read orientation, normalize sign,
        /// then apply the Steiner shift.
        /// </summary>
        private void Calculate(bool hole)
        {
            // Important note: circle must be the only edge, the first edge determines the direction 

            contour.IsCircle();
            // Transform coordinates before calculating
            Point2D min = this.contour.GetMinimumSizesXY();

            // Reset is required because the loop adds with += and would otherwise keep the
            // previous call's totals.
            this.area = 0;
            this.sx = 0;
            this.sy = 0;
            this.ix = 0;
            this.iy = 0;
            this.zxy = 0;

            // Arcs get 60 chords and a full circle 120, so a circle of radius r becomes an
            // inscribed 120-gon whose area comes out slightly below πr².
            const int NUMBER_OF_INTERVALS = 60;                 //Number of intervals for arc
            const int NUMBER_OF_CIRCLE_POINTS = 2 * NUMBER_OF_INTERVALS;
            List<Point2D> coordinates = GetCoordinate(NUMBER_OF_INTERVALS, NUMBER_OF_CIRCLE_POINTS);

            for (int i = 0; i < coordinates.Count; i++)
            {
                // Subtracting min moves the origin for the per-segment formulas; the Steiner block
                // adds the offset back afterwards.
                Point2D p0 = new Point2D(coordinates[i].X - min.X, coordinates[i].Y - min.Y);
                Point2D p1;
                if (i < coordinates.Count - 1)
                {
                    p1 = new Point2D(coordinates[i + 1].X - min.X, coordinates[i + 1].Y - min.Y);
                }
                else
                {
                    // The last vertex pairs with the first, which closes the polygon without a
                    // repeated closing point.
                    p1 = new Point2D(coordinates[0].X - min.X, coordinates[0].Y - min.Y);
                }

                double dx = p1.X - p0.X;
                double dy = p1.Y - p0.Y;

                // Trapezoid rule, positive for a clockwise ring. Example: (0,0),(0,1),(1,1),(1,0)
                // gives 0 + 1 + 0 + 0 = 1, so area is 1 and the ring counts as clockwise.
                this.area += 0.5 * dx * (p1.Y + p0.Y);

                // With y = m·x + c along the chord (m = dy/dx, c = p0.Y − m·p0.X), this expands
                // the integral of y²/2 from p0.X to p1.X. Vertical chords span no x-range and add
                // nothing, so skipping them also avoids dividing by a near-zero dx.
                if (Math.Abs(dx) > 1e-7)
                {
                    this.sx += 1.0 / 6 * Math.Pow(dy / dx, 2) * (Math.Pow(p1.X, 3) - Math.Pow(p0.X, 3)) + 0.5 * (p0.Y - dy / dx * p0.X) * (p1.X * p1.Y - p0.X * p0.Y);
                }

                // Same integral with x and y swapped, giving the integral of x²/2 over y;
                // horizontal chords are skipped for the same reason.
                if (Math.Abs(dy) > 1e-7)
                {
                    this.sy += 1.0 / 6 * Math.Pow(dx / dy, 2) * (Math.Pow(p1.Y, 3) - Math.Pow(p0.Y, 3)) + 0.5 * (p0.X - dx / dy * p0.Y) * (p1.Y * p1.X - p0.Y * p0.X);
                }

                // Expanded integral of (m·x + c)³/3 over x.
                if (Math.Abs(dx) > 1e-7)
                {
                    this.ix += 1.0 / 12 * Math.Pow(dy / dx, 3) * (Math.Pow(p1.X, 4) - Math.Pow(p0.X, 4)) +
                              1.0 / 3 * Math.Pow(dy / dx, 2) * (p0.Y - dy / dx * p0.X) * (Math.Pow(p1.X, 3) - Math.Pow(p0.X, 3)) +
                              1.0 / 6 * Math.Pow(p0.Y - dy / dx * p0.X, 2) * (p1.Y * (p0.X + 3 * p1.X) - p0.Y * (3 * p0.X + p1.X));
                }

                // Mirror of the ix term with x and y swapped.
                if (Math.Abs(dy) > 1e-7)
                {
                    this.iy += 1.0 / 12 * Math.Pow(dx / dy, 3) * (Math.Pow(p1.Y, 4) - Math.Pow(p0.Y, 4)) +
                              1.0 / 3 * Math.Pow(dx / dy, 2) * (p0.X - dx / dy * p0.Y) * (Math.Pow(p1.Y, 3) - Math.Pow(p0.Y, 3)) +
                              1.0 / 6 * Math.Pow(p0.X - dx / dy * p0.Y, 2) * (p1.X * (p0.Y + 3 * p1.Y) - p0.X * (3 * p0.Y + p1.Y));
                }

                // Expanded integral of x·(m·x + c)²/2 over x.
                if (Math.Abs(dx) > 1e-7)
                {
                    this.zxy += 1.0 / 8 * Math.Pow(dy / dx, 2) * (Math.Pow(p1.X, 4) - Math.Pow(p0.X, 4)) +
                               1.0 / 3 * (dy / dx) * (p0.Y - dy / dx * p0.X) * (Math.Pow(p1.X, 3) - Math.Pow(p0.X, 3)) +
                               1.0 / 4 * Math.Pow(p0.Y - dy / dx * p0.X, 2) * (Math.Pow(p1.X, 2) - Math.Pow(p0.X, 2));
                }
            }

            // If contour is a circle => direction is clock-wise if the startAngle >= endAngle
            // If a contour consists of more edges =>
            //                                   1) If area is zero => Undefined direction 
            //                                   2) If area is >= 0 => Direction is clock-wise
            //                                   3) If area is < 0  => Direction is counter clock-wise

            if (contour.IsCircle())
                this.clockwise = contour.Edges.First().StartAngle >= contour.Edges.First().EndAngle;
            else
            {
                // Zero area falls into this branch and yields true.
                if (this.area >= 0)
                    this.clockwise = true;
                else this.clockwise = false;
            }

            // Magnitudes are taken after the orientation has been recorded, so a hole yields
            // negative values whichever way its edges run.
            if (hole)
            {
                this.area = -Math.Abs(this.area);
                this.sx = -Math.Abs(this.sx);
                this.sy = -Math.Abs(this.sy);
                this.ix = -Math.Abs(this.ix);
                this.iy = -Math.Abs(this.iy);
                this.zxy = -Math.Abs(this.zxy);
            }
            else
            {
                this.area = Math.Abs(this.area);
                this.sx = Math.Abs(this.sx);
                this.sy = Math.Abs(this.sy);
                this.ix = Math.Abs(this.ix);
                this.iy = Math.Abs(this.iy);
                this.zxy = Math.Abs(this.zxy);
            }

            //Steiner calculation
            this.ix = this.ix + 2 * min.Y * this.sx + Math.Pow(min.Y, 2) * this.area;
            this.iy = this.iy + 2 * min.X * this.sy + Math.Pow(min.X, 2) * this.area;
            this.zxy = this.zxy + min.X * this.sx + min.Y * this.sy + min.X * min.Y * this.area;
            // sx and sy are updated last because the ix, iy and zxy shifts above need the first
            // moments still taken about the shifted origin. Example: a unit square with min (2,3)
            // has shifted sx 0.5 and area 1, so sx becomes 0.5 + 3·1 = 3.5.
            this.sx += min.Y * this.area;
            this.sy += min.X * this.area;

        }

        /// <summary>
        /// Returns polygon vertices in edge order. Each edge contributes its start and intermediate
        /// points but not its end, which is taken to be the next edge's start; Calculate adds the
        /// closing segment.
        /// </summary>
        private List<Point2D> GetCoordinate(int numberOfIntervals, int numberOfCircleIntervals)
        {
            List<Point2D> coordinates = new List<Point2D>();

            foreach (IEdge edge in this.contour.Edges)
            {
                switch (edge.EdgeType)
                {
                    case EdgeType.Line:
                    case EdgeType.Polyline:
                        foreach (Point2D point in edge.Points)
                        {
                            // Casting to object compares references, so the instance stored last
                            // is skipped while points that are merely equal in value are kept.
                            if ((object)point != (object)edge.Points.Last())
                            {
                                coordinates.Add(point);
                            }
                        }
                        break;
                    case EdgeType.Circle:
                        // A circle ignores its angles and is always sampled counter-clockwise from
                        // angle 0 around Points[0] with Radius.
                        for (int i = 0; i < numberOfCircleIntervals; i++)
                        {
                            double x = edge.Points[0].X + edge.Radius * Math.Cos(1.0 * i / numberOfCircleIntervals * 2 * Math.PI);
                            double y = edge.Points[0].Y + edge.Radius * Math.Sin(1.0 * i / numberOfCircleIntervals * 2 * Math.PI);
                            coordinates.Add(new Point2D(x, y));
                        }
                        break;
                    case EdgeType.Arc:
                        {
                            for (int i = 0; i < numberOfIntervals; i++)
                            {
                                // Steps from StartAngle toward EndAngle, and i stops at 59, so the
                                // end point is left to the next edge. Example: 0 to π/2 gives
                                // angles 0, π/120, …, 59π/120.
                                double x = edge.Points[0].X + edge.Radius * Math.Cos(edge.StartAngle + 1.0 * i / numberOfIntervals * (edge.EndAngle - edge.StartAngle));
                                double y = edge.Points[0].Y + edge.Radius * Math.Sin(edge.StartAngle + 1.0 * i / numberOfIntervals * (edge.EndAngle - edge.StartAngle));
                                coordinates.Add(new Point2D(x, y));
                            }
                            break;
                        }
                }
            }

            return coordinates;
        }
        #endregion
    }
}
