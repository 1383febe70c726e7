/*
 * Computes the axis-aligned bounding box of an arc. It collects the start point, the end point and
 * every point where the arc crosses an axis direction (angles that are multiples of π/2) between
 * them. All points are taken relative to the centre and scaled by the radius. The minimum and
 * maximum X and Y of these points, shifted by the centre, form the two box corners.
 */
using System;
using System.Collections.Generic;
using Common.Interfaces.Geometry;
using System.Linq;

namespace Common.Geometry.BoundingBox
{
    using Math = System.Math;
    internal sealed class Arc2DBox : IBox2DExtension
    {
        private readonly Arc2D arc2D;

        public Arc2DBox(Geometry.Arc2D arc2D)
        {
            this.arc2D = arc2D;
        }

        public Geometry.BoundingBox2D GetBoundingBox2D()
        {
            var arcCorners = this.GetArcCorners();

            // Minima and maxima are taken on offsets from the centre, and the centre is added only
            // to the resulting corner.
            var point2dMin = new Point2D(
                arcCorners.Min(x => x.X),
                arcCorners.Min(x => x.Y)
                ).Add(this.arc2D.Center);
            var point2dMax = new Point2D(
                arcCorners.Max(x => x.X),
                arcCorners.Max(x => x.Y)
                ).Add(this.arc2D.Center);
            return new Geometry.BoundingBox2D(point2dMin, point2dMax);
        }

        private List<Point2D> GetArcCorners()
        {
            var point2Ds = new List<Point2D>
            {
                this.ArcPoint(arc2D.StartAngle),
                this.ArcPoint(arc2D.EndAngle)
            };

            // This finds the multiples of π/2 strictly between the angle bounds; the rounding
            // works downward. For example bounds 0.3 and 2.0 give i = 1 only, the top point at
            // π/2.
            int firstCoordinate = (int) Math.Floor(Math.Min(arc2D.StartAngle, arc2D.EndAngle) / (Math.PI / 2)) + 1;
            // When the larger bound is itself a multiple of π/2, that point is added twice, which
            // leaves the min and max unchanged. A smaller bound on a multiple is covered by the
            // start or end point.
            int lastCoordinate = (int) Math.Floor(Math.Max(arc2D.StartAngle, arc2D.EndAngle) / (Math.PI / 2));

            for (int i = firstCoordinate; i <= lastCoordinate; i++)
            {
                // Negative indices give points below or left of the centre; for example, i = −1
                // gives −π/2, the bottom point.
                double angle = i * Math.PI / 2;
                point2Ds.Add(this.ArcPoint(angle));
            }

            return point2Ds;
        }

        private Point2D ArcPoint(double angle)
        {
            // Returns an offset from the centre, not an absolute point; the caller adds the
            // centre.
            return new Point2D(Math.Cos(angle), Math.Sin(angle)).Scale(arc2D.Radius);
        }
    }
}
