/*
 * Models an axis-aligned rectangle by a minimum corner, a maximum corner and a cached Size that
 * every public constructor and every Add method recompute as MaximumPoint minus MinimumPoint.
 * Boxes are built from two points, a segment, point or box collections or a 3D box, and the Add
 * methods then grow them in place. The containment and intersection queries take tolerance either
 * as a count of decimals, turned into 10^-n, or as an absolute double. The int overloads forward
 * to the double ones. Equality is tolerance-based through IEquatable, but exact through the
 * IEqualityComparer members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Enum;
using Common.ExtensionMethods;
using Common.FileManagement;
using Common.Geometry.Common;
using Common.Interfaces.Geometry;
using Common.InversionOfControl;
using Newtonsoft.Json;

namespace Common.Geometry
{
    using Math = System.Math;
    public sealed class BoundingBox2D : IBox<Point2D, BoundingBox2D>, IBox2DExtension, ICloneable<BoundingBox2D>,
        ICenter<Point2D>, IFloatingEquatable<BoundingBox2D>, IEquatable<BoundingBox2D>, IEqualityComparer<BoundingBox2D>
    {
        public Point2D MinimumPoint { get; private set; } = new Point2D(0, 0);
        public Point2D MaximumPoint { get; private set; } = new Point2D(0, 0);
        public Point2D Size { get; private set; } = new Point2D(0, 0);

        public BoundingBox2D(Point2D point1, Point2D point2)
        {
            // MinimumSize and MaximumSize are called on a copy of point1, so the caller's point
            // object is never the receiver of these calls.
            MinimumPoint = point1.DeepCopy().MinimumSize(point2);
            MaximumPoint = point1.DeepCopy().MaximumSize(point2);
            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
        }

        public BoundingBox2D(LineSegment2D lineSegment)
        {
            MinimumPoint = lineSegment.Point1.DeepCopy().MinimumSize(lineSegment.Point2);
            MaximumPoint = lineSegment.Point1.DeepCopy().MaximumSize(lineSegment.Point2);
            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
        }

        /// <summary>
        /// The minimum and maximum are taken per axis, so a corner can mix points: (1,5) and (3,2)
        /// give minimum (1,2) and maximum (3,5).
        /// </summary>
        public BoundingBox2D(IReadOnlyCollection<Point2D> boundingPoints2D)
        {
            // An empty collection leaves all three properties at their (0,0) defaults.
            if (!boundingPoints2D.Any()) return;

            MinimumPoint = new Point2D(boundingPoints2D.Min(point2D => point2D.X),
                boundingPoints2D.Min(point2D => point2D.Y));
            MaximumPoint = new Point2D(boundingPoints2D.Max(point2D => point2D.X),
                boundingPoints2D.Max(point2D => point2D.Y));
            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
        }

        /// <summary>
        /// Null entries are removed from the caller's list itself, not from a copy.
        /// </summary>
        public BoundingBox2D(IList<BoundingBox2D> boundingPoints2D)
        {
            if (!boundingPoints2D.Any()) return;
            // Walking backwards keeps RemoveAt from shifting entries that have not been visited
            // yet.
            for (var i = boundingPoints2D.Count - 1; i >= 0; i--)
            {
                if (boundingPoints2D[i] == null)
                {
                    boundingPoints2D.RemoveAt(i);
                }
            }

            // Checked again because the list may have held only nulls, and Min/Max on an empty
            // sequence throws.
            if (!boundingPoints2D.Any()) return;
            MinimumPoint = new Point2D(boundingPoints2D.Min(item => item.MinimumPoint.X),
                boundingPoints2D.Min(item => item.MinimumPoint.Y));
            MaximumPoint = new Point2D(boundingPoints2D.Max(item => item.MaximumPoint.X),
                boundingPoints2D.Max(item => item.MaximumPoint.Y));
            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
        }

        /// <summary>
        /// A null 3D box leaves the (0,0) defaults in place.
        /// </summary>
        public BoundingBox2D(BoundingBox3D boundingBox3D)
        {
            if (boundingBox3D == null) return;
            MinimumPoint = new Point2D(boundingBox3D.MinimumPoint);
            MaximumPoint = new Point2D(boundingBox3D.MaximumPoint);
            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
        }

        /// <summary>
        /// Assigns the three points as given, without recomputing Size, so a deserialized or
        /// DeepCopy'd Size is kept exactly as stored.
        /// </summary>
        [JsonConstructor]
        private BoundingBox2D(Point2D minimumPoint, Point2D maximumPoint, Point2D size)
        {
            MinimumPoint = minimumPoint;
            MaximumPoint = maximumPoint;
            Size = size;
        }

        public bool IsIntersecting(BoundingBox2D otherBoundingBox2D)
        {
            return IsIntersecting(otherBoundingBox2D, decimalTolerance: 6);
        }

        public bool IsIntersecting(BoundingBox2D otherBoundingBox2D, int decimalTolerance)
        {
            return IsIntersecting(otherBoundingBox2D, Math.Pow(10, -decimalTolerance));
        }

        /// <summary>
        /// Each comparison is strict but widened by tolerance, so boxes that only touch count as
        /// intersecting: X ranges [0,1] and [1,2] pass because 1 + tol &gt; 1.
        /// </summary>
        public bool IsIntersecting(BoundingBox2D otherBoundingBox2D, double tolerance)
        {
            return MinimumPoint.X < otherBoundingBox2D.MaximumPoint.X + tolerance &&
                   tolerance + MaximumPoint.X > otherBoundingBox2D.MinimumPoint.X &&
                   MinimumPoint.Y < otherBoundingBox2D.MaximumPoint.Y + tolerance &&
                   tolerance + MaximumPoint.Y > otherBoundingBox2D.MinimumPoint.Y;
        }

        public bool IsBoxInside(BoundingBox2D otherBoundingBox2D)
        {
            return IsBoxInside(otherBoundingBox2D, decimalTolerance: 6);
        }

        public bool IsBoxInside(BoundingBox2D otherBoundingBox2D, int decimalTolerance)
        {
            return IsBoxInside(otherBoundingBox2D, Math.Pow(10, -decimalTolerance));
        }

        /// <summary>
        /// Testing only the other box's two corners is enough because both boxes are axis-aligned.
        /// The default here is 6 decimals, whereas point tests default to 4.
        /// </summary>
        public bool IsBoxInside(BoundingBox2D otherBoundingBox, double tolerance)
        {
            return IsPointInside(otherBoundingBox.MinimumPoint, tolerance) &&
                   IsPointInside(otherBoundingBox.MaximumPoint, tolerance);
        }

        public bool IsPointInside(Point2D point)
        {
            return IsPointInside(point, decimalTolerance: 4);
        }

        public bool IsPointInside(Point2D point, int decimalTolerance)
        {
            return IsXInside(point.X, decimalTolerance) && IsYInside(point.Y, decimalTolerance);
        }

        /// <summary>
        /// Inclusive test with the box grown by tolerance on every side: for X range [0,10] and 4
        /// decimals, x = 10.00005 is inside.
        /// </summary>
        public bool IsPointInside(Point2D point, double tolerance)
        {
            return IsXInside(point.X, tolerance) && IsYInside(point.Y, tolerance);
        }

        public bool IsPointInsideNotOnEdge(Point2D point)
        {
            return IsPointInsideNotOnEdge(point, decimalTolerance: 4);
        }

        public bool IsPointInsideNotOnEdge(Point2D point, int decimalTolerance)
        {
            return IsXInsideNotOnEdge(point.X, decimalTolerance) && IsYInsideNotOnEdge(point.Y, decimalTolerance);
        }

        /// <summary>
        /// The box is shrunk by tolerance on every side, so a point within tolerance of an edge
        /// fails. With 4 decimals, x must be at most 10 - 0.0001 for X range [0,10].
        /// </summary>
        public bool IsPointInsideNotOnEdge(Point2D point, double tolerance)
        {
            return IsXInsideNotOnEdge(point.X, tolerance) && IsYInsideNotOnEdge(point.Y, tolerance);
        }

        public BoundingBox3D TransformLocalToGlobal(Quaternion quaternion, Point3D placement)
        {
            // All four rectangle corners are transformed, not just the two stored ones, so the 3D
            // box is built from the rotated rectangle's actual corners.
            return new BoundingBox3D(new List<Point3D>
            {
                MinimumPoint.TransformLocalToGlobal(quaternion, placement),
                new Point2D(MaximumPoint.X, MinimumPoint.Y).TransformLocalToGlobal(quaternion, placement),
                MaximumPoint.TransformLocalToGlobal(quaternion, placement),
                new Point2D(MinimumPoint.X, MaximumPoint.Y).TransformLocalToGlobal(quaternion, placement)
            });
        }

        /// <summary>
        /// Corners come from Size alone, so they are offsets from MinimumPoint rather than absolute
        /// positions.
        /// </summary>
        public IEnumerable<Point2D> GetCornerPoints()
        {
            return new List<Point2D>
            {
                new Point2D(),
                new Point2D(Size.X, 0),
                Size.DeepCopy(),
                new Point2D(0, Size.Y)
            };
        }

        public List<Point2D> GetLineIntersectionPoints(Line2D line)
        {
            // Gathers candidates on the minimum-side and maximum-side edges and sorts them by X,
            // then Y, rounded to 9 decimals. Points with identical X and Y are then dropped, since
            // one corner hit is found from both the X and the Y edge.
            var pointsInside = GetPointIntersection(false, line)
                .Concat(GetPointIntersection(true, line))
                .OrderBy(x => x.X.Round(9))
                .ThenBy(x => x.Y.Round(9))
                .DistinctBy(x => new
                {
                    x.X,
                    x.Y
                })
                .ToList();
            // Only the first and last sorted points are kept. If one distinct point remains, the
            // list holds that point twice.
            var pointsReturned = new List<Point2D>
            {
                pointsInside.FirstOrDefault(),
                pointsInside.LastOrDefault()
            };
            // No hit gives an empty list instead of two default entries.
            return pointsInside.Any() ? pointsReturned : new List<Point2D>();
        }

        public List<Point2D> GetPointIntersection(bool bottomAndLeftEdge, Line2D line)
        {
            var returnList = new List<Point2D>();
            // true selects the left and bottom edges (MinimumPoint coordinates), false the right
            // and top edges (MaximumPoint).
            var edgePoint = bottomAndLeftEdge ? MinimumPoint : MaximumPoint;
            // t is the line parameter at which X reaches the edge. For edge X 10, line point X 0
            // and direction X 2, t = 5.
            var t = (edgePoint.X - line.Point.X) / line.Direction.X;
            var pointOnLine = line.GetPointOnLine(t);
            // Hits are kept only if they also lie within the box at the default 4-decimal
            // tolerance. This drops crossings of the edge's infinite extension.
            if (IsPointInside(pointOnLine))
            {
                returnList.Add(pointOnLine);
            }

            // Same solve against the horizontal edge. A line through a corner yields that corner
            // from both solves, and the caller removes the duplicate.
            t = (edgePoint.Y - line.Point.Y) / line.Direction.Y;
            var pointOnLine2 = line.GetPointOnLine(t);
            if (IsPointInside(pointOnLine2))
            {
                returnList.Add(pointOnLine2);
            }

            return returnList;
        }

        public bool IsXInside(double x, int decimalTolerance = 4)
        {
            return IsXInside(x, Math.Pow(10, -decimalTolerance));
        }

        public bool IsXInside(double x, double tolerance)
        {
            return MinimumPoint.X - tolerance <= x && x <= MaximumPoint.X + tolerance;
        }

        public bool IsXInsideNotOnEdge(double x, int decimalTolerance = 4)
        {
            return IsXInsideNotOnEdge(x, Math.Pow(10, -decimalTolerance));
        }

        public bool IsXInsideNotOnEdge(double x, double tolerance)
        {
            return MinimumPoint.X + tolerance <= x && x <= MaximumPoint.X - tolerance;
        }

        public bool IsYInside(double y, int decimalTolerance = 4)
        {
            return IsYInside(y, Math.Pow(10, -decimalTolerance));
        }

        public bool IsYInside(double y, double tolerance)
        {
            return MinimumPoint.Y - tolerance <= y && y <= MaximumPoint.Y + tolerance;
        }

        public bool IsYInsideNotOnEdge(double y, int decimalTolerance = 4)
        {
            return IsYInsideNotOnEdge(y, Math.Pow(10, -decimalTolerance));
        }

        public bool IsYInsideNotOnEdge(double y, double tolerance)
        {
            return MinimumPoint.Y + tolerance <= y && y <= MaximumPoint.Y - tolerance;
        }

        public double Area()
        {
            // Absolute differences keep the area non-negative even if the corners were stored the
            // other way round. Size is not used here.
            if (MaximumPoint == null || MinimumPoint == null) return 0;
            return Math.Abs(MaximumPoint.X - MinimumPoint.X) * Math.Abs(MaximumPoint.Y - MinimumPoint.Y);
        }

        /// <summary>
        /// Grows this instance in place and returns it for chaining. A box left at its (0,0)
        /// defaults keeps those corners in every later merge.
        /// </summary>
        public BoundingBox2D Add(BoundingBox2D box)
        {
            MinimumPoint = MinimumPoint.MinimumSize(box.MinimumPoint);
            MaximumPoint = MaximumPoint.MaximumSize(box.MaximumPoint);
            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
            return this;
        }

        /// <summary>
        /// Null boxes are skipped, and Size is recomputed once after the loop. An empty sequence
        /// leaves the corners unchanged.
        /// </summary>
        public BoundingBox2D AddRange(IEnumerable<BoundingBox2D> boxes)
        {
            foreach (var item in boxes)
            {
                if (item == null)
                    continue;
                MinimumPoint = MinimumPoint.MinimumSize(item.MinimumPoint);
                MaximumPoint = MaximumPoint.MaximumSize(item.MaximumPoint);
            }

            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
            return this;
        }

        public BoundingBox2D Add(Point2D point)
        {
            MinimumPoint = MinimumPoint.MinimumSize(point);
            MaximumPoint = MaximumPoint.MaximumSize(point);
            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
            return this;
        }

        public BoundingBox2D Add(LineSegment2D lineSegment)
        {
            // Both endpoints are merged, so the segment's direction does not matter.
            MinimumPoint = MinimumPoint.MinimumSize(lineSegment.Point1).MinimumSize(lineSegment.Point2);
            MaximumPoint = MaximumPoint.MaximumSize(lineSegment.Point1).MaximumSize(lineSegment.Point2);
            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
            return this;
        }

        /// <summary>
        /// Positions are offsets from MinimumPoint by whole or half Size per axis. Size (6,2) gives
        /// a Center offset of (3,1). RightTop returns a copy of MaximumPoint directly.
        /// </summary>
        public Point2D GetLocationAt(BoxRectangle boxInRectangle)
        {
            switch (boxInRectangle)
            {
                case BoxRectangle.LeftBottom:
                    return MinimumPoint.DeepCopy();
                case BoxRectangle.LeftMiddle:
                    return MinimumPoint.DeepCopy().Add(0, Size.Y / 2);
                case BoxRectangle.LeftTop:
                    return MinimumPoint.DeepCopy().Add(0, Size.Y);
                case BoxRectangle.CenterTop:
                    return MinimumPoint.DeepCopy().Add(Size.X / 2, Size.Y);
                case BoxRectangle.RightTop:
                    return MaximumPoint.DeepCopy();
                case BoxRectangle.RightMiddle:
                    return MinimumPoint.DeepCopy().Add(Size.X, Size.Y / 2);
                case BoxRectangle.RightBottom:
                    return MinimumPoint.DeepCopy().Add(Size.X, 0);
                case BoxRectangle.CenterBottom:
                    return MinimumPoint.DeepCopy().Add(Size.X / 2, 0);
                case BoxRectangle.Center:
                    return MinimumPoint.DeepCopy().Add(Size.X / 2, Size.Y / 2);
                default:
                    // Any BoxRectangle value not listed here throws.
                    throw new ArgumentOutOfRangeException(nameof(boxInRectangle), boxInRectangle, null);
            }
        }

        public Point2D GetCenter()
        {
            // Builds a Point2D from the two corners, scales it by 0.5 and adds it to a copy of
            // MinimumPoint.
            var dif = new Point2D(MinimumPoint, MaximumPoint).Scale(0.5);
            return MinimumPoint.DeepCopy().Add(dif);
        }

        public BoundingBox2D DeepCopy()
        {
            // Goes through the private constructor, so Size is copied as stored and not
            // recomputed.
            return new BoundingBox2D(MinimumPoint.DeepCopy(), MaximumPoint.DeepCopy(), Size.DeepCopy());
        }

        public BoundingBox2D ShallowCopy()
        {
            // MemberwiseClone copies references, so the clone shares its three Point2D objects
            // with this box.
            return (BoundingBox2D) MemberwiseClone();
        }

        /// <summary>
        /// Comparer form: requires the same runtime type and compares all three points, Size
        /// included, through object Equals, with no tolerance.
        /// </summary>
        public bool Equals(BoundingBox2D x, BoundingBox2D y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null) return false;
            if (y == null) return false;
            if (x.GetType() != y.GetType()) return false;
            return Equals(x.MinimumPoint, y.MinimumPoint) && Equals(x.MaximumPoint, y.MaximumPoint) &&
                   Equals(x.Size, y.Size);
        }

        public int GetHashCode(BoundingBox2D obj)
        {
            // The 397 multiply-and-xor mixes the three point hashes in order, and a null point
            // contributes 0.
            return (((obj.MinimumPoint != null ? obj.MinimumPoint.GetHashCode() : 0) * 397) ^
                    (obj.MaximumPoint != null ? obj.MaximumPoint.GetHashCode() : 0)) * 397 ^
                   (obj.Size != null ? obj.Size.GetHashCode() : 0);
        }

        public BoundingBox2D GetBoundingBox2D()
        {
            // Returns this instance, not a copy, so an Add on the result changes this box.
            return this;
        }

        public bool Equals(BoundingBox2D other)
        {
            // Defaults to 6 decimals, that is a tolerance of 1e-6.
            return Equals(other, decimalTolerance: 6);
        }

        public bool Equals(BoundingBox2D other, int decimalTolerance)
        {
            return Equals(other, Math.Pow(10, -decimalTolerance));
        }

        /// <summary>
        /// other must not be null. Only the two corners are compared, within tolerance, and Size is
        /// ignored.
        /// </summary>
        public bool Equals(BoundingBox2D other, double tolerance)
        {
            if (!MinimumPoint.Equals(other.MinimumPoint, tolerance))
                return false;
            return MaximumPoint.Equals(other.MaximumPoint, tolerance);
        }
    }
}
