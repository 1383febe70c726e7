/*
 * Builds planes in three ways: a point plus a normal vector, three points, or a list of points
 * reduced to three that are not collinear. The point and three-point paths append to one instance
 * list, and Build chooses by the list's size. One point means the stored normal is used.
 * Otherwise, the first three points define the normal through a cross product. Because the list
 * only grows, one builder instance serves one chain. ListOfPointOnPlane does not use this list; it
 * starts a fresh chain through Plane.NewPlane().
 */
using System;

using System.Collections.Generic;

using Common.Geometry.EqualityComparer;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
using System.Linq;

namespace Common.Geometry.Builder.Plane
{
    internal sealed class PlaneBuilder : IPlaneBuilder, IPointOnPlaneBuilder, IFluentInterface, IPlaneNormalVectorBuilder, IPoint2PlaneBuilder, IPoint3PlaneBuilder
    {
        /// <summary>
        /// Shared by every step. Build reads entries by position 0, 1 and 2.
        /// </summary>
        private readonly List<Point3D> planePoints = new List<Point3D>();
        private Point3D planeNormalVector;

        public IPlaneNormalVectorBuilder PointOnPlane(double x, double y, double z)
        {
            planePoints.Add(new Point3D(x, y, z));
            return this;
        }

        public IPlaneNormalVectorBuilder PointOnPlane(Point3D point)
        {
            if (point == null)
            {
                IoC.Logger.Warn("Point cannot be null");
                throw new Exception("Point cannot be null");
            }

            planePoints.Add(point);
            return this;
        }

        public IPoint2PlaneBuilder Point1(Point3D point)
        {
            planePoints.Add(point);
            return this;
        }

        public global::Common.Geometry.Plane ListOfPointOnPlane(List<Point3D> pointsOnPlane)
        {
            if (pointsOnPlane == null)
            {
                IoC.Logger.Warn("List cannot be null");
                throw new Exception("List cannot be null");
            }

            // Duplicates are merged by a comparer with tolerance 10^-9. The order of listOfPoints
            // follows the hash set's enumeration, so which points become the first and second is
            // not tied to the input order.
            var hashSetOfPoints = new HashSet<Point3D>(new Point3DComparer(9));
            hashSetOfPoints.UnionWith(pointsOnPlane);
            var listOfPoints = hashSetOfPoints.ToList();
            if (listOfPoints.Count < 3)
            {
                IoC.Logger.Warn("List of points have to consist of at least 3 unique points");
                throw new Exception("List of points have to consist of at least 3 unique points");
            }

            // The first two distinct points define a reference line, and a third point is then
            // searched for off that line.
            var firstLine = global::Common.Geometry.Line3D.NewLine().StartPoint(listOfPoints[0]).EndPoint(listOfPoints[1]);

            Point3D randomPointOnPlane;
            // With exactly three points, the third only needs to be more than 1e-9 off the line.
            // With more points, candidates within the looser 1e-3 tolerance are skipped, and the
            // first point beyond it is used.
            if (listOfPoints.Count == 3)
            {
                randomPointOnPlane = listOfPoints.Skip(2).FirstOrDefault(point3D => !firstLine.IsOn(point3D).Tolerance(System.Math.Pow(10, -9)));
            }
            else
            {
                randomPointOnPlane = listOfPoints.Skip(2).FirstOrDefault(point3D => !firstLine.IsOn(point3D).Tolerance(System.Math.Pow(10, -3)));
            }

            // FirstOrDefault yields null when every remaining point counts as on the line, so the
            // points cannot span a plane.
            if (randomPointOnPlane == null)
            {
                IoC.Logger.Warn("All points is on same line");
                throw new Exception("All points is on same line");
            }

            // Only three of the points define the plane; any other points in the list are not
            // tested against it.
            return global::Common.Geometry.Plane.NewPlane().Point1(listOfPoints[0]).Point2(listOfPoints[1]).Point3(randomPointOnPlane);
        }

        public IPoint3PlaneBuilder Point2(Point3D point)
        {
            planePoints.Add(point);
            return this;
        }

        public global::Common.Geometry.Plane Point3(Point3D point)
        {
            planePoints.Add(point);
            return Build();
        }

        public global::Common.Geometry.Plane NormalVector(double x, double y, double z)
        {
            return NormalVector(new Point3D(x, y, z));
        }

        public global::Common.Geometry.Plane ForwardVectorAsNormalVector(global::Common.Geometry.Quaternion quaternion)
        {
            if (quaternion == null)
            {
                IoC.Logger.Warn("Quaternion cannot be null");
                throw new Exception("Quaternion cannot be null");
            }

            // The quaternion's forward vector becomes the normal and goes through the same null
            // and zero checks.
            return NormalVector(quaternion.GetForwardVector());
        }

        public global::Common.Geometry.Plane NormalVector(Point3D normalVector)
        {
            if (normalVector == null)
            {
                IoC.Logger.Warn("Normal vector cannot be null");
                throw new Exception("Normal vector cannot be null");
            }

            if (normalVector.GetLength() < System.Math.Pow(10, -14))
            {
                IoC.Logger.Warn("Direction vector cannot be only 0.");
                throw new Exception("Direction vector cannot be only 0.");
            }

            // The normal is stored at unit length. Build uses it only when exactly one point has
            // been stored.
            planeNormalVector = normalVector.ConvertToUnitVector();
            return Build();
        }

        private global::Common.Geometry.Plane Build()
        {
            // A count of one comes from the PointOnPlane-then-normal path, where planeNormalVector
            // has already been set.
            if (planePoints.Count == 1)
            {
                return new global::Common.Geometry.Plane(planePoints[0], planeNormalVector);
            }

            // The points are copied before Subtract so that the stored points, including
            // planePoints[0] used as the plane's point, stay unchanged.
            var vectorPoint2MinusPoint1 = planePoints[1].DeepCopy().Subtract(planePoints[0]);
            var vectorPoint3MinusPoint1 = planePoints[2].DeepCopy().Subtract(planePoints[0]);
            // The operand order is (p3 - p1) × (p2 - p1); swapping the operands flips the normal's
            // sign.
            planeNormalVector = vectorPoint3MinusPoint1.CrossProduct(vectorPoint2MinusPoint1).ConvertToUnitVector();
            return new global::Common.Geometry.Plane(planePoints[0], planeNormalVector);

        }
    }
}
