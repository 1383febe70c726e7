/*
 * Supports an even-odd inside test by checking one edge against a horizontal ray that starts at a
 * point and runs toward +x. The result is 0 for no crossing, 1 for one crossing, and 2 when the
 * point lies on the edge within the tolerance. Straight edges are solved through the slope and
 * intercept of their line. Circles and arcs are solved through a quadratic in x at the ray's
 * height, and an arc keeps only the roots on its side of its chord. EdgeGeometryComparer equates
 * and hashes edges by their geometry rounded to three decimals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Builder.Common;
using Common.Math.Comparer;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.GeometryParts.ExtensionMethods
{
    public static class EdgeExtensions
    {
        /// <summary>
        /// Uses only the edge's first and last points. Example: edge (0,0)-(2,4) and point (0,1)
        /// give slope 2 and intercept 0, so the line reaches height 1 at x 0.5. That is right of
        /// the point by more than the tolerance, and 1 lies in [0,4), so the result is 1.
        /// </summary>
        internal static int LineRayIsIntersectingLine(IEdge edge, Point2D point, double tolerance)
        {
            Point2D p1 = edge.Points.First();
            Point2D p2 = edge.Points.Last();

            // A horizontal edge has no single crossing x, so it can only give 0 or 2 and never
            // adds a crossing.
            if (Math.Abs(p1.Y - p2.Y) < tolerance)
            {
                // Edge is a horizontal line
                return LineParallelToRay(point, p1, p2, tolerance);
            }

            double xIntersect;

            if (Math.Abs(p1.X - p2.X) < tolerance)
            {
                // Edge is a vertical line
                xIntersect = p1.X;
            }
            else
            {
                // Both differences are at least the tolerance here, so the division is by a
                // non-zero x difference.
                double slope = (p1.Y - p2.Y) / (p1.X - p2.X);
                double yIntercept = p1.Y - p1.X * slope;
                xIntersect = (point.Y - yIntercept) / slope;
            }

            // The crossing lies behind the ray's start by more than the tolerance.
            if (tolerance < point.X - xIntersect)
            {
                return 0;
            }

            // Ray intersects line
            if (Math.Abs(xIntersect - point.X) < tolerance)
            {
                // The point sits on the edge's infinite line. The y range, widened by the
                // tolerance, decides between being on the edge (2) and lying beyond an end of it
                // (0).
                if (
                    point.Y + tolerance < edge.GetMinimumSizesXY().Y ||
                    edge.GetMaximumSizesXY().Y < point.Y - tolerance
                )
                {
                    return 0;
                }

                return 2;
            }

            // With a half-open range, a vertex shared by a rising and a continuing edge is counted
            // once, while a peak or a trough counts zero or two times, which keeps the parity
            // right.
            double minY = Math.Min(p1.Y, p2.Y);

            // The point is outside the edge's y range, so the ray misses it. The lower bound is
            // inclusive and the upper bound exclusive, with no tolerance applied.
            if (point.Y < minY)
            {
                return 0;
            }

            if (Math.Max(p1.Y, p2.Y) <= point.Y)
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Takes Points[0] as the center (A,B) and puts y = point.Y into (x-A)²+(y-B)²=R². Example:
        /// center (0,0), R 2, point (0,0) gives b 0, c -4, discriminant 16 and roots -2 and 2. Only
        /// 2 is right of the point, so a circle gives 1; from (-3,0) both roots are right and the
        /// result is 0.
        /// </summary>
        internal static int LineRayIsIntersectingArcCircle(IEdge edge, Point2D point, double tolerance)
        {
            double A = edge.Points[0].X;
            double B = edge.Points[0].Y;
            double R = edge.Radius;

            double invY = point.Y;

            int a = 1;
            double b = -2 * A;
            double c = A * A + B * B + invY * invY - 2 * B * invY - R * R;

            double discriminant = b * b - 4 * a * c;

            // The ray's height is outside the circle's y span.
            if (discriminant < 0)
            {
                return 0;
            }

            // X2 > X1
            double X2 = (-b + Math.Sqrt(discriminant)) / (2 * a);
            double X1 = (-b - Math.Sqrt(discriminant)) / (2 * a);

            bool isIntersectingPoint2 = true;
            bool isIntersectingPoint1 = true;
            
            // For arcs, a root counts only when it lies on the arc's side of the chord between the
            // arc's end points.
            if (edge.EdgeType == EdgeType.Arc)
            {
                isIntersectingPoint2 = IsPointOnArcSide(edge, new Point2D(X2, invY));
                isIntersectingPoint1 = IsPointOnArcSide(edge, new Point2D(X1, invY));
            }
            
            int count = 0;
            
            if (isIntersectingPoint1)
            {
                // A usable root within the tolerance of the point's x means the point is on the
                // curve, and this takes priority over any count.
                if (Math.Abs(point.X - X1) < tolerance)   // intersection on curved edge
                {
                    return 2;
                }   
                
                if (point.X < X1)
                {
                    count++;    
                }
            }

            if (isIntersectingPoint2)
            {
                if (Math.Abs(point.X - X2) < tolerance)
                {
                    return 2;
                }   
                
                if (point.X < X2)
                {
                    count++;
                }
            }
            

            // Two crossings, or a tangent where both roots coincide, give 0.
            return count == 1 ? 1 : 0;
        }

        private static int LineParallelToRay(Point2D point, Point2D lineStart, Point2D lineEnd, double tolerance)
        {
            if (
                Math.Min(lineStart.X, lineEnd.X) < point.X &&
                point.X < Math.Max(lineStart.X, lineEnd.X)
                && Math.Abs(lineStart.Y - point.Y) < tolerance
            )
            {
                return 2;
            }

            return 0;
        }

        /// <summary>
        /// Orders the end points by angle so the chord runs from the lower-angle end. A negative
        /// dot product with the chord's counterclockwise perpendicular puts the point on the side
        /// opposite that perpendicular.
        /// </summary>
        private static bool IsPointOnArcSide(IEdge edge, Point2D point)
        {
            var arcStart = edge.StartAngle < edge.EndAngle
                ? edge.GetStartPoint2D()
                : edge.GetEndPoint2D();

            var arcEnd = edge.StartAngle < edge.EndAngle
                ? edge.GetEndPoint2D()
                : edge.GetStartPoint2D();

            Point2D line1 = new Point2D(arcStart, point);
            Point2D vectorChoice = new Point2D(arcStart, arcEnd).GetPerpendicularCounterClockwise();
            
            return line1.DotProduct(vectorChoice) < 0;
        } 
        
    }

    /// <summary>
    /// Lines are compared by their first and last points in order, so a reversed line is not equal.
    /// </summary>
    public class EdgeGeometryComparer : EqualityComparer<IEdge>
    {
        private const int DecimalTolerance = 3;

        public EdgeGeometryComparer() { }

        public override bool Equals(IEdge edge1, IEdge edge2)
        {
            if (ReferenceEquals(edge1, edge2)) return true;
            if (edge1 is null) return false;
            if (edge2 is null) return false;
            if (edge1.GetType() != edge2.GetType()) return false;

            // The line rule applies only when both edges are lines; all other cases use the
            // rounded center, angle order, length and radius.
            if (Equals(edge1.EdgeType, edge2.EdgeType) && edge1.EdgeType == EdgeType.Line)
            {
                return
                    edge1.Points.First().Equals(edge2.Points.First(), DecimalTolerance) &&
                    edge1.Points.Last().Equals(edge2.Points.Last(), DecimalTolerance);
            }

            return
                Equals(edge1.Points[0].X.Round(DecimalTolerance), edge2.Points[0].X.Round(DecimalTolerance)) &&
                Equals(edge1.Points[0].Y.Round(DecimalTolerance), edge2.Points[0].Y.Round(DecimalTolerance)) &&
                Equals(edge1.StartAngle < edge1.EndAngle, edge2.StartAngle < edge2.EndAngle) &&
                Equals(edge1.GetLength().Round(DecimalTolerance), edge2.GetLength().Round(DecimalTolerance)) &&
                Equals(edge1.Radius.Round(DecimalTolerance), edge2.Radius.Round(DecimalTolerance));
        }

        /// <summary>
        /// Hashes the same rounded values that Equals compares. Spline, polyline and unknown edges
        /// all return the seed 17 and share one bucket, and any other enum value throws.
        /// </summary>
        public override int GetHashCode(IEdge obj)
        {
            int hash = 17;

            switch (obj.EdgeType)
            {
                case EdgeType.Line:
                    hash = (hash * 23) + obj.Points.First().X.Round(DecimalTolerance).GetHashCode();
                    hash = (hash * 23) + obj.Points.First().Y.Round(DecimalTolerance).GetHashCode();
                    hash = (hash * 23) + obj.Points.Last().X.Round(DecimalTolerance).GetHashCode();
                    hash = (hash * 23) + obj.Points.Last().Y.Round(DecimalTolerance).GetHashCode();
                    return hash;
                case EdgeType.Arc:
                case EdgeType.Circle:
                    hash = (hash * 23) + obj.Points[0].X.Round(DecimalTolerance).GetHashCode();
                    hash = (hash * 23) + obj.Points[0].Y.Round(DecimalTolerance).GetHashCode();
                    hash = (hash * 23) + (obj.StartAngle < obj.EndAngle).GetHashCode();
                    hash = (hash * 23) + obj.GetLength().Round(DecimalTolerance).GetHashCode();
                    hash = (hash * 23) + obj.Radius.Round(DecimalTolerance).GetHashCode();
                    return hash;
                case EdgeType.Unknown:
                case EdgeType.Spline:
                case EdgeType.Polyline:
                    return hash;
            }

            throw new ArgumentOutOfRangeException();
        }
    }
}
