/*
 * Turns a 2D section geometry into an Eyeshot solid. The outer contour is extruded to the given
 * length, each hole is extruded in parallel to one unit longer, and the holes are subtracted one
 * by one. Each contour is made from its edges: lines as they are, arcs split into short lines, and
 * circles as one closed curve. All coordinates are scaled by ScaleFactor, then rounded and chained
 * so the curve closes exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;

using Common.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

using IGeometry = Domain.Models.Dimension.GeometryParts.IGeometry;
using Plane = devDept.Geometry.Plane;
using Point2D = devDept.Geometry.Point2D;
using Point3D = devDept.Geometry.Point3D;

namespace PribeDex.Eyeshot.ViewPort.Blocks.Solid
{
    public static class GeometrySolid
    {
        private const double ScaleFactor = 1000; // Eyeshot tools performs badly on small values
        /// <summary>
        /// Sets the target angle between arc segments; see CircularEdgesToLines for the count it
        /// gives.
        /// </summary>
        private const double ArcSegmentAngle = 0.4; // Value selected by trial/error

        public static devDept.Eyeshot.Entities.Solid Create(Plane plane, IGeometry geometry, double length)
        {
            var solid = ContourSolid(plane, geometry.OuterGeometry, length);

            var holes = geometry.Holes.ToList();

            if (!holes.Any())
            {
                return solid;
            }

            var holeSolids = new devDept.Eyeshot.Entities.Solid[holes.Count];

            // Each iteration writes only its own array slot, so the parallel hole extrusions share
            // no writes. The subtraction that follows runs in order.
            Parallel.For(0, holes.Count, i =>
            {
                // Hole solids are extruded one unit longer than the outer solid.
                var holeSolid = ContourSolid(plane, holes[i], length + 1);

                if (holeSolid != null)
                {
                    holeSolid.MaterialName = string.Empty;
                    holeSolid.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;
                    holeSolid.ApplyTextureMapping(devDept.Eyeshot.textureMappingType.Box,1,1); // Must apply texture mapping if material is empty
                    holeSolid.EntityData = "Hole"; // Button event use this to take care of holes
                }

                holeSolids[i] = holeSolid;
            });

            foreach (var holeSolid in holeSolids.Where(h => h != null))
            {
                // Only the first piece of the difference is kept. A null or empty result leaves
                // the solid as it was, so that hole is not cut.
                var difference = devDept.Eyeshot.Entities.Solid.Difference(solid, holeSolid);

                if (difference != null && difference.Length > 0)
                {
                    solid = difference[0];
                }
            }

            return solid;
        }

        private static devDept.Eyeshot.Entities.Solid ContourSolid(Plane plane, IContour contour, double thickness)
        {
            var curveList = new List<ICurve>();

            foreach (var edge in contour.Edges)
            {
                curveList.AddRange(CreateCurveFromEdge(edge, plane));
            }

            // This must run before the composite curve and region are built, because both read
            // these endpoints.
            FixFloatingTolerance(curveList);
            var curveComposite = new CompositeCurve(curveList);
            var profile = new Region(curveComposite);
            // Swapping X and Y flips the plane normal and Negate flips it back. For BarSolids' Y-Z
            // plane the extrusion therefore runs along +X.
            var reversePlane = new Plane(Point3D.Origin, plane.AxisY, plane.AxisX);
            reversePlane.AxisZ.Negate();
            return profile.ExtrudeAsSolid(reversePlane.AxisZ * thickness, 1);
        }

        private static IEnumerable<ICurve> CreateCurveFromEdge(IEdge edge, Plane plane)
        {
            // An edge type other than line, arc or circle throws ArgumentOutOfRangeException.
            switch (edge.EdgeType)
            {
                case EdgeType.Line:
                    return new List<ICurve> { CreateLine(edge, plane) };
                case EdgeType.Arc:
                    return CircularEdgesToLines(edge, plane);
                case EdgeType.Circle:
                    return new List<ICurve> { CreateCircle(edge, plane) };
                default:
                    throw new ArgumentOutOfRangeException(nameof(edge.EdgeType), edge.EdgeType, "Unsupported edge type.");
            }
        }

        private static Line CreateLine(IEdge edge, Plane plane)
        {
            var startPoint = edge.GetStartPoint2D().DeepCopy().Scale(ScaleFactor);
            var endPoint = edge.GetEndPoint2D().DeepCopy().Scale(ScaleFactor);
            // For example, an edge from (0.2,0) to (0.5,0) becomes a line from (200,0) to (500,0).
            return new Line(plane, new Point2D(startPoint.X, startPoint.Y), new Point2D(endPoint.X, endPoint.Y));
        }

        private static Circle CreateCircle(IEdge edge, Plane plane)
        {
            // GetStartPoint2D returns a copy, so scaling it leaves the edge as it is.
            var startPoint = edge.GetStartPoint2D().Scale(ScaleFactor);
            // The radius is scaled too, so the circle matches the scaled centre.
            return new Circle(plane, new Point2D(startPoint.X, startPoint.Y), edge.Radius * ScaleFactor);
        }

        // There are occasions where a point in the end point and start point are almost but not quite the same.
        // Eg 290.60418890230573 and 290.60418890230568, have to be exact
        // Otherwise Eyeshot will panic
        private static void FixFloatingTolerance(List<ICurve> curveList)
        {
            // Each endpoint is rounded to a whole number after scaling; 290.60418890230573 becomes
            // 291. Each start point is then overwritten with the previous curve's end point, so
            // neighbouring curves meet exactly.
            for (var index = 0; index < curveList.Count; index++)
            {
                var currentCurve = curveList[index];
                currentCurve.StartPoint.RoundToZero();
                currentCurve.EndPoint.RoundToZero();

                if (index > 0)
                {
                    var previousCurve = curveList[index - 1];
                    currentCurve.StartPoint.CopyFrom(previousCurve.EndPoint);
                }
            }

            // This closes the loop by setting the last end point to the first start point. An
            // empty list throws here.
            curveList[curveList.Count - 1].EndPoint.CopyFrom(curveList[0].StartPoint);
        }

        private static IEnumerable<ICurve> CircularEdgesToLines(IEdge edge, Plane plane)
        {
            // The segment count is the sweep divided by ArcSegmentAngle, rounded, with a minimum
            // of 2. A sweep of 1.5708 gives 3.93, so 4 segments with a step of 0.3927. A sweep of
            // 0.3 gives 0.75, rounded to 1 and raised to 2.
            var pointCount = Math.Max(Convert.ToInt32(Math.Round(Math.Abs(edge.EndAngle - edge.StartAngle) / ArcSegmentAngle, 0)), 2);
            var incrementArc = (edge.EndAngle - edge.StartAngle) / pointCount;
            // The centre is taken from Points[0]. The circle stays unscaled, and only the sampled
            // points are scaled.
            var circle = Circle2D.NewCircle().Center(edge.Points[0]).Radius(edge.Radius);
            // pointCount + 1 points include both arc ends, and Zip pairs neighbouring points into
            // pointCount lines.
            var pointsOnCircle = Enumerable.Range(0, pointCount + 1)
                                           .Select(i => circle.GetPointAtAngle((incrementArc * i) + edge.StartAngle).Scale(ScaleFactor))
                                           .ToList();

            return pointsOnCircle.Zip(pointsOnCircle.Skip(1), (start, end) => new Line(plane, new Point2D(start.X, start.Y), new Point2D(end.X, end.Y)));
        }
    }

    internal static class PointExtensions
    {
        /// <summary>
        /// Rounds each coordinate to zero decimal places; Math.Round's default sends midpoints to
        /// the even number.
        /// </summary>
        public static void RoundToZero(this Point3D point)
        {
            point.X = Math.Round(point.X, 0);
            point.Y = Math.Round(point.Y, 0);
            point.Z = Math.Round(point.Z, 0);
        }

        /// <summary>
        /// Copies the values into the existing point, so each curve keeps its own point object.
        /// </summary>
        public static void CopyFrom(this Point3D target, Point3D source)
        {
            target.X = source.X;
            target.Y = source.Y;
            target.Z = source.Z;
        }
    }
}
