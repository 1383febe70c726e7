/*
 * Represents a plane as a point on it plus a normal vector. It answers containment, parallelism
 * and intersection questions against points, lines, segments and other planes. Most checks come in
 * pairs: an int decimalTolerance overload turns n into 10^-n and forwards to the double overload.
 * Segment checks first intersect the segment's infinite line with the plane and then test whether
 * that point lies on the segment. Distances come from the normal's dot product, so they are true
 * lengths only for a unit normal. ToString writes a normalised text for the plane, and ToGuid
 * hashes that text into a Guid.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Geometry.Builder;
using Common.Geometry.Builder.Plane;
using Common.InversionOfControl;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Math;

namespace Common.Geometry
{
    using Math = System.Math;

    public sealed class Plane : IFloatingEquatable<Plane>, IEquatable<Plane>, ICloneable<Plane>, IObjectRotation<Plane>,
        IPlaneExtension
    {
        public Point3D Point{ get; set; }
        public Point3D NormalVector3D{ get; set; }
        public Plane(Point3D point, Point3D normalVector3D)
        {
            // The given objects are stored as they are, not copied, so Rotate and any outside
            // change to them act on the same instances.
            Point = point;
            NormalVector3D = normalVector3D;
        }
        
        public Quaternion GetQuaternion()
        {
            // The plane is intersected with the plane through the same point whose normal is the Y
            // axis; when that gives null because the two are parallel, the X axis is used instead.
            var line3D = GetLineIntersectingPlanes(NewPlane().PointOnPlane(Point).NormalVector(0,1,0))
            ?? GetLineIntersectingPlanes(NewPlane().PointOnPlane(Point).NormalVector(1,0,0));
            // The up vector is computed from a copy of the line direction before the next line
            // negates it, so it uses the original direction.
            var upVector = line3D.Direction.DeepCopy().CrossProduct(NormalVector3D);
            line3D.Direction.Scale(-1);
            return Quaternion.NewQuaternion()
                .LeftVector(line3D.Direction)
                .UpVector(upVector);
        }
        
        
        public bool IsOnPlane(Point3D point, Point3D direction, int decimalTolerance = 6)
        {
            // With the default of 6, the tolerance becomes 10^-6.
            return IsOnPlane(point, direction, Math.Pow(10,-decimalTolerance));
        }

        public bool IsOnPlane(Point3D point, Point3D direction, double tolerance)
        {
            var line3D = Line3D.NewLine().StartPoint(point).Direction(direction);
            return IsOnPlane(line3D, tolerance);
        }

        /// <summary>
        /// The default here is 12 decimals, stricter than the 6 used by the other IsOnPlane
        /// overloads.
        /// </summary>
        public bool IsOnPlane(Line3D line, int decimalTolerance = 12)
        {
            return IsOnPlane(line, Math.Pow(10,-decimalTolerance));
        }

        public bool IsOnPlane(Line3D line, double tolerance)
        {
            if (line == null) return false;
            // The line lies in the plane when its point is within 10^-4 of the plane and its
            // direction is at right angles to the normal. The point check always uses 4 decimals,
            // whatever tolerance is passed.
            return IsPointOnPlane(line.Point, 4) && Math.Abs(NormalVector3D.DotProduct(line.Direction)) < tolerance;
        }

        public bool IsOnPlane(ILine3DExtensions lineSegment, int decimalTolerance = 6)
        {
            return IsOnPlane(lineSegment.Get3DLine(), decimalTolerance);
        }

        public bool IsOnPlane(ILine3DExtensions lineSegment, double tolerance)
        {
            return IsOnPlane(lineSegment.Get3DLine(), tolerance);
        }

        public bool IsIntersectingPlane(Line3D line, int decimalTolerance = 6)
        {
            // True whenever IsOnPlane is false for the line, which also covers a line parallel to
            // the plane at some distance from it.
            return !IsOnPlane(line, decimalTolerance);
        }

        public bool IsIntersectingPlane(Line3D line, double tolerance)
        {
            return !IsOnPlane(line, tolerance);
        }

        public bool IsIntersectingPlane(LineSegment3D lineSegment3D, int decimalTolerance = 6)
        {
            return IsIntersectingPlane(lineSegment3D, Math.Pow(10, -decimalTolerance));
        }
        
        public bool IsIntersectingPlane(Point3D firstPointOfLineSegment, Point3D secondPointOfLineSegment,
            int decimalTolerance = 6)
        {
            var intersectingLineSegment = LineSegment3D.NewLineSegment().Point1(firstPointOfLineSegment).Point2(secondPointOfLineSegment);
            return IsIntersectingPlane(intersectingLineSegment, decimalTolerance);
        }
        
        public bool IsIntersectingPlane(LineSegment3D lineSegment3D, double tolerance)
        {
            // The segment's infinite line is intersected first; the segment only counts when that
            // point also lies on the segment within the same tolerance.
            var intersectionPoint = GetIntersectionPoint(lineSegment3D.Get3DLine(), tolerance);
            if (intersectionPoint == null) return false;
            return lineSegment3D.IsOnSegment(intersectionPoint).Tolerance(tolerance);
        }

        public Point3D GetIntersectionPoint(Line3D line, int decimalTolerance = 6)
        {
            return GetIntersectionPoint(line, Math.Pow(10, -decimalTolerance));
        }
        
        public Point3D GetIntersectionPoint(Line3D line, double tolerance)
        {
            // A line lying in the plane has no single intersection point, so null is returned.
            if (IsOnPlane(line, tolerance)) return null;
            
            // Solves n·(P + t·d) = n·Point for t, where P and d are the line's point and
            // direction; then t = (n·Point − n·P) / (n·d).
            var constant = (NormalVector3D.DotProduct(Point) - NormalVector3D.DotProduct(line.Point)) / NormalVector3D.DotProduct(line.Direction);
            return line.GetPointOnLine(constant);
        }

        public Point3D GetIntersectionPoint(LineSegment3D lineSegment3D, int decimalTolerance = 6)
        {
            return GetIntersectionPoint(lineSegment3D, Math.Pow(10, -decimalTolerance));
        }

        public Point3D GetIntersectionPoint(LineSegment3D lineSegment3D, double tolerance)
        {
            var intersection =  GetIntersectionPoint(lineSegment3D.Get3DLine(), tolerance);
            if (intersection == null) return null;
            // A point that lies on the infinite line but off the segment gives null.
            return lineSegment3D.IsOnSegment(intersection).Tolerance(tolerance) ? intersection : null;
        }

        public Point3D GetIntersectingPointOnPlaneBetweenPoints(Point3D point1, Point3D point2)
        {
            var line = Line3D.NewLine().StartPoint(point1).EndPoint(point2);
            // Uses the infinite line through both points, with 6 decimals.
            return GetIntersectionPoint(line, 6);
        }
        
        public Line3D GetLineIntersectingPlanes(Plane otherPlane)
        {
            // Parallel planes have no single line in common, so null is returned; otherwise the
            // line runs along n1 × n2.
            if (IsPlaneParallel(otherPlane.NormalVector3D)) return null;
            var directionVectorOfIntersectingLine =
                NormalVector3D.DeepCopy().CrossProduct(otherPlane.NormalVector3D);

            //Ax + By + Cz = D
            var ABC = new Matrix3X3(NormalVector3D, otherPlane.NormalVector3D,
                directionVectorOfIntersectingLine);

            // The start point solves the rows n1, n2, d against the right-hand sides n1·P1, n2·P2
            // and 0. The result is (n1·P1)(n2 × d) + (n2·P2)(d × n1) divided by the determinant,
            // which is the point on the line that also satisfies d·p = 0.
            var D = directionVectorOfIntersectingLine.DeepCopy().CrossProduct(otherPlane.NormalVector3D).DeepCopy()
                .Scale(-NormalVector3D.DotProduct(Point));
            D.Add(NormalVector3D.DeepCopy().CrossProduct(directionVectorOfIntersectingLine).DeepCopy()
                .Scale(-otherPlane.NormalVector3D.DotProduct(otherPlane.Point)));
            // The determinant equals (n1 × n2)·d = |d|², whichever way the matrix is laid out, and
            // it is nonzero once the planes are not parallel.
            var startPoint = D.Scale(1/ABC.Determinant());
            return GeometryBuilder.Line3D().StartPoint(startPoint).Direction(directionVectorOfIntersectingLine);
        }
        
        public Line3D GetLineIntersectingPlanes(Plane otherPlane, double tolerance)
        {
            // Same calculation as the overload above, except that the parallel check uses the
            // given tolerance.
            if (IsPlaneParallel(otherPlane.NormalVector3D, tolerance)) return null;
            var directionVectorOfIntersectingLine =
                NormalVector3D.DeepCopy().CrossProduct(otherPlane.NormalVector3D);

            //Ax + By + Cz = D
            var ABC = new Matrix3X3(NormalVector3D, otherPlane.NormalVector3D,
                directionVectorOfIntersectingLine);

            var D = directionVectorOfIntersectingLine.DeepCopy().CrossProduct(otherPlane.NormalVector3D).DeepCopy()
                .Scale(-NormalVector3D.DotProduct(Point));
            D.Add(NormalVector3D.DeepCopy().CrossProduct(directionVectorOfIntersectingLine).DeepCopy()
                .Scale(-otherPlane.NormalVector3D.DotProduct(otherPlane.Point)));
            var startPoint = D.Scale(1/ABC.Determinant());
            return GeometryBuilder.Line3D().StartPoint(startPoint).Direction(directionVectorOfIntersectingLine);
        }

        public bool IsPointOnPlane(Point3D pointToCheck, int decimalTolerance = 5)
        {
            return IsPointOnPlane(pointToCheck, Math.Pow(10,-decimalTolerance));
        }

        public bool IsPointOnPlane(Point3D pointToCheck, double tolerance)
        {
            if (pointToCheck == null) return false;
            // Compares the unsigned distance, so a point is on the plane from either side.
            return AbsoluteDistance(pointToCheck) < tolerance;
        }
        
        public bool IsPlaneParallel(Point3D normalVector3DToCheck, double tolerance)
        {
            // Parallel when the cross product of the two normals is shorter than the tolerance;
            // the result scales with the normals' lengths, and opposite normals also count as
            // parallel.
            return normalVector3DToCheck.DeepCopy().CrossProduct(NormalVector3D).GetLength() < tolerance;
        }

        public bool IsPlaneParallel(Point3D normalVector3DToCheck, int decimalTolerance = 6)
        {
            return IsPlaneParallel(normalVector3DToCheck, Math.Pow(10, -decimalTolerance));
        }
        
        public bool IsPlaneParallel(Plane otherPlane, double tolerance)
        {
            return IsPlaneParallel(otherPlane.NormalVector3D, tolerance);
        }
        
        public bool IsPlaneParallel(Plane otherPlane, int decimalTolerance = 6)
        {
            return IsPlaneParallel(otherPlane, Math.Pow(10, -decimalTolerance));
        }
        
        public bool IsDirectionPerpendicularToPlane(Point3D direction, int decimalTolerance = 6)
        {
            return IsDirectionPerpendicularToPlane(direction, Math.Pow(10, -decimalTolerance));
        }

        public bool IsDirectionPerpendicularToPlane(Point3D direction, double tolerance)
        {
            // True when the direction is at right angles to the normal, meaning it runs along the
            // plane.
            return Math.Abs(NormalVector3D.DotProduct(direction)) < tolerance;
        }

        public bool IsDirectionPerpendicularToPlane(IDirection<Point3D> direction, int decimalTolerance = 6)
        {
            return IsDirectionPerpendicularToPlane(direction.GetDirection(), decimalTolerance);
        }
        
        public bool IsDirectionPerpendicularToPlane(IDirection<Point3D> direction, double tolerance)
        {
            return IsDirectionPerpendicularToPlane(direction.GetDirection(), tolerance);
        }

        public bool IsDirectionPerpendicularToPlane(Line3D line, int decimalTolerance = 6)
        {
            // Same test as above, with the tolerance computed inline from the line's direction.
            return Math.Abs(NormalVector3D.DotProduct(line.Direction)) < Math.Pow(10, -decimalTolerance);
        }
        
        public bool IsDirectionPerpendicularToPlane(LineSegment3D lineSegment3D, int decimalTolerance = 6)
        {
            return Math.Abs(NormalVector3D.DotProduct(lineSegment3D.GetDirection())) < Math.Pow(10, -decimalTolerance);
        }
        
        public bool IsLineIntersectingPlane(Line3D line, int decimalTolerance = 6)
        {
            return IsLineIntersectingPlane(line, Math.Pow(10, -decimalTolerance));
        }
        
        /// <summary>
        /// Returns true when the line direction is not perpendicular to the normal, which means the
        /// line is not parallel to the plane.
        /// </summary>
        public bool IsLineIntersectingPlane(Line3D line, double tolerance)
        {
            return !IsDirectionPerpendicularToPlane(line.Direction, tolerance);
        }
        
        public bool IsLineIntersectingPlane(LineSegment3D lineSegment3D, int decimalTolerance = 6)
        {
            // The int decimalTolerance is passed on as is to both the intersection and the
            // on-segment check.
            var intersectionPoint = GetIntersectionPoint(lineSegment3D.Get3DLine(), decimalTolerance);
            if (intersectionPoint == null) return false;
            return lineSegment3D.IsOnSegment(intersectionPoint).Tolerance(decimalTolerance);
        }

        public double DistanceBetweenParallelPlanes(Plane other)
        {
            // Planes that are not parallel at 6 decimals make this throw a plain Exception.
            if (!IsPlaneParallel(other)) throw new Exception("Planes are not parallel");
            return Point.DistanceToPlane(other);
        }
        
        public bool Equals(Plane other)
        {
            return Equals(other, 6);
        }

        public bool Equals(Plane other, int decimalTolerance)
        {
            if (other == null) return false;
            // Equal when the other plane's point lies within 10^-4 of this plane and the normals
            // are parallel; opposite normals therefore give equal planes.
            return IsPointOnPlane(other.Point, 4) && IsPlaneParallel(other.NormalVector3D, decimalTolerance);
        }

        public bool Equals(Plane other, double tolerance)
        {
            if (other == null) return false;
            return IsPointOnPlane(other.Point, tolerance) && IsPlaneParallel(other.NormalVector3D, tolerance);
        }

        public double GetZ(double x, double y)
        {
            // Rearranges n·(p − Point) = 0 for z; a plane with NormalVector3D.Z of zero divides by
            // zero and yields infinity or NaN.
            return (-NormalVector3D.X * (x-Point.X) - NormalVector3D.Y * (y-Point.Y))/ NormalVector3D.Z + Point.Z;
        }

        public double GetZ(Point2D point)
        {
            return GetZ(point.X, point.Y);
        }

        public Plane DeepCopy()
        {
            return new Plane(Point.DeepCopy(), NormalVector3D.DeepCopy());
        }

        public Plane ShallowCopy()
        {
            // The copy shares the Point and NormalVector3D objects with the original.
            return (Plane)MemberwiseClone();
        }
        
        public Plane Rotate(Quaternion quaternion)
        {
            Point.Rotate(quaternion);
            NormalVector3D.Rotate(quaternion);
            return this;
        }

        public Plane GetPlane()
        {
            return this;
        }

        public Quaternion GetSimplestQuaternion()
        {
            // A vertical plane keeps Z as up and looks along its normal, and a horizontal plane
            // needs no rotation. Any other plane takes forward = (1,0,0) × normal and up = normal
            // × forward, the latter computed on a copy of the normal.
            if (IsVerticalPlane())
            {
                return Quaternion.NewQuaternion().UpVector(0,0,1).ForwardVector(NormalVector3D);
            }
            else if (IsHorizontalPlane())
            {
                return Quaternion.NewQuaternion().Identity();
            } 
            else
            {
                var ZAxis = new Point3D(1, 0, 0);
                var forwardVector = ZAxis.CrossProduct(NormalVector3D);
                var upVector = NormalVector3D.DeepCopy().CrossProduct(forwardVector);
                return Quaternion.NewQuaternion().LeftVector(upVector).UpVector(forwardVector);
            }
        }
        
        public static IPointOnPlaneBuilder NewPlane()
        {
            return GeometryBuilder.Plane();
        }

        public bool IsHorizontalPlane()
        {
            // Horizontal means |Z| of the normal is within 10^-6 of 1, which expects a unit
            // normal.
            return Math.Abs(Math.Abs(NormalVector3D.Z) - 1) < Math.Pow(10,-6);
        }
        
        public bool IsVerticalPlane()
        {
            return Math.Abs(Math.Abs(NormalVector3D.Z)) < Math.Pow(10,-6);
        }
        
        public double Distance(Point3D point)
        {
            // Signed distance n·(point − Point) on a copy of the argument; the sign tells the
            // side, and the size is a length only for a unit normal.
            return NormalVector3D.DotProduct(point.DeepCopy().Subtract(Point));
        }

        public double AbsoluteDistance(Point3D point)
        {
            return Math.Abs(Distance(point));
        }
        
        public override string ToString()
        {
            var distance = Distance(new Point3D(0,0,0));
              
           // The normal is later flipped by this sign, so the origin always ends up on the
           // non-negative side. For example, the plane z = 2 given with normal (0,0,1) or (0,0,-1)
           // is written both times with distance 2 and normal (0,0,-1).
           var sign = distance < -Math.Pow(10, -5) ? -1 : 1;
           // For planes through the origin the distance sign cannot pick a side, so the sign comes
           // from the normal's dot product with (1,1,1), or from X and then Y when that is zero.
           if(Math.Abs(distance) < Math.Pow(10, -5))
           {
               sign = 1; 
               var side = NormalVector3D.DotProduct(new Point3D(1, 1, 1));
               if (Math.Abs(side) < Math.Pow(10, -5)) side = NormalVector3D.X;
               if (Math.Abs(side) < Math.Pow(10, -5)) side = NormalVector3D.Y;
               if (side < 0)
               {
                   sign = -1;
               }
           }
                  
           
           // Scaling a copy keeps the plane's own normal unchanged.
           var normal = NormalVector3D.DeepCopy().Scale(sign);
           return
           $"{Math.Abs(distance).Round(5)}V{normal.X.Round(5)},{normal.Y.Round(5)},{normal.Z.Round(5)}";
        }

        public Guid ToGuid()
        {
            using (var provider = MD5.Create())
            {
                byte[] inputBytes = Encoding.UTF8.GetBytes(ToString());
                byte[] hashBytes = provider.ComputeHash(inputBytes);
                // MD5 gives the 16 bytes a Guid needs, so planes whose ToString text matches get
                // the same Guid.
                return new Guid(hashBytes);
            }
        }
    }
}
