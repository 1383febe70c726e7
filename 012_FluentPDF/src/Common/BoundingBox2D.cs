/*
 * Represents an axis-aligned rectangle by its lower-left MinimumPoint and upper-right
 * MaximumPoint, with Size cached as their difference. The constructors derive that pair from two
 * corners, an iText Rectangle, other boxes or point collections, and most of them recompute Size
 * at the end. Add and AddRange overwrite the corners and return this same instance, so calls can
 * be chained. The containment, edge distance, line crossing and cut-out queries use IsPointInside,
 * which widens each edge by a decimal tolerance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentPDF.Common.Scaling;
using FluentPDF.Enum;
using MoreLinq;
using iText.Kernel.Geom;

namespace FluentPDF.Common
{
	internal sealed class BoundingBox2D : IBoundingBox, IFluentInterface, Scaling.IScale
	{

		/// <summary>
		/// The property initializers give a zero box at the origin. Constructors that return early
		/// on empty input keep these values.
		/// </summary>
		public PdfPoint MinimumPoint { get; private set; } = new PdfPoint(0, 0);
		public PdfPoint MaximumPoint { get; private set; } = new PdfPoint(0, 0);
		public PdfPoint Size { get; private set; } = new PdfPoint(0, 0);

		public BoundingBox2D(PdfPoint point1, IPoint point2)
		{
			// ExcludeFrom passes opposite corners here in mixed order, such as this box's left-top
			// corner with another box's right-top corner. MinimumSize and MaximumSize are left to
			// pick the corner values.
			this.MinimumPoint = point1.DeepCopy().MinimumSize(point2);
			this.MaximumPoint = point1.DeepCopy().MaximumSize(point2);
			Size = this.GetSize();
		}

		public BoundingBox2D()
		{
			// The sentinel corners start inverted, with the minimum at 1E6 and the maximum at
			// -1E6. The first point merged by Add then takes over both corners, provided its
			// coordinates lie within ±1E6. Size stays zero until then.
			this.MinimumPoint = new PdfPoint(1E6, 1E6);
			this.MaximumPoint = new PdfPoint(-1E6, -1E6);
			Size = new PdfPoint(0, 0);
		}

		public BoundingBox2D(PdfPointInt point1, PdfPointInt point2)
		{
			PdfPointInt minPoint = point1.DeepCopy().MinimumSize(point2);
			PdfPointInt maxPoint = point1.DeepCopy().MaximumSize(point2);
			this.MinimumPoint = new PdfPoint(minPoint.GetX(), minPoint.GetY());
			this.MaximumPoint = new PdfPoint(maxPoint.GetX(), maxPoint.GetY());
			Size = this.GetSize();
		}

		public BoundingBox2D(Rectangle rectangle)
		{
			// In iText's Rectangle, left and bottom form the minimum corner, and right and top
			// form the maximum corner.
			this.MinimumPoint = new PdfPoint(rectangle.GetLeft(), rectangle.GetBottom());
			this.MaximumPoint = new PdfPoint(rectangle.GetRight(), rectangle.GetTop());
			Size = this.GetSize();
		}

		public BoundingBox2D(IBoundingBox box)
		{
			MinimumPoint = box.LeftLowerCorner().DeepCopy();
			MaximumPoint = box.RightTopCorner().DeepCopy();
			Size = this.GetSize();
		}

		public BoundingBox2D(IEnumerable<IBoundingBox> boxes)
		{
			// Each box widens the ±1e9 sentinels. With an empty sequence the sentinels remain, and
			// Size comes out as (-2e9, -2e9).
			MinimumPoint = new PdfPoint(Math.Pow(10, 9), Math.Pow(10, 9));
			MaximumPoint = new PdfPoint(-Math.Pow(10, 9), -Math.Pow(10, 9));

			foreach (IBoundingBox bounding in boxes)
			{
				MinimumPoint = MinimumPoint.MinimumSize(bounding.LeftLowerCorner());
				MaximumPoint = MaximumPoint.MaximumSize(bounding.RightTopCorner());
			}
			Size = this.GetSize();
		}

		public BoundingBox2D(IReadOnlyCollection<IPoint> boundingPoints2D)
		{
			// An empty collection leaves the zero box at the origin. Null points are dropped only
			// after this check.
			if (!boundingPoints2D.Any())
			{
				return;
			}

			boundingPoints2D = boundingPoints2D.Where(x => x != null).ToList();

			this.MinimumPoint = new PdfPoint(
				boundingPoints2D.Min(point2D => point2D.X),
				boundingPoints2D.Min(point2D => point2D.Y));
			this.MaximumPoint = new PdfPoint(
				boundingPoints2D.Max(point2D => point2D.X),
				boundingPoints2D.Max(point2D => point2D.Y));
			Size = this.GetSize();
		}

		public BoundingBox2D(IReadOnlyCollection<PdfPointInt> boundingPoints2D)
		{
			// ReSharper disable once ConvertClosureToMethodGroup
			var boundingPoints2DNonGeneric = boundingPoints2D.Select(x => new PdfPoint(x)).ToList();

			// The conversion runs before this check, but an empty input still returns with the
			// zero box.
			if (!boundingPoints2D.Any())
			{
				return;
			}
			
		
			this.MinimumPoint = new PdfPoint(
				boundingPoints2DNonGeneric.Min(point2D => point2D.GetX()),
				boundingPoints2DNonGeneric.Min(point2D => point2D.GetY()));
			this.MaximumPoint = new PdfPoint(
				boundingPoints2DNonGeneric.Max(point2D => point2D.GetX()),
				boundingPoints2DNonGeneric.Max(point2D => point2D.GetY()));
			Size = this.GetSize();
		}

		private PdfPoint GetSize()
		{
			return MaximumPoint.DeepCopy().Subtract(MinimumPoint);
		}

		public BoundingBox2D(IList<BoundingBox2D> boundingPoints2D)
		{
			if (!boundingPoints2D.Any())
			{
				return;
			}

			// Nulls are removed from the caller's own list. The loop walks from the end, so
			// RemoveAt does not shift entries that have not been checked yet.
			for (int i = boundingPoints2D.Count - 1; i >= 0; i--)
			{
				if (boundingPoints2D[i] == null)
				{
					boundingPoints2D.RemoveAt(i);
				}
			}

			// The union takes the smallest minimum coordinates and the largest maximum coordinates
			// over all remaining boxes.
			this.MinimumPoint = new PdfPoint(
				boundingPoints2D.Min(item => item.MinimumPoint.GetX()),
				boundingPoints2D.Min(item => item.MinimumPoint.GetY()));
			this.MaximumPoint = new PdfPoint(
				boundingPoints2D.Max(item => item.MaximumPoint.GetX()),
				boundingPoints2D.Max(item => item.MaximumPoint.GetY()));
			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
		}

		public BoundingBox2D(IList<IBoundingBox> boundingBoxes)
		{
			if (boundingBoxes == null)
			{
				return;
			}

			// This loop also removes nulls from the caller's list in place.
			for (int i = boundingBoxes.Count - 1; i >= 0; i--)
			{
				if (boundingBoxes[i] == null)
				{
					boundingBoxes.RemoveAt(i);
				}
			}

			// A list holding only nulls ends up empty here and keeps the zero box.
			if (!boundingBoxes.Any())
			{
				return;
			}

			// The first box seeds both corners, and each later box widens them.
			var firstBox = boundingBoxes.First();
			MinimumPoint = firstBox.LeftLowerCorner().DeepCopy();
			MaximumPoint = firstBox.RightTopCorner().DeepCopy();
			foreach (var box in boundingBoxes.Skip(1))
			{
				MinimumPoint = MinimumPoint.MinimumSize(box.LeftLowerCorner());
				MaximumPoint = MaximumPoint.MaximumSize(box.RightTopCorner());
			}

			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
		}

		

		/// <summary>
		/// Only DeepCopy calls this constructor. It takes the corners and Size as given, without
		/// recomputing Size.
		/// </summary>
		private BoundingBox2D(PdfPoint minimumPoint, PdfPoint maximumPoint, PdfPoint size)
		{
			this.MinimumPoint = minimumPoint;
			this.MaximumPoint = maximumPoint;
			this.Size = size;
		}

		/// <summary>
		/// Width times height from the cached Size. For example, corners (1,2) and (4,6) give Size
		/// (3,4) and an area of 12.
		/// </summary>
		public double Area() => Size.X * Size.Y;

		/// <summary>
		/// Six decimals means a tolerance of 0.000001.
		/// </summary>
		public bool IsIntersecting(BoundingBox2D otherBoundingBox2D) => IsIntersecting(otherBoundingBox2D, 6);


		/// <summary>
		/// Returns the parts of this box that remain after cutting out boundingBox, each piece
		/// built from two opposite corners. With no overlap the result is this box itself, and with
		/// full cover it is an empty list. The later branches pick the pieces by which corners of
		/// boundingBox lie inside this box.
		/// </summary>
		public IEnumerable<BoundingBox2D> ExcludeFrom(BoundingBox2D boundingBox)
		{
			if (!IsIntersecting(boundingBox))
			{
				return new List<BoundingBox2D> {this};
			}

			if (boundingBox.IsBoxInside(this))
			{
				return new List<BoundingBox2D>();
			}

			

			// When boundingBox lies wholly inside, there is one piece per side. For example, this
			// box (0,0)-(10,10) with a hole at (2,2)-(4,4) gives x 0..2 y 0..4, x 0..4 y 4..10, x
			// 2..10 y 0..2 and x 4..10 y 2..10. Their areas, 8+24+16+48, sum to 96, which is 100
			// minus 4.
			if (IsBoxInside(boundingBox))
			{

				return new List<BoundingBox2D>
				{
					new BoundingBox2D(
						this.MinimumPoint,
						boundingBox.GetLocationAt(LocationRectangle.LeftTop)),
					new BoundingBox2D(
						this.GetLocationAt(LocationRectangle.LeftTop),
						boundingBox.MaximumPoint),
					new BoundingBox2D(
						boundingBox.MinimumPoint,
						this.GetLocationAt(LocationRectangle.RightBottom)),
					new BoundingBox2D(
						boundingBox.GetLocationAt(LocationRectangle.RightBottom),
						this.MaximumPoint)
				};
			}

			// Here the top-right corner of boundingBox is inside. The nested tests check whether
			// its left-top or right-bottom corner is inside as well; either match gives three
			// pieces, otherwise two.
			if (IsPointInside(boundingBox.MaximumPoint))
			{
				if (IsPointInside(boundingBox.GetLocationAt(LocationRectangle.LeftTop)))
				{
					return new List<BoundingBox2D>
					{
						new BoundingBox2D(
							this.MinimumPoint,
							boundingBox.GetLocationAt(LocationRectangle.LeftTop)),
						new BoundingBox2D(
							boundingBox.MaximumPoint,
							this.GetLocationAt(LocationRectangle.RightBottom)),
						new BoundingBox2D(
							new PdfPoint(this.MinimumPoint.X, boundingBox.MaximumPoint.Y),
							this.MaximumPoint),
					};
				}

				if (IsPointInside(boundingBox.GetLocationAt(LocationRectangle.RightBottom)))
				{
					return new List<BoundingBox2D>
					{
						new BoundingBox2D(
							this.MinimumPoint,
							boundingBox.GetLocationAt(LocationRectangle.RightBottom)),
						new BoundingBox2D(
							this.GetLocationAt(LocationRectangle.LeftTop),
							boundingBox.MaximumPoint),
						new BoundingBox2D(
							new PdfPoint(boundingBox.MaximumPoint.X, MinimumPoint.Y), this.MaximumPoint)
					};
				}

				return new List<BoundingBox2D>
				{
					new BoundingBox2D(
						new PdfPoint(this.MinimumPoint.X, boundingBox.MaximumPoint.Y),
						this.MaximumPoint),
					new BoundingBox2D(
						boundingBox.MaximumPoint,
						this.GetLocationAt(
							LocationRectangle.RightBottom))
				};
			}

			// Same scheme as above, starting from the bottom-left corner of boundingBox.
			if (IsPointInside(boundingBox.MinimumPoint))
			{
				if (IsPointInside(boundingBox.GetLocationAt(LocationRectangle.LeftTop)))
				{
					return new List<BoundingBox2D>
					{
						new BoundingBox2D(
							this.MinimumPoint,
							new PdfPoint(boundingBox.MinimumPoint.X, this.MaximumPoint.Y)),
						new BoundingBox2D(
							boundingBox.MinimumPoint,
							this.GetLocationAt(LocationRectangle.RightBottom)),
						new BoundingBox2D(
							boundingBox.GetLocationAt(LocationRectangle.LeftTop),
							this.MaximumPoint),
					};
				}

				if (IsPointInside(boundingBox.GetLocationAt(LocationRectangle.RightBottom)))
				{
					return new List<BoundingBox2D>
					{
						new BoundingBox2D(
							this.MinimumPoint,
							new PdfPoint(this.MaximumPoint.X, boundingBox.MinimumPoint.Y)),
						new BoundingBox2D(
							this.GetLocationAt(LocationRectangle.LeftTop),
							boundingBox.MinimumPoint),
						new BoundingBox2D(
							boundingBox.GetLocationAt(LocationRectangle.RightBottom),
							this.MaximumPoint)
					};
				}

				return new List<BoundingBox2D>
				{
					new BoundingBox2D(
						this.GetLocationAt(LocationRectangle.LeftTop),
						boundingBox.MinimumPoint),
					new BoundingBox2D(
						this.MinimumPoint,
						new PdfPoint(this.MaximumPoint.X, boundingBox.MinimumPoint.Y))
				};
			}

			// Here neither the minimum nor the maximum corner of boundingBox passes IsPointInside.
			// The strict edge tests on its left-top and right-bottom corners choose which two
			// pieces are returned.
			if (!IsPointInsideNotOnEdge(boundingBox.GetLocationAt(LocationRectangle.LeftTop)))
			{
				return new List<BoundingBox2D>
				{
					new BoundingBox2D(
						this.GetLocationAt(LocationRectangle.LeftTop),
						boundingBox.MinimumPoint),
					new BoundingBox2D(
						this.MinimumPoint,
						new PdfPoint(this.MaximumPoint.X, boundingBox.MinimumPoint.Y))
				};
			}

			if (!IsPointInsideNotOnEdge(boundingBox.GetLocationAt(LocationRectangle.RightBottom)))
			{
				return new List<BoundingBox2D>
				{
					new BoundingBox2D(
						this.MinimumPoint,
						boundingBox.GetLocationAt(LocationRectangle.LeftTop)),
					new BoundingBox2D(
						new PdfPoint(this.MinimumPoint.X, boundingBox.MaximumPoint.Y),
						this.MaximumPoint)
				};
			}

			// Reached when both the left-top and right-bottom corners of boundingBox lie strictly
			// inside this box.
			return new List<BoundingBox2D>();

		}


		/// <summary>
		/// Overlap test on both axes, with the edges widened by 10^-decimalTolerance, so boxes that
		/// only touch count as intersecting. At 6 decimals, this box ending at x = 5 and the other
		/// starting at x = 5 gives 5 + 0.000001 &gt; 5. A null box never intersects.
		/// </summary>
		public bool IsIntersecting(BoundingBox2D otherBoundingBox2D, int decimalTolerance)
		{
			if (otherBoundingBox2D == null)
			{
				return false;
			}
			double tolerance = Math.Pow(10, -decimalTolerance);
			return this.MinimumPoint.X < otherBoundingBox2D.MaximumPoint.X + tolerance &&
			       tolerance + this.MaximumPoint.X > otherBoundingBox2D.MinimumPoint.X &&
			       this.MinimumPoint.Y < otherBoundingBox2D.MaximumPoint.Y + tolerance &&
			       tolerance + this.MaximumPoint.Y > otherBoundingBox2D.MinimumPoint.Y;
		}

		/// <summary>
		/// Collects crossings with the edge lines through the maximum corner and through the
		/// minimum corner, and keeps those inside the box. The crossings are sorted by X then Y and
		/// deduplicated. The first and last are returned as the extreme crossings, or null if there
		/// are none; a single crossing comes back twice.
		/// </summary>
		public List<PdfPoint> GetLineIntersectionPoints(PdfLine line)
		{

			var points = GetPointIntersection(false, line)
				.Concat(GetPointIntersection(true, line))
				.OrderBy(x => x.X)
				.ThenBy(x => x.Y)
				.DistinctBy(x => new PdfPoint(x.X, x.Y))
				.ToList();

			var bestPoints = new List<PdfPoint>()
			{
				points.FirstOrDefault(),
				points.LastOrDefault()
			};



			if (!points.Any())
				return null;

			return bestPoints;
		}

		/// <summary>
		/// Intersects the infinite line through the segment's two points. It then keeps only
		/// crossings inside the segment's own bounding box, at the 0.0001 point tolerance, and
		/// returns null if none remain.
		/// </summary>
		public List<PdfPoint> GetLineIntersectionPoints(PdfLineSegment line)
		{

			var box = new BoundingBox2D(line.LeftLowerCorner(), line.RightTopCorner());
			var points = GetLineIntersectionPoints(new PdfLine(line.Point1, line.Point2));

			if (points == null)
				return null;

			var segmentPoints = new List<PdfPoint>();
			foreach (var point in points)
			{
				if (box.IsPointInside(point))
					segmentPoints.Add(point);
			}

			if (!segmentPoints.Any())
				return null;

			return segmentPoints;
		}

		/// <summary>
		/// Solves the line parameter t where X equals the base corner's X, and again where Y equals
		/// its Y. Each resulting point is kept only if IsPointInside accepts it. For example, base
		/// corner (10,10) with a line from (0,0) in direction (1,2) gives t = 10 for X and t = 5
		/// for Y.
		/// </summary>
		public List<PdfPoint> GetPointIntersection(bool bottomAndLeftEdge, PdfLine line)
		{
			var points = new List<PdfPoint>();
			var basePoint = bottomAndLeftEdge ? this.MinimumPoint : this.MaximumPoint;
			double t = (basePoint.GetX() - line.Point.GetX()) / line.Direction.GetX();
			var pointOnLine = line.GetPointOnLine(t);
			if (IsPointInside(pointOnLine))
			{
				points.Add(pointOnLine);
			}

			t = (basePoint.GetY() - line.Point.GetY()) / line.Direction.GetY();
			var pointOnLineY = line.GetPointOnLine(t);
			if (IsPointInside(pointOnLineY))
			{
				points.Add(pointOnLineY);
			}

			return points;
		}

		/// <summary>
		/// The distance is zero for a point inside (with 0.0001 tolerance). Otherwise it is the
		/// least distance to four corner-built segments, which together cover the bottom, right,
		/// left and top edges.
		/// </summary>
		public double DistanceToPoint(PdfPoint point)
		{

			if (this.IsPointInside(point))
				return 0;

			double Down = new PdfLineSegment(
				this.MinimumPoint,
				this.MinimumPoint.DeepCopy().Add(this.Size.X, 0)).DistanceToPoint(point);

			double Up = new PdfLineSegment(
				this.MaximumPoint,
				this.MinimumPoint.DeepCopy().Add(this.Size.X, 0)).DistanceToPoint(point);

			double Left = new PdfLineSegment(
				this.MinimumPoint,
				this.MinimumPoint.DeepCopy().Add(0, this.Size.Y)).DistanceToPoint(point);

			double Right = new PdfLineSegment(
				this.MaximumPoint,
				this.MinimumPoint.DeepCopy().Add(0, this.Size.Y)).DistanceToPoint(point);

			return Math.Min(Down, Math.Min(Up, Math.Min(Left, Right)));
		}

		public bool IsBoxInside(BoundingBox2D otherBoundingBox2D) => IsBoxInside(otherBoundingBox2D, 6);

		/// <summary>
		/// True when both corners of the other box pass IsPointInside, so a box that shares edges
		/// with this one still counts as inside.
		/// </summary>
		public bool IsBoxInside(BoundingBox2D otherBoundingBox2D, int decimalTolerance)
		{
			if (otherBoundingBox2D == null)
			{
				return false;
			}

			return this.IsPointInside(otherBoundingBox2D.MinimumPoint, decimalTolerance) &&
			       this.IsPointInside(otherBoundingBox2D.MaximumPoint, decimalTolerance);
		}

		/// <summary>
		/// Point tests default to 4 decimals, a tolerance of 0.0001, which is coarser than the 6
		/// decimals the box tests use.
		/// </summary>
		public bool IsPointInside(PdfPoint point) => IsPointInside(point, 4);

		/// <summary>
		/// A null point is never inside. Otherwise both coordinates must pass their axis test.
		/// </summary>
		public bool IsPointInside(PdfPoint point, int decimalTolerance)
		{
			if (point == null)
			{
				return false;
			}

			return this.IsXInside(point.GetX(), decimalTolerance) && this.IsYInside(point.GetY(), decimalTolerance);
		}

		public bool IsPointInsideNotOnEdge(PdfPoint point) => IsPointInsideNotOnEdge(point, 4);

		public bool IsPointInsideNotOnEdge(PdfPoint point, int decimalTolerance)
		{
			if (point == null)
			{
				return false;
			}

			return this.IsXInsideNotOnEdge(point.GetX(), decimalTolerance) && this.IsYInsideNotOnEdge(point.GetY(), decimalTolerance);
		}


		/// <summary>
		/// The edges are widened by 10^-decimalTolerance. With minimum X at 0 and 4 decimals, x =
		/// -0.00005 still counts as inside.
		/// </summary>
		public bool IsXInside(double x, int decimalTolerance = 4)
		{
			return this.MinimumPoint.X - Math.Pow(10, -decimalTolerance) <= x &&
			       x <= this.MaximumPoint.X + Math.Pow(10, -decimalTolerance);
		}

		/// <summary>
		/// The edges are narrowed by the same tolerance, so points on an edge or within the
		/// tolerance of it fail. With minimum X at 0, x = 0.00005 is rejected.
		/// </summary>
		public bool IsXInsideNotOnEdge(double x, int decimalTolerance = 4)
		{
            return this.MinimumPoint.X + Math.Pow(10, -decimalTolerance) <= x &&
                   x <= this.MaximumPoint.X - Math.Pow(10, -decimalTolerance);
		}


		public bool IsYInside(double y, int decimalTolerance = 4)
		{
			return this.MinimumPoint.Y - Math.Pow(10, -decimalTolerance) <= y &&
			       y <= this.MaximumPoint.Y + Math.Pow(10, -decimalTolerance);
		}

		public bool IsYInsideNotOnEdge(double y, int decimalTolerance = 4)
		{
            return this.MinimumPoint.Y + Math.Pow(10, -decimalTolerance) <= y &&
                   y <= this.MaximumPoint.Y - Math.Pow(10, -decimalTolerance);
		}

		/// <summary>
		/// Widens this box to cover box and returns this same instance. A null box leaves the box
		/// unchanged.
		/// </summary>
		public BoundingBox2D Add(BoundingBox2D box)
		{
			if (box == null)
			{
				return this;
			}

			MinimumPoint = MinimumPoint.MinimumSize(box.MinimumPoint);
			MaximumPoint = MaximumPoint.MaximumSize(box.MaximumPoint);
			Size = this.MaximumPoint.DeepCopy().Subtract(this.MinimumPoint);
			return this;
		}

		/// <summary>
		/// Merges every non-null box, then recomputes Size once at the end.
		/// </summary>
		public BoundingBox2D AddRange(IEnumerable<BoundingBox2D> boxes)
		{
			if (boxes == null)
			{
				return this;
			}

			foreach (BoundingBox2D box in boxes)
			{
				if (box != null)
				{
					MinimumPoint = MinimumPoint.MinimumSize(box.MinimumPoint);
					MaximumPoint = MaximumPoint.MaximumSize(box.MaximumPoint);
				}
			}

			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
			return this;
		}

		/// <summary>
		/// Each point goes through Add(PdfPoint), which also refreshes Size.
		/// </summary>
		public BoundingBox2D AddRange(IEnumerable<PdfPoint> points)
		{
			if (points == null)
			{
				return this;
			}

			foreach (PdfPoint point in points)
			{
				this.Add(point);
			}

			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
			return this;
		}

		public BoundingBox2D AddRange(IEnumerable<PdfPointInt> points)
		{
			if (points == null)
			{
				return this;
			}

			foreach (PdfPointInt point in points)
			{
				this.Add(point);
			}

			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
			return this;
		}

		/// <summary>
		/// Positions are MinimumPoint plus fractions of Size. With minimum (0,0) and Size (10,4),
		/// Center is (5,2), RightMiddle is (10,2) and CenterTop is (5,4). An enum value without a
		/// case throws.
		/// </summary>
		public PdfPoint GetLocationAt(LocationRectangle locationInRectangle)
		{
			switch (locationInRectangle)
			{
				case LocationRectangle.LeftBottom:
					return MinimumPoint.DeepCopy();
				case LocationRectangle.LeftMiddle:
					return MinimumPoint.DeepCopy().Add(0, Size.GetY() / 2);
				case LocationRectangle.LeftTop:
					return MinimumPoint.DeepCopy().Add(0, Size.GetY());
				case LocationRectangle.CenterTop:
					return MinimumPoint.DeepCopy().Add(Size.GetX() / 2, Size.GetY());
				case LocationRectangle.RightTop:
					return MaximumPoint.DeepCopy();
				case LocationRectangle.RightMiddle:
					return MinimumPoint.DeepCopy().Add(Size.GetX(), Size.GetY() / 2);
				case LocationRectangle.RightBottom:
					return MinimumPoint.DeepCopy().Add(Size.GetX(), 0);
				case LocationRectangle.CenterBottom:
					return MinimumPoint.DeepCopy().Add(Size.GetX() / 2, 0);
				case LocationRectangle.Center:
					return MinimumPoint.DeepCopy().Add(Size.GetX() / 2, Size.GetY() / 2);
				default:
					throw new ArgumentOutOfRangeException(nameof(locationInRectangle), locationInRectangle, null);
			}
		}

		/// <summary>
		/// Combines the X from GetHorizontal with the Y from GetVerticalAlignment. Center and
		/// Middle average the two corners.
		/// </summary>
		public PdfPoint GetLocationAt(HorizontalAlignment horizontalAlignment,
			VerticalAlignment verticalAlignment)
		{
			return new PdfPoint(this.GetHorizontal(horizontalAlignment),
				this.GetVerticalAlignment(verticalAlignment));
		}

		public double GetHorizontal(HorizontalAlignment horizontalAlignment)
		{
			switch (horizontalAlignment)
			{
				case HorizontalAlignment.Left:
					return this.MinimumPoint.X;
				case HorizontalAlignment.Center:
					return (this.MaximumPoint.X + this.MinimumPoint.X) / 2;
				case HorizontalAlignment.Right:
					return this.MaximumPoint.X;
				default:
					throw new ArgumentOutOfRangeException(nameof(horizontalAlignment), horizontalAlignment, null);
			}
		}

		public double GetVerticalAlignment(VerticalAlignment verticalAlignment)
		{
			switch (verticalAlignment)
			{
				case VerticalAlignment.Top:
					return MaximumPoint.Y;
				case VerticalAlignment.Middle:
					return (MaximumPoint.Y + MinimumPoint.Y) / 2;
				case VerticalAlignment.Bottom:
					return MinimumPoint.Y;
				default:
					throw new ArgumentOutOfRangeException(nameof(verticalAlignment), verticalAlignment, null);
			}
		}

		public BoundingBox2D Add(PdfPoint point)
		{

			MinimumPoint = MinimumPoint.MinimumSize(point);
			MaximumPoint = MaximumPoint.MaximumSize(point);
			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
			return this;
		}

		/// <summary>
		/// Shifts both corners by point. Size is not recomputed, since a shift leaves the
		/// difference between the corners unchanged.
		/// </summary>
		public BoundingBox2D OffsetAdd(PdfPoint point)
		{
			this.MinimumPoint.Add(point);
			this.MaximumPoint.Add(point);
			return this;
		}

		public BoundingBox2D OffsetSubtract(PdfPoint point)
		{
			this.MinimumPoint.Subtract(point);
			this.MaximumPoint.Subtract(point);
			return this;
		}
		/// <summary>
		/// A null point is ignored. Other points are converted to PdfPoint before merging.
		/// </summary>
		public BoundingBox2D Add(PdfPointInt point)
		{
			if (point == null)
			{
				return this;
			}

			var pdfpoint = new PdfPoint(point.GetX(), point.GetY());
			MinimumPoint = MinimumPoint.MinimumSize(pdfpoint);
			MaximumPoint = MaximumPoint.MaximumSize( pdfpoint);
			Size = MaximumPoint.DeepCopy().Subtract(MinimumPoint);
			return this;
		}

		/// <summary>
		/// Builds a new box from DeepCopy of each corner and of Size, through the private
		/// constructor, without recomputing Size.
		/// </summary>
		public BoundingBox2D DeepCopy()
		{
			return new BoundingBox2D(this.MinimumPoint.DeepCopy(), this.MaximumPoint.DeepCopy(), Size.DeepCopy());
		}

		/// <summary>
		/// Returns the stored corner object itself, not a copy.
		/// </summary>
		public PdfPoint LeftLowerCorner()
		{
			return MinimumPoint;
		}

		public PdfPoint RightTopCorner()
		{
			return MaximumPoint;
		}

		/// <summary>
		/// Scales both corners and Size by the same factor, which keeps Size equal to maximum minus
		/// minimum. For example, corners (1,2) and (3,5) scaled by 2 become (2,4) and (6,10), and
		/// Size (2,3) becomes (4,6).
		/// </summary>
		public void Scale(double scalingFactor)
		{
			this.MinimumPoint.Scale(scalingFactor);
			this.MaximumPoint.Scale(scalingFactor);
			this.Size.Scale(scalingFactor);
		}

		//Just to be safe...
		Type IFluentInterface.GetType() => this.GetType();

	}

}
