using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.GeometryParts;

namespace Domain.Services.Print.ProjectViewOn2DPlane
{
    // Inside Domain.Services the name Plane is also the namespace Domain.Services.Plane.
    using Plane = global::Common.Geometry.Plane;
    public class Projection3DTo2DService
    {
        /// <summary>
        /// Crates lines that are perpective view of lineList
        /// </summary>
        /// <param name="viewPoint">The point from where the perspective beholder is viewing the lines from</param>
        /// <param name="viewDirection">The direction that the perspective beholder has viewing direction</param>
        /// <param name="lineList">The lines that are going to be projected onto the plane, that has been placed between viewPoint and viewPoint + viewDirection/2.0</param>
        /// <returns>A new list of line segments where lineList is projected on to a plane, that lies between viewPoint and viewPoint + viewDirection/2.0</returns>
        public IContour CreatePerspectiveViewLines(Point3D viewPoint, Point3D viewDirection,
            IEnumerable<LineSegment3D> lineList)
        {
            // Every segment is projected first; if any one collapses to a point, the whole contour
            // is dropped rather than returned with gaps.
            var result = lineList.Select(x => CreatePerspectiveViewLine(viewPoint, viewDirection, x)).ToList();
            if (result.Any(x => x == null)) return null;

            return new Contour(result.Select(x => new Edge
            {
                Points = new List<Point2D>() { x.Point1, x.Point2 },
                EdgeType = EdgeType.Line,
            }).ToList());
        }

        /// <summary>
        /// Returns null when both ends land on the same 2D point, for example a segment lying along
        /// a ray from the view point.
        /// </summary>
        public LineSegment2D CreatePerspectiveViewLine(Point3D viewPoint, Point3D viewDirection,
            LineSegment3D lineSegment3D)
        {
            //Create the plane on which the projection is rendered
            var plane = GetPerspectivePlane(viewPoint, viewDirection);

            //Project each point on the plane
            var point1 = GetProjectedPoint(plane, viewPoint, lineSegment3D.Point1);
            var point2 = GetProjectedPoint(plane, viewPoint, lineSegment3D.Point2);

            if (point1.Equals(point2)) return null;

            return LineSegment2D.NewLineSegment().Point1(point1).Point2(point2);
        }

        public IContour CreateIsometricViewLines(Point3D viewOffset, IEnumerable<LineSegment3D> lineList)
        {
            var result = lineList.Select(x => CreateIsometricViewLine(viewOffset, x)).ToList();
            if (result.Any(x => x == null)) return null;

            return new Contour(result.Select(x => new Edge
            {
                Points = new List<Point2D>() { x.Point1, x.Point2 },
                EdgeType = EdgeType.Line,
            }).ToList());
        }

        /// <summary>
        /// Each end point gets its own ray source at point + viewOffset, so all rays are parallel
        /// to viewOffset and the result is a parallel projection rather than a perspective one.
        /// </summary>
        public LineSegment2D CreateIsometricViewLine(Point3D viewOffset, LineSegment3D lineSegment3D)
        {
            //Create the plane on which the projection is rendered
            var plane = GetIsometricProjectionPlane(viewOffset);

            //Create the light rays
            var point1 = lineSegment3D.Point1.DeepCopy();
            var point2 = lineSegment3D.Point2.DeepCopy();

            //The light rays begins at offset. This is the source
            var offsetPoint1 = point1.DeepCopy().Add(viewOffset);
            var offsetPoint2 = point2.DeepCopy().Add(viewOffset);

            //Project each point on the plane
            var point1Projected = GetProjectedPoint(plane, offsetPoint1, point1);
            var point2Projected = GetProjectedPoint(plane, offsetPoint2, point2);

            // Null when the segment is parallel to viewOffset, since both ends then project onto
            // the same point.
            if (point1Projected.Equals(point2Projected)) return null;

            return LineSegment2D.NewLineSegment().Point1(point1Projected).Point2(point2Projected);
        }


        /// <summary>
        /// 2D y is the intersection's world Z; 2D x is its component along Z × normal, an axis
        /// lying in the plane. A plane whose normal is parallel to Z gives a zero x axis, so every
        /// x becomes 0.
        /// </summary>
        public Point2D GetProjectedPoint(Plane plane, Point3D viewPoint, Point3D pointToProject)
        {//https://en.wikipedia.org/wiki/3D_projection
            //First find the intersecting point on the plane we want to "print" the projection on
            var intersect = plane.GetIntersectingPointOnPlaneBetweenPoints(viewPoint, pointToProject);

            var axisPointZ = new Point3D(0, 0, 1);
            // DeepCopy keeps CrossProduct from changing axisPointZ, which is still used for y.
            var axisPointX = axisPointZ.DeepCopy().CrossProduct(plane.NormalVector3D);
            
            //the new x
            var x = intersect.DotProduct(axisPointX);
            //the new y
            var y = intersect.DotProduct(axisPointZ);
            return new Point2D(x,y);
        }
        
        public Plane GetIsometricProjectionPlane(Point3D viewOffset)
        {
            // The plane passes halfway to viewOffset, e.g. offset (10, 0, 4) gives the point (5,
            // 0, 2), with the offset direction as its normal.
            var offsetPoint = viewOffset.DeepCopy().Scale(0.5);
            var lineFromPointToViewOffset = Line3D.NewLine().StartPoint(new Point3D()).EndPoint(viewOffset).Direction;
            return Plane.NewPlane()
                .PointOnPlane(offsetPoint)
                .NormalVector(lineFromPointToViewOffset);

        }

        public Plane GetPerspectivePlane(Point3D viewPoint, Point3D viewDirection)
        {
            // midPoint = -viewDirection/2, so subtracting it puts the plane at viewPoint +
            // viewDirection/2, matching the summary above.
            var midPoint = viewDirection.DeepCopy().Scale(-0.5);
            return new Plane(viewPoint.DeepCopy().Subtract(midPoint), midPoint);
        }
    }
}
