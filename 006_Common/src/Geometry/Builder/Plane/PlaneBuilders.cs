/*
 * Plane builder steps offering three routes to a Plane. One is a point followed by a normal
 * vector, given directly or as a quaternion's forward vector. Another is three points given in
 * order through Point1, Point2 and Point3. The last is a single call with a list of points on the
 * plane.
 */
using System.Collections.Generic;
using Common.Geometry.Builder.Common;
using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Plane;

public interface IPlaneNormalVectorBuilder : IFluentInterface
{
    Geometry.Plane NormalVector(double x, double y, double z);
    Geometry.Plane NormalVector(Point3D normalVector);
    Geometry.Plane ForwardVectorAsNormalVector(Geometry.Quaternion quaternion);
}

public interface IPoint2PlaneBuilder : IFluentInterface
{
    IPoint3PlaneBuilder Point2(Point3D point);
}

public interface IPoint3PlaneBuilder : IFluentInterface
{
    Geometry.Plane Point3(Point3D point);
}

public interface IPointOnPlaneBuilder : IFluentInterface
{
    IPlaneNormalVectorBuilder PointOnPlane(double x, double y, double z);
    IPlaneNormalVectorBuilder PointOnPlane(Point3D point);
    IPoint2PlaneBuilder Point1(Point3D point);
    Geometry.Plane ListOfPointOnPlane(List<Point3D> pointsOnPlane);
}
