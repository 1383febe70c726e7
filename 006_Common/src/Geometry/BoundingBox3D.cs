/*
 * Models an axis-aligned 3D box by its minimum and maximum corners, plus a cached Size equal to
 * maximum minus minimum. Each constructor and each union method (SetBoxes, Add, AddRange) ends by
 * recomputing Size from the corners, so code that changes a corner must refresh Size as well.
 * Containment, overlap, plane tests and clipping compare coordinates against the corners, widened
 * or narrowed by a tolerance; an integer tolerance d means 10^-d, and 6 is the default. Other
 * box-like shapes take part through GetBoundingBox3D.
 */
namespace Common.Geometry
{
    using global::Common.FileManagement;
    using global::Common.Geometry.Common;
    using global::Common.InversionOfControl;
    using global::Common.Interfaces.Geometry;
    using global::Common.Interfaces.Geometry.Dimensions3D;
    using Point3DClass = global::Common.Geometry.Point3D;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class BoundingBox3D :
        IBox<Point3DClass, IBox3DExtension>,
        ICloneable<BoundingBox3D>,
        IFloatingEquatable<BoundingBox3D>,
        IEquatable<BoundingBox3D>,
        ILineSegment3DExtension,
        ILine3DExtensions,
        IDirection<Point3D>,
        IBox3DExtension
    {
        public Point3D MinimumPoint { get; private set; } = new Point3D(0, 0, 0);
        public Point3D MaximumPoint { get; private set; } = new Point3D(0, 0, 0);

        /// <summary>
        /// Without input the box spans ±10^12 on every axis, so it contains almost any point and
        /// IsBoxInside accepts almost any box.
        /// </summary>
        public BoundingBox3D()
        {
            var max = Math.Pow(10, 12);
            MinimumPoint = new Point3DClass(-max, -max, -max);
            MaximumPoint = new Point3DClass(max, max, max);
            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
        }

        /// <summary>
        /// A null point returns early: both corners stay at the property defaults and Size is left
        /// null.
        /// </summary>
        public BoundingBox3D(Point3D point)
        {
            if (point == null)
            {
                return;
            }

            MinimumPoint = point.DeepCopy();
            MaximumPoint = point.DeepCopy();
            Size = new Point3D();
        }

        /// <summary>
        /// Builds the box from two opposite corners given in any order; each corner takes the
        /// per-axis smaller or larger coordinate. For example, (2,0,5) and (1,3,4) give minimum
        /// (1,0,4) and maximum (2,3,5).
        /// </summary>
        public BoundingBox3D(Point3D point1, Point3D point2)
        {
            MinimumPoint = point1.DeepCopy().MinimumSize(point2);
            MaximumPoint = point1.DeepCopy().MaximumSize(point2);
            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
        }

        /// <summary>
        /// An empty collection returns early: the corners stay at the defaults and Size stays null.
        /// Otherwise each corner coordinate is the per-axis minimum or maximum over every point.
        /// </summary>
        public BoundingBox3D(IReadOnlyCollection<Point3DClass> boundingPoints3D)
        {
            if (!boundingPoints3D.Any())
            {
                return;
            }

            this.MinimumPoint = new Point3DClass(
                boundingPoints3D.Min(point3D => point3D.X),
                boundingPoints3D.Min(point3D => point3D.Y),
                boundingPoints3D.Min(point3D => point3D.Z));

            this.MaximumPoint = new Point3DClass(
                boundingPoints3D.Max(point3D => point3D.X),
                boundingPoints3D.Max(point3D => point3D.Y),
                boundingPoints3D.Max(point3D => point3D.Z));

            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
        }

        public BoundingBox3D(IEnumerable<IBox3DExtension> boxes)
        {
            SetBoxes(boxes.Select(x => x.GetBoundingBox3D()));
        }

        public BoundingBox3D(IEnumerable<BoundingBox3D> boundingBoxes)
        {
            SetBoxes(boundingBoxes);
        }

        /// <summary>
        /// Merges boxes into their union. An empty or all-null input leaves the corners at the
        /// defaults and Size null.
        /// </summary>
        private void SetBoxes(IEnumerable<BoundingBox3D> boxes)
        {
            // Copies the input into a list so that nulls can be removed without touching the
            // caller's sequence.
            var tempList = boxes.ToList();

            if (!tempList.Any())
            {
                return;
            }

            // remove nulls
            for (var i = 0; i < tempList.Count; i++)
            {
                if (tempList[i] == null)
                {
                    tempList.RemoveAt(i);
                    // Steps back after a removal so the entry that moved into slot i is also
                    // checked. For [null, null, b], both nulls are removed at index 0 before b is
                    // reached.
                    i--;
                }
            }


            // If every entry was null the list is now empty and is treated as no boxes.
            if (!tempList.Any())
            {
                return;
            }

            this.MinimumPoint = new Point3DClass(
                tempList.Min(item => item.MinimumPoint.X),
                tempList.Min(item => item.MinimumPoint.Y),
                tempList.Min(item => item.MinimumPoint.Z));

            this.MaximumPoint = new Point3DClass(
                tempList.Max(item => item.MaximumPoint.X),
                tempList.Max(item => item.MaximumPoint.Y),
                tempList.Max(item => item.MaximumPoint.Z));

            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
        }

        public Point3D Size { get; private set; }

        /// <summary>
        /// The default tolerance is 6 decimals, which is 10^-6.
        /// </summary>
        public bool IsPointInside(Point3D point3D)
        {
            return this.IsPointInside(point3D, 6);
        }

        public bool IsPointInside(Point3D point3D, int decimalTolerance)
        {
            return IsPointInside(point3D, Math.Pow(10, -decimalTolerance));
        }

        /// <summary>
        /// Accepts points on the faces and points up to tolerance outside them, because the box is
        /// widened by tolerance on every side. For example, with minimum X 0 and tolerance 10^-6, X
        /// = -5·10^-7 passes and X = -2·10^-6 fails. A null point returns false.
        /// </summary>
        public bool IsPointInside(Point3D point3D, double tolerance)
        {
            if (point3D == null)
            {
                return false;
            }

            if (point3D.X + tolerance < this.MinimumPoint.X)
            {
                return false;
            }

            if (this.MaximumPoint.X < point3D.X - tolerance)
            {
                return false;
            }

            if (point3D.Y + tolerance < this.MinimumPoint.Y)
            {
                return false;
            }

            if (this.MaximumPoint.Y < point3D.Y - tolerance)
            {
                return false;
            }

            if (point3D.Z + tolerance < this.MinimumPoint.Z)
            {
                return false;
            }

            if (this.MaximumPoint.Z < point3D.Z - tolerance)
            {
                return false;
            }

            return true;
        }

        public bool IsPointInsideNotOnEdge(Point3D point)
        {
            return this.IsPointInsideNotOnEdge(point, 6);
        }

        public bool IsPointInsideNotOnEdge(Point3D point3D, int decimalTolerance)
        {
            return IsPointInsideNotOnEdge(point3D, Math.Pow(10, -decimalTolerance));
        }

        /// <summary>
        /// Shrinks the box by tolerance on every side, so a point must lie at least tolerance away
        /// from every face. For example, with minimum X 0, X = 5·10^-7 fails at tolerance 10^-6. A
        /// null point returns false.
        /// </summary>
        public bool IsPointInsideNotOnEdge(Point3D point3D, double tolerance)
        {
            if (point3D == null)
            {
                return false;
            }

            if (point3D.X - tolerance < this.MinimumPoint.X)
            {
                return false;
            }

            if (this.MaximumPoint.X < point3D.X + tolerance)
            {
                return false;
            }

            if (point3D.Y - tolerance < this.MinimumPoint.Y)
            {
                return false;
            }

            if (this.MaximumPoint.Y < point3D.Y + tolerance)
            {
                return false;
            }

            if (point3D.Z - tolerance < this.MinimumPoint.Z)
            {
                return false;
            }

            if (this.MaximumPoint.Z < point3D.Z + tolerance)
            {
                return false;
            }

            return true;
        }

        public bool IsBoxInside(IBox3DExtension box)
        {
            return IsBoxInside(box, 6);
        }

        public bool IsBoxInside(IBox3DExtension box, int decimalTolerance)
        {
            return IsBoxInside(box, Math.Pow(10, -decimalTolerance));
        }

        /// <summary>
        /// The other box fits when both of its corners pass the tolerant point test. Checking the
        /// two corners is enough for axis-aligned boxes.
        /// </summary>
        public bool IsBoxInside(IBox3DExtension box, double tolerance)
        {
            var boundingBox = box.GetBoundingBox3D();

            return this.IsPointInside(boundingBox.MinimumPoint, tolerance) && this.IsPointInside(boundingBox.MaximumPoint, tolerance);
        }

        /// <summary>
        /// Measures the plane distance of all eight corners. The box is treated as meeting the
        /// plane when the smallest distance is at most 10^-6 and the largest is at least -10^-6;
        /// with signed distances, this means the corners lie on both sides of the plane or within
        /// tolerance of it.
        /// </summary>
        public bool IsIntersecting(Plane plane)
        {
            var list = new List<double>();

            foreach (var point in this.GetAllCorners())
            {
                list.Add(plane.Distance(point));
            }

            var min = list.Min();
            var max = list.Max();
            var tolerance = Math.Pow(10, -6);

            return min <= tolerance && -tolerance <= max;
        }

        /// <summary>
        /// Returns the eight corners with Z changing fastest and X slowest: (minX,minY,minZ),
        /// (minX,minY,maxZ), (minX,maxY,minZ), and so on up to the maximum corner.
        /// </summary>
        public IEnumerable<Point3D> GetAllCorners()
        {
            var xRange = new[]
            {
                this.MinimumPoint.X,
                this.MaximumPoint.X
            };

            var yRange = new[]
            {
                this.MinimumPoint.Y,
                this.MaximumPoint.Y
            };

            var zRange = new[]
            {
                this.MinimumPoint.Z,
                this.MaximumPoint.Z
            };

            var points = new List<Point3D>();

            for (var i = 0; i < 2; i++)
            {
                for (var j = 0; j < 2; j++)
                {
                    for (var k = 0; k < 2; k++)
                    {
                        points.Add(new Point3D(xRange[i], yRange[j], zRange[k]));
                    }
                }
            }

            return points;
        }

        //http://www.lighthouse3d.com/tutorials/maths/aabb-intersection/
        public bool IsIntersecting(IBox3DExtension otherBoundingBox3D)
        {
            return this.IsIntersecting(otherBoundingBox3D, 6);
        }

        public bool IsIntersecting(IBox3DExtension otherBoundingBox3D, int decimalTolerance)
        {
            return IsIntersecting(otherBoundingBox3D, Math.Pow(10, -decimalTolerance));
        }

        /// <summary>
        /// Per axis, the intervals overlap when each one starts before the other ends, with
        /// tolerance added, so boxes that only touch count as intersecting. For example, this
        /// maximum X 1 and other minimum X 1 give 1 + 10^-6 &gt; 1, which is true.
        /// </summary>
        public bool IsIntersecting(IBox3DExtension box, double tolerance)
        {
            var boundingBox = box.GetBoundingBox3D();

            return /* x */(this.MinimumPoint.X < boundingBox.MaximumPoint.X + tolerance
                            && tolerance + this.MaximumPoint.X > boundingBox.MinimumPoint.X)
                   /* y */
                   && (this.MinimumPoint.Y < boundingBox.MaximumPoint.Y + tolerance
                       && tolerance + this.MaximumPoint.Y > boundingBox.MinimumPoint.Y)
                   /* z */
                   && (this.MinimumPoint.Z < boundingBox.MaximumPoint.Z + tolerance
                       && tolerance + this.MaximumPoint.Z > boundingBox.MinimumPoint.Z);
        }

        /// <summary>
        /// Grows this box in place to the union with the other box, then refreshes Size. Returns
        /// this same instance.
        /// </summary>
        public IBox3DExtension Add(IBox3DExtension box)
        {
            var boundingBox = box.GetBoundingBox3D();

            MinimumPoint = MinimumPoint.MinimumSize(boundingBox.MinimumPoint);
            MaximumPoint = MaximumPoint.MaximumSize(boundingBox.MaximumPoint);
            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);

            return this;
        }

        /// <summary>
        /// Skips null boxes and recomputes Size once, after all corners have been merged.
        /// </summary>
        public IBox3DExtension AddRange(IEnumerable<IBox3DExtension> boxes)
        {
            foreach (var box in boxes)
            {
                if (box == null)
                {
                    continue;
                }

                var boundingBox = box.GetBoundingBox3D();

                MinimumPoint = MinimumPoint.MinimumSize(boundingBox.MinimumPoint);
                MaximumPoint = MaximumPoint.MaximumSize(boundingBox.MaximumPoint);
            }

            Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);

            return this;
        }

        /// <summary>
        /// Shifts both corners by the point, so Size stays valid without recomputing. The return
        /// values of Point3D.Add are not used, so the shift takes effect only through the stored
        /// corner objects.
        /// </summary>
        public BoundingBox3D Add(Point3D point)
        {
            this.MinimumPoint.Add(point);
            this.MaximumPoint.Add(point);

            return this;
        }

        public BoundingBox3D Subtract(Point3D point)
        {
            this.MinimumPoint.Subtract(point);
            this.MaximumPoint.Subtract(point);

            return this;
        }

        /// <summary>
        /// Rebuilds the box from copies of its two corners through the collection constructor,
        /// which recomputes the same corners and Size.
        /// </summary>
        public BoundingBox3D DeepCopy()
        {
            return new BoundingBox3D(new List<Point3D>() { MinimumPoint.DeepCopy(), MaximumPoint.DeepCopy() });
        }

        public BoundingBox3D ShallowCopy()
        {
            // MemberwiseClone copies only references, so the clone shares its corner and Size
            // objects with this box.
            return (BoundingBox3D)this.MemberwiseClone();
        }

        public Point3D GetDirection()
        {
            return new Point3D(MinimumPoint, MaximumPoint);
        }

        public Line3D Get3DLine()
        {
            return Line3D.NewLine().StartPoint(MinimumPoint).EndPoint(MaximumPoint);
        }

        public LineSegment3D Get3DLineSegment()
        {
            return LineSegment3D.NewLineSegment().Point1(MinimumPoint).Point2(MaximumPoint);
        }

        public bool Equals(BoundingBox3D other)
        {
            return this.Equals(other, 6);
        }

        public bool Equals(BoundingBox3D other, int decimalTolerance)
        {
            return Equals(other, Math.Pow(10, -decimalTolerance));
        }

        /// <summary>
        /// Two boxes are equal when both corners match within the same tolerance. A null box is
        /// never equal.
        /// </summary>
        public bool Equals(BoundingBox3D other, double tolerance)
        {
            if (other == null)
            {
                return false;
            }

            if (this.MaximumPoint.Equals(other.MaximumPoint, tolerance) && this.MinimumPoint.Equals(other.MinimumPoint, tolerance))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Intersects the line with the six face planes: three through the minimum corner and three
        /// through the maximum corner, with X, Y and Z normals. A later face in each group wins, so
        /// p1 takes the last of left, front and bottom that lies inside the box, and p2 the last of
        /// right, back and top. A missing intersection point fails IsPointInside through its null
        /// check.
        /// </summary>
        public LineSegment3D GetIntersection(Line3D line)
        {
            var planeLeft = new Plane(MinimumPoint, new Point3D(1, 0, 0));
            var interSectionLeft = planeLeft.GetIntersectionPoint(line, 6);

            var planeFront = new Plane(MinimumPoint, new Point3D(0, 1, 0));
            var interSectionFront = planeFront.GetIntersectionPoint(line, 6);

            var planeBottom = new Plane(MinimumPoint, new Point3D(0, 0, 1));
            var interSectionBottoum = planeBottom.GetIntersectionPoint(line, 6);

            var planeRight = new Plane(MaximumPoint, new Point3D(1, 0, 0));
            var interSectionRight = planeRight.GetIntersectionPoint(line, 6);

            var planeBack = new Plane(MaximumPoint, new Point3D(0, 1, 0));
            var interSectionBack = planeBack.GetIntersectionPoint(line, 6);

            var planeTop = new Plane(MaximumPoint, new Point3D(0, 0, 1));
            var interSectionTop = planeTop.GetIntersectionPoint(line, 6);

            var p1 = new Point3D();
            if (IsPointInside(interSectionLeft)) { p1 = interSectionLeft; }
            if (IsPointInside(interSectionFront)) { p1 = interSectionFront; }
            if (IsPointInside(interSectionBottoum)) { p1 = interSectionBottoum; }
            Point3D p2 = new Point3D();
            if (IsPointInside(interSectionRight)) { p2 = interSectionRight; }
            if (IsPointInside(interSectionBack)) { p2 = interSectionBack; }
            if (IsPointInside(interSectionTop)) { p2 = interSectionTop; }

            // When no face point was found, both values are still fresh default points and compare
            // equal, so the line is reported as missing the box.
            if (p1.Equals(p2))
            {
                return null;
            }

            return LineSegment3D.NewLineSegment().Point1(p1).Point2(p2);
        }

        /// <summary>
        /// Clips the infinite line through the segment, then keeps the part shared with the segment
        /// itself. A result is returned only when that overlap gives exactly two points.
        /// </summary>
        public LineSegment3D GetIntersection(LineSegment3D lineSegment)
        {
            var line = lineSegment.Get3DLine();
            var intersection = GetIntersection(line);

            if (intersection == null)
            {
                return null;
            }

            var list = lineSegment.ParallelIntersections(intersection).ToleranceDefault().ToList();
            if (list.Count == 2)
            {
                return new LineSegment3D(list[0], list[1]);
            }

            return null;
        }

        /// <summary>
        /// Boxes that do not meet give a zero-size box at a default point rather than null.
        /// </summary>
        public BoundingBox3D GetIntersection(BoundingBox3D other)
        {
            if (!IsIntersecting(other))
            {
                return new BoundingBox3D(new Point3D(), new Point3D());
            }

            // The overlap starts at the larger of the two minimums and ends at the smaller of the
            // two maximums on each axis. For example, X ranges [0,2] and [1,3] give [1,2]. The
            // two-point constructor orders the corners again, which matters when the boxes only
            // touch within tolerance.
            var newMinPoint = new Point3D(
                Math.Max(this.MinimumPoint.X, other.MinimumPoint.X),
                Math.Max(this.MinimumPoint.Y, other.MinimumPoint.Y),
                Math.Max(this.MinimumPoint.Z, other.MinimumPoint.Z));

            var newMaxPoint = new Point3D(
                Math.Min(this.MaximumPoint.X, other.MaximumPoint.X),
                Math.Min(this.MaximumPoint.Y, other.MaximumPoint.Y),
                Math.Min(this.MaximumPoint.Z, other.MaximumPoint.Z));

            return new BoundingBox3D(newMinPoint, newMaxPoint);
        }

        /// <summary>
        /// Lists the twelve edges: three leave the minimum corner, three leave the maximum corner,
        /// and six join the remaining corners.
        /// </summary>
        public IEnumerable<LineSegment3D> GetBoundingLines()
        {
            return new List<LineSegment3D>()
            {
                new LineSegment3D(this.MinimumPoint, new Point3D(this.MaximumPoint.X,this.MinimumPoint.Y, this.MinimumPoint.Z)),
                new LineSegment3D(MinimumPoint, new Point3D(MinimumPoint.X, MaximumPoint.Y, this.MinimumPoint.Z)),
                new LineSegment3D(MinimumPoint, new Point3D(MinimumPoint.X, MinimumPoint.Y, MaximumPoint.Z)),
                new LineSegment3D(MaximumPoint, new Point3D(MinimumPoint.X, MaximumPoint.Y, MaximumPoint.Z)),
                new LineSegment3D(MaximumPoint, new Point3D(MaximumPoint.X, MinimumPoint.Y, MaximumPoint.Z)),
                new LineSegment3D(MaximumPoint, new Point3D(MaximumPoint.X, MaximumPoint.Y, MinimumPoint.Z)),
                new LineSegment3D(new Point3D(MaximumPoint.X, MinimumPoint.Y, MinimumPoint.Z), new Point3D(MaximumPoint.X, MaximumPoint.Y, MinimumPoint.Z)),
                new LineSegment3D(new Point3D(MaximumPoint.X, MinimumPoint.Y, MinimumPoint.Z), new Point3D(MaximumPoint.X, MinimumPoint.Y, MaximumPoint.Z)),
                new LineSegment3D(new Point3D(MinimumPoint.X, MaximumPoint.Y, MinimumPoint.Z), new Point3D(MaximumPoint.X, MaximumPoint.Y, MinimumPoint.Z)),
                new LineSegment3D(new Point3D(MinimumPoint.X, MaximumPoint.Y, MinimumPoint.Z), new Point3D(MinimumPoint.X, MaximumPoint.Y, MaximumPoint.Z)),
                new LineSegment3D(new Point3D(MinimumPoint.X, MinimumPoint.Y, MaximumPoint.Z), new Point3D(MaximumPoint.X, MinimumPoint.Y, MaximumPoint.Z)),
                new LineSegment3D(new Point3D(MinimumPoint.X, MinimumPoint.Y, MaximumPoint.Z), new Point3D(MinimumPoint.X, MaximumPoint.Y, MaximumPoint.Z)),
            };
        }

        /// <summary>
        /// Lets a box be passed wherever IBox3DExtension is expected, with no copy made.
        /// </summary>
        public BoundingBox3D GetBoundingBox3D()
        {
            return this;
        }

        /// <summary>
        /// The center is the minimum corner plus half of Size. For example, minimum (0,0,0) and
        /// maximum (2,4,6) give (1,2,3).
        /// </summary>
        public Point3D GetCenter()
        {
            return MinimumPoint.DeepCopy().Add(Size.DeepCopy().Scale(0.5));
        }
    }
}
