/*
 * Models one 2D edge in local coordinates: a straight line, an arc or a full circle. It provides
 * in-place transforms, point-on-edge tests, extents, intersections with other geometry and
 * splitting at intersection points. For a line, Points[0] and Points[1] are its ends. For an arc
 * or circle, Points[0] is the center, and Radius with StartAngle and EndAngle (in radians) fixes
 * the curve. Most queries switch on EdgeType and build a short-lived LineSegment2D, Arc2D or
 * Circle2D from these fields, then hand the math to that library type. Transform methods change
 * this instance and return it for chaining, so copy with DeepCopy first when the edge is shared.
 */
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Builder;
using Common.Geometry.Builder.Line;
using Common.Geometry.Common;
using Common.Geometry.EqualityComparer;
using Common.Geometry.LineRayCalculations;
using Common.InversionOfControl.Base;
using Domain.DataTransferObject.GeometryParts;
using Domain.Models.Dimension.GeometryParts.ExtensionMethods;
using Domain.Models.Dimension.GeometryParts.LineRay;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry;

namespace Domain.Models.Dimension.GeometryParts
{
  /// <summary>
  /// Adds behaviour on top of EdgeDto and serves it through IEdge. ConvertToDto returns this same
  /// object, so the DTO view and the model always share state.
  /// </summary>
  public class Edge : EdgeDto, IEdge
  {

    /// <summary>
    /// Starts with an empty point list, so loops over Points see no null; every other field keeps
    /// its default.
    /// </summary>
    public Edge()
    {
      Points = new List<Point2D>();
    }

    /// <summary>
    /// The DTO's Points list is assigned by reference, not copied. In-place list changes, such as
    /// the Reverse in SwitchDirection, are therefore visible through the DTO as well.
    /// </summary>
    public Edge(EdgeDto dto)
    {
      FEMGuid = dto.FEMGuid;
      EdgeType = dto.EdgeType;
      Points = dto.Points;
      Radius = dto.Radius;
      StartAngle = dto.StartAngle;
      EndAngle = dto.EndAngle;
      EdgeConnectionType = dto.EdgeConnectionType;
      MovingLocal = dto.MovingLocal;
      IsEndPointJoined = dto.IsEndPointJoined;
      IsStartPointJoined = dto.IsStartPointJoined;
    }

    /// <summary>
    /// Arc angles shift by the same amount as the points, so the arc ends stay at the rotated
    /// positions. A circle needs only its center rotated, and a line only its two points.
    /// </summary>
    public IEdge Rotate(double angle)
    {
      if (EdgeType == DataTransferObject.Enums.EdgeType.Arc)
      {
        StartAngle += angle;
        EndAngle += angle;
      }

      // Replaces Points with a new list built from each point's Rotate result, rather than editing
      // the old list.
      Points = Points.Select(point => point.Rotate(angle)).ToList();
      return this;
    }

    /// <summary>
    /// Translation moves only the points; Radius and the arc angles keep their meaning, because a
    /// shift does not change orientation.
    /// </summary>
    public IEdge Add(Point2D offsetPoint)
    {
      Points = Points.Select(x => x.Add(offsetPoint)).ToList();
      return this;
    }

    public IEdge Subtract(Point2D offsetPoint)
    {
      Points = Points.Select(x => x.Subtract(offsetPoint)).ToList();
      return this;
    }

    /// <summary>
    /// The comparer matches points to 6 decimals, so coinciding ends collapse into one entry. A
    /// circle's start and end are both its center, so it always gives a single point.
    /// </summary>
    public HashSet<Point2D> GetUniquePoints()
    {
      return new HashSet<Point2D>(new Point2DComparer(6))
      {
        GetStartPoint2D(),
        GetEndPoint2D()
      };
    }

    /// <summary>
    /// Uses exact double equality. Line gives the X of every stored point. Arc gives the X of its
    /// two end points, center.X + cos(angle)·Radius; for center (0,0), Radius 2 and angles 0 and π,
    /// that is 2 and -2. Circle gives only the center X. Other types throw.
    /// </summary>
    public HashSet<double> GetUniqueXPoints()
    {
      var uniqueXPoints = new HashSet<double>();
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          foreach (var point in Points)
            uniqueXPoints.Add(point.X);
          return uniqueXPoints;
        case DataTransferObject.Enums.EdgeType.Arc:
          uniqueXPoints.Add(Points.First().X + Math.Cos(StartAngle) * Radius);
          uniqueXPoints.Add(Points.First().X + Math.Cos(EndAngle) * Radius);
          return uniqueXPoints;
        case DataTransferObject.Enums.EdgeType.Circle:
          uniqueXPoints.Add(Points.First().X);
          return uniqueXPoints;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Mirrors GetUniqueXPoints on the Y axis, using sin instead of cos for the arc end points.
    /// </summary>
    public HashSet<double> GetUniqueYPoints()
    {
      var uniqueYPoints = new HashSet<double>();
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          foreach (var point in Points)
            uniqueYPoints.Add(point.Y);
          return uniqueYPoints;
        case DataTransferObject.Enums.EdgeType.Arc:
          uniqueYPoints.Add(Points.First().Y + Math.Sin(StartAngle) * Radius);
          uniqueYPoints.Add(Points.First().Y + Math.Sin(EndAngle) * Radius);
          return uniqueYPoints;
        case DataTransferObject.Enums.EdgeType.Circle:
          uniqueYPoints.Add(Points.First().Y);
          return uniqueYPoints;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Scales Radius and asks each point to scale by the same factor. Angles stay valid because
    /// uniform scaling keeps directions.
    /// </summary>
    public IEdge Scale(double scalingFactor)
    {
      Radius *= scalingFactor;
      foreach (var point in Points)
        point.Scale(scalingFactor);
      return this;
    }

    /// <summary>
    /// Takes the smaller of the two axis ratios, so the result fits the target on both axes and
    /// keeps its aspect ratio. A 4×2 box with target 8×8 gives ratios 2 and 4, scales by 2 and ends
    /// at 8×4. For a horizontal line the height is 0, so the Y ratio is positive infinity and
    /// Math.Min picks the X ratio.
    /// </summary>
    public IEdge ScaleToSize(Point2D size)
    {
      var item = GetBoundingBox2D().Size;
      double toSizeX = size.X / item.X;
      double toSizeY = size.Y / item.Y;

      Scale(Math.Min(toSizeX, toSizeY));
      return this;
    }

    /// <summary>
    /// Lines use the segment test with the library's default tolerance. Circles and arcs first
    /// require the distance from Points[0] to equal Radius within 1e-6. Atan2 then gives the
    /// point's angle in (-π, π], and the point rebuilt from that angle must match the input within
    /// 1e-6. Types other than Line, Arc and Circle return false.
    /// </summary>
    public bool IsPointOnEdge(Point2D point)
    {
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          return GetLineSegment().IsOnSegment(point).ToleranceDefault();
        case DataTransferObject.Enums.EdgeType.Circle:
        case DataTransferObject.Enums.EdgeType.Arc:
          var center = Points[0];
          var direction = new Point2D(center, point);

          // Check for point on circle
          if (Math.Abs(direction.GetLength() - Radius) > Math.Pow(10, -6))
            return false;
          var pTheta = Math.Atan2(direction.Y, direction.X);
          if (EdgeType == DataTransferObject.Enums.EdgeType.Circle)
            return
              Math.Abs(center.X + Radius * Math.Cos(pTheta) - point.X) < Math.Pow(10, -6) &&
              Math.Abs(center.Y + Radius * Math.Sin(pTheta) - point.Y) < Math.Pow(10, -6);

          // Find angle in [lowAngle, lowAngle + 2Pi), lowAngle being the smaller arc angle
          var lowAngle = Math.Min(StartAngle, EndAngle);
          // C# % keeps the sign of the dividend, so 2π is added and % applied again to land in
          // [lowAngle, lowAngle + 2π). Example: an arc from 3π/2 to 5π/2 and a point at Atan2
          // angle 0 give (0 − 3π/2) % 2π = −3π/2, then +2π = π/2, % 2π = π/2, plus lowAngle = 2π.
          // That value is inside the arc.
          pTheta = lowAngle + (((pTheta - lowAngle) % (2 * Math.PI)) + (2 * Math.PI)) % (2 * Math.PI);

          // Check if point is inside arc
          if (StartAngle < EndAngle)
            if (!(StartAngle <= pTheta && pTheta <= EndAngle))
              return false;
          // Handles arcs stored with EndAngle below StartAngle. When both angles are equal,
          // neither range check runs, and any point on the circle passes to the final check.
          if (EndAngle < StartAngle)
            if (!(EndAngle <= pTheta && pTheta <= StartAngle))
              return false;
          return Math.Abs(center.X + Radius * Math.Cos(pTheta) - point.X) < Math.Pow(10, -6) &&
                 Math.Abs(center.Y + Radius * Math.Sin(pTheta) - point.Y) < Math.Pow(10, -6);
        default:
          return false;
      }
    }

    /// <summary>
    /// Same algorithm as the overload above, but the caller's tolerance replaces the fixed 1e-6 in
    /// the radius check and both coordinate checks. For lines the tolerance is passed on to the
    /// segment test.
    /// </summary>
    public bool IsPointOnEdge(Point2D point, double tolerance)
    {
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          return GetLineSegment().IsOnSegment(point).Tolerance(tolerance);
        case DataTransferObject.Enums.EdgeType.Circle:
        case DataTransferObject.Enums.EdgeType.Arc:
          var center = Points[0];
          Arc2D.NewArc().Center(center).Radius(Radius).StartAngle(StartAngle).EndAngle(EndAngle).IsOn(point)
            .ToleranceDefault();
          var direction = new Point2D(center, point);

          // Check for point on circle
          if (Math.Abs(direction.GetLength() - Radius) > tolerance)
            return false;
          // Atan2 returns (-π, π], so arcs stored outside that range rely on the normalisation two
          // steps below.
          var pTheta = Math.Atan2(direction.Y, direction.X);
          if (EdgeType == DataTransferObject.Enums.EdgeType.Circle)
            return
              Math.Abs(center.X + Radius * Math.Cos(pTheta) - point.X) < tolerance &&
              Math.Abs(center.Y + Radius * Math.Sin(pTheta) - point.Y) < tolerance;

          // Find angle in [lowAngle, lowAngle + 2Pi), lowAngle being the smaller arc angle
          var lowAngle = Math.Min(StartAngle, EndAngle);
          pTheta = lowAngle + (((pTheta - lowAngle) % (2 * Math.PI)) + (2 * Math.PI)) % (2 * Math.PI);

          // Check if point is inside arc
          if (StartAngle < EndAngle)
            if (!(StartAngle <= pTheta && pTheta <= EndAngle))
              return false;
          if (EndAngle < StartAngle)
            if (!(EndAngle <= pTheta && pTheta <= StartAngle))
              return false;
          return Math.Abs(center.X + Radius * Math.Cos(pTheta) - point.X) < tolerance &&
                 Math.Abs(center.Y + Radius * Math.Sin(pTheta) - point.Y) < tolerance;
        default:
          return false;
      }
    }

    /// <summary>
    /// Compares with Point2D.Equals against copies of the computed ends. For a circle both ends are
    /// the center, so only the center matches.
    /// </summary>
    public bool IsPointOnEdgeStartOrEndPoint(Point2D point)
    {
      return GetStartPoint2D().Equals(point) || GetEndPoint2D().Equals(point);
    }

    /// <summary>
    /// Without a connection type, nothing counts. An end that is not joined is excluded. Only then
    /// does the plain on-edge test decide, so the connected part of the edge is the edge minus its
    /// unjoined ends.
    /// </summary>
    public bool IsPointOnEdgeWithEdgeConnection(Point2D point)
    {
      if (EdgeConnectionType == Guid.Empty) return false;
      if (!IsStartPointJoined && GetStartPoint2D().Equals(point)) return false;
      if (!IsEndPointJoined && GetEndPoint2D().Equals(point)) return false;
      return IsPointOnEdge(point);
    }

    /// <summary>
    /// Needs only a connection type and ignores the joined flags, so unjoined end points also
    /// return true.
    /// </summary>
    public bool IsPointOnEdgeWithEdgeConnectionOrNotInJoinedPoint(Point2D point)
    {
      return EdgeConnectionType != Guid.Empty && IsPointOnEdge(point);
    }

    /// <summary>
    /// Moves the edge from one local frame to another. Arc angles are reduced by the angle between
    /// the two quaternions. The points are lifted to global coordinates with the current frame and
    /// then brought into the new frame. The global step must use the old frame before Points is
    /// replaced, or the points would be read in the wrong system.
    /// </summary>
    public IEdge TransformToOtherLocalSystem(
      Quaternion current,
      Point3D currentPoint,
      Quaternion newRotation,
      Point3D newPoint)
    {
      var angleDif = current.AngleBetweenQuaternion(newRotation);
      IEnumerable<Point3D> points;
      (StartAngle, EndAngle) = (StartAngle - angleDif, EndAngle - angleDif);
      points = TransformLocalToGlobal(current, currentPoint);

      Points = points.Select(x => x.TransformGlobalToLocal(newRotation, newPoint)).ToList();
      return this;
    }

    /// <summary>
    /// Counterpart of IsPointOnEdgeWithEdgeConnection. It is true only when the edge has a
    /// connection and the point equals an end that is not joined.
    /// </summary>
    public bool IsPointOnNotJoinedPoint(Point2D point)
    {
      if (EdgeConnectionType == Guid.Empty) return false;
      if (!IsStartPointJoined && GetStartPoint2D().Equals(point)) return true;
      if (!IsEndPointJoined && GetEndPoint2D().Equals(point)) return true;
      return false;
    }

    /// <summary>
    /// Only Line edges can report an intersection here; arcs and circles always give false.
    /// Parallel overlaps count as intersecting.
    /// </summary>
    public bool IsLineSegmentIntersecting(LineSegment2D lineSegment, int decimalTolerance)
    {
      return EdgeType == DataTransferObject.Enums.EdgeType.Line && GetLineSegment()
        .IsIntersecting(lineSegment).IncludeParallelIntersections().Tolerance(decimalTolerance);
    }

    /// <summary>
    /// Gives the same result as IsEdgeConnection, since both test EdgeConnectionType against
    /// Guid.Empty.
    /// </summary>
    public bool HasEdgeConnection()
    {
      return EdgeConnectionType != Guid.Empty;
    }

    /// <summary>
    /// Upper corner of the edge's extent. Types without a branch give (0,0), which also ends up in
    /// GetBoundingBox2D.
    /// </summary>
    public Point2D GetMaximumSizesXY()
    {
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          return GetLineMaximumSizesXY();
        case DataTransferObject.Enums.EdgeType.Circle:
          return GetCircleMaximumSizesXY();
        case DataTransferObject.Enums.EdgeType.Arc:
          return GetArcMaximumSizesXY();
        default:
          return new Point2D(0, 0);
      }
    }

    /// <summary>
    /// Lower corner of the extent, with the same per-type dispatch and the same (0,0) result for
    /// unhandled types.
    /// </summary>
    public Point2D GetMinimumSizesXY()
    {
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          return GetLineMinimumSizesXY();
        case DataTransferObject.Enums.EdgeType.Circle:
          return GetCircleMinimumSizesXY();
        case DataTransferObject.Enums.EdgeType.Arc:
          return GetArcMinimumSizesXY();
        default:
          return new Point2D(0, 0);
      }
    }

    /// <summary>
    /// Opens a line-ray builder at the given point with a new, empty edge list.
    /// </summary>
    public IDirection2DBuilder<IEdgeLineRayOperations> LineRay(Point2D point)
    {
      return new EdgeLineRayOperations(point, new List<IEdge>());
    }

    /// <summary>
    /// Points are mirrored one by one. For an arc, each angle direction (cos θ, sin θ) becomes
    /// (−cos θ, sin θ), i.e. π − θ wrapped by Atan2 into (−π, π]. A mirror reverses the sweep
    /// direction, so the order of StartAngle and EndAngle must flip.
    /// </summary>
    public IEdge MirrorX()
    {
      foreach (var point in Points)
        point.MirrorX();
      if (EdgeType == DataTransferObject.Enums.EdgeType.Arc)
      {
        bool checkSign = StartAngle < EndAngle;
        var x = Math.Cos(StartAngle);
        var y = Math.Sin(StartAngle);
        StartAngle = Math.Atan2(y, -x);
        x = Math.Cos(EndAngle);
        y = Math.Sin(EndAngle);
        EndAngle = Math.Atan2(y, -x);
        // If Atan2 wrapping kept the old order, EndAngle moves by 2π to restore the flip. Example:
        // an arc from −π/4 to π/4 maps to −3π/4 and 3π/4, still ascending. EndAngle becomes −5π/4,
        // giving a clockwise quarter turn through π.
        if ((StartAngle < EndAngle) == checkSign)
        {
          if (checkSign)
            EndAngle -= 2 * Math.PI;
          else
            EndAngle += 2 * Math.PI;
        }
      }

      return this;
    }

    /// <summary>
    /// Same scheme as MirrorX, but each angle direction becomes (cos θ, −sin θ), i.e. −θ, with the
    /// same 2π correction when the angle order does not flip.
    /// </summary>
    public IEdge MirrorY()
    {
      foreach (var point in Points)
        point.MirrorY();
      if (EdgeType == DataTransferObject.Enums.EdgeType.Arc)
      {
        bool checkSign = StartAngle < EndAngle;
        var x = Math.Cos(StartAngle);
        var y = Math.Sin(StartAngle);
        StartAngle = Math.Atan2(-y, x);
        x = Math.Cos(EndAngle);
        y = Math.Sin(EndAngle);
        EndAngle = Math.Atan2(-y, x);
        if ((StartAngle < EndAngle) == checkSign)
        {
          if (checkSign)
            EndAngle -= 2 * Math.PI;
          else
            EndAngle += 2 * Math.PI;
        }
      }

      return this;
    }

    /// <summary>
    /// Rounds point coordinates only; Radius and the angles keep full precision.
    /// </summary>
    public IEdge Round(int decimalTolerance)
    {
      foreach (var point in Points)
        point.Round(decimalTolerance);
      return this;
    }

    /// <summary>
    /// A line gives one segment from Points[0] to Points[1]. Arcs and circles are split by the
    /// library, which decides how many segments are produced. An arc is marked clockwise when
    /// EndAngle is below StartAngle. Other types throw.
    /// </summary>
    public IEnumerable<LineSegment2D> ToLineSegments()
    {
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          return new List<LineSegment2D>
          {
            LineSegment2D.NewLineSegment().Point1(Points[0].X, Points[0].Y).Point2(Points[1].X, Points[1].Y)
          };
        case DataTransferObject.Enums.EdgeType.Arc:
          return Arc2D.NewArc().Center(Points[0].X, Points[0].Y).Radius(Radius).IsClockwise(EndAngle < StartAngle)
            .StartAngle(StartAngle).EndAngle(EndAngle).SplitToLineSegments();
        case DataTransferObject.Enums.EdgeType.Circle:
          return Circle2D.NewCircle().Center(Points[0].X, Points[0].Y).Radius(Radius).SplitToLineSegments();
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    #region ICloneable implementation
    /// <summary>
    /// Each point is deep copied, so transforming the copy leaves the original's points untouched.
    /// All scalar and Guid fields are carried over.
    /// </summary>
    public IEdge DeepCopy()
      => new Edge()
      {
        FEMGuid = FEMGuid,
        EdgeType = EdgeType,
        Points = Points.ConvertAll(point2D => point2D.DeepCopy()),
        Radius = Radius,
        IsStartPointJoined = IsStartPointJoined,
        IsEndPointJoined = IsEndPointJoined,
        EdgeConnectionType = EdgeConnectionType,
        MovingLocal = MovingLocal,
        StartAngle = StartAngle,
        EndAngle = EndAngle
      };

    /// <summary>
    /// MemberwiseClone copies fields only, so the clone and this edge share the same Points list.
    /// Methods that replace the list (Rotate, Add) separate them, while in-place changes such as
    /// SwitchDirection's Reverse affect both.
    /// </summary>
    public IEdge ShallowCopy() => (IEdge)MemberwiseClone();
    #endregion

    /// <summary>
    /// Starts at double.MinValue so the first point sets the maximum. An empty Points list returns
    /// (MinValue, MinValue). Every stored point is considered, not only the two ends.
    /// </summary>
    private Point2D GetLineMaximumSizesXY()
    {
      double maxX = double.MinValue, maxY = double.MinValue;
      foreach (var point in Points)
      {
        maxX = Math.Max(maxX, point.X);
        maxY = Math.Max(maxY, point.Y);
      }

      return new Point2D(maxX, maxY);
    }

    /// <summary>
    /// A full circle reaches center + Radius on both axes.
    /// </summary>
    private Point2D GetCircleMaximumSizesXY()
    {
      var x = Radius + Points.First().X;
      var y = Radius + Points.First().Y;
      return new Point2D(x, y);
    }

    /// <summary>
    /// Takes the largest X and Y offset separately over the arc's candidate points, relative to the
    /// center. It then adds them to a new point built from the center.
    /// </summary>
    private Point2D GetArcMaximumSizesXY()
    {
      var arcCorners = GetArcCorners();
      var newMax = new Point2D(arcCorners.Max(x => x.X), arcCorners.Max(x => x.Y));
      var returnPoint = new Point2D(Points.First());
      returnPoint.Add(newMax);
      return returnPoint;
    }

    private Point2D GetLineMinimumSizesXY()
    {
      double minX = double.MaxValue, minY = double.MaxValue;
      foreach (var point in Points)
      {
        minX = Math.Min(minX, point.X);
        minY = Math.Min(minY, point.Y);
      }

      return new Point2D(minX, minY);
    }

    /// <summary>
    /// A full circle reaches center − Radius on both axes.
    /// </summary>
    private Point2D GetCircleMinimumSizesXY()
    {
      var x = Points.First().X - Radius;
      var y = Points.First().Y - Radius;
      return new Point2D(x, y);
    }

    /// <summary>
    /// Same scheme as the maximum, using the smallest offsets over the candidate points.
    /// </summary>
    private Point2D GetArcMinimumSizesXY()
    {
      var arcCorners = GetArcCorners();
      var newMin = new Point2D(arcCorners.Min(x => x.X), arcCorners.Min(x => x.Y));
      var returnPoint = new Point2D(Points.First());
      returnPoint.Add(newMin);
      return returnPoint;
    }

    /// <summary>
    /// Returns the points where an arc can reach an extreme: its two ends plus every axis crossing
    /// (a multiple of π/2) between the lower and upper angle, all relative to the center. The range
    /// always runs from the smaller angle to the larger, whatever the sweep direction.
    /// </summary>
    private List<Point2D> GetArcCorners()
    {
      var startAngle = StartAngle;
      var endAngle = EndAngle;
      // Example: angles 0.3 and 2.0 give minQuarter = floor(0.19) + 1 = 1 and maxQuarter =
      // floor(1.27) = 1. Only π/2, the top point (0, Radius), is added. An angle lying exactly on
      // a multiple is already an end, so adding 1 to the lower bound skips that duplicate.
      var minQuarter = (int)Math.Floor(Math.Min(startAngle, endAngle) / (Math.PI / 2)) + 1;
      var maxQuarter = (int)Math.Floor(Math.Max(startAngle, endAngle) / (Math.PI / 2));
      var arcCorners = new List<Point2D>
      {
        new Point2D(Math.Cos(startAngle) * Radius, Math.Sin(startAngle) * Radius),
        new Point2D(Math.Cos(endAngle) * Radius, Math.Sin(endAngle) * Radius)
      };
      for (var i = minQuarter; i <= maxQuarter; i++)
      {
        double piAngle = i * Math.PI / 2;
        arcCorners.Add(new Point2D(Math.Cos(piAngle) * Radius, Math.Sin(piAngle) * Radius));
      }

      return arcCorners;
    }

    /// <summary>
    /// Can be null if not of type line
    /// </summary>
    /// <returns></returns>
    public LineSegment2D GetLineSegment()
    {
      // Built from the first and last points, so for a line any points stored between them are
      // ignored.
      if (EdgeType == DataTransferObject.Enums.EdgeType.Line)
        return LineSegment2D.NewLineSegment()
          .Point1(Points.First())
          .Point2(Points.Last());
      return null;
    }

    /// <summary>
    /// Unit vector from start to end. For an arc this is the chord direction, not the tangent.
    /// </summary>
    public Point2D GetDirection()
    {
      return new Point2D(GetStartPoint2D(), GetEndPoint2D()).ConvertToUnitVector();
    }

    public Line2D GetLine()
    {
      return Line2D.NewLine().StartPoint(GetStartPoint2D()).EndPoint(GetEndPoint2D());
    }

    /// <summary>
    /// Box spanned by the per-type minimum and maximum corners.
    /// </summary>
    public BoundingBox2D GetBoundingBox2D()
    {
      return new BoundingBox2D(new List<Point2D>
        {GetMinimumSizesXY(), GetMaximumSizesXY()});
    }

    public IEnumerable<Point2D> GetIntersection(Line2D line)
    {
      switch (EdgeType)
      {
        // Each branch returns a list; only the Arc and circle-type branches can yield more than
        // one point.
        case DataTransferObject.Enums.EdgeType.Line:
          var lineSegment = GetLineSegment();
          // The list holds one entry for a Line when the segment meets the line, else none.
          var linePoint = lineSegment.GetIntersection(line).ToleranceDefault();
          return linePoint == null ? new List<Point2D>() : new List<Point2D> {linePoint};
        case DataTransferObject.Enums.EdgeType.Arc:
          var points = Points[0];
          return GeometryBuilder.Arc().Center(points).Radius(Radius).StartAngle(StartAngle).EndAngle(EndAngle)
            .GetIntersection(line).ToleranceDefault();
        // Spline and Polyline take the circle branch, treating Points[0] as a center with Radius.
        // Unhandled types are logged before the exception.
        case DataTransferObject.Enums.EdgeType.Spline:
        case DataTransferObject.Enums.EdgeType.Polyline:
        case DataTransferObject.Enums.EdgeType.Circle:
          points = Points[0];
          return GeometryBuilder.Circle().Center(points).Radius(Radius).GetIntersection(line).ToleranceDefault();
        default:
          IoC.Logger.Error("Edge type not implemented");
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Unlike the Line2D overload, Spline and Polyline have no branch here, so they are logged and
    /// throw.
    /// </summary>
    public IEnumerable<Point2D> GetIntersection(LineSegment2D lineSegment)
    {
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          var point = GetLineSegment().GetIntersection(lineSegment).ToleranceDefault();
          return point == null ? new List<Point2D>() : new List<Point2D> {point};
        case DataTransferObject.Enums.EdgeType.Arc:
          var points = Points[0];
          return GeometryBuilder.Arc().Center(points).Radius(Radius).StartAngle(StartAngle).EndAngle(EndAngle)
            .GetIntersection(lineSegment).ToleranceDefault();
        case DataTransferObject.Enums.EdgeType.Circle:
          points = Points[0];
          return GeometryBuilder.Circle().Center(points).Radius(Radius).GetIntersection(lineSegment)
            .ToleranceDefault();
        default:
          IoC.Logger.Error("Edge type not implemented");
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// For a line, the work goes to the segment–arc intersection; for an arc or circle, to arc–arc
    /// or circle–arc.
    /// </summary>
    public IEnumerable<Point2D> GetIntersections(Arc2D arc)
    {
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          return GetLineSegment().GetIntersection(arc).ToleranceDefault();
        case DataTransferObject.Enums.EdgeType.Arc:
          var points = Points[0];
          return GeometryBuilder.Arc().Center(points).Radius(Radius).StartAngle(StartAngle).EndAngle(EndAngle)
            .GetIntersection(arc).ToleranceDefault();
        case DataTransferObject.Enums.EdgeType.Spline:
        case DataTransferObject.Enums.EdgeType.Polyline:
        case DataTransferObject.Enums.EdgeType.Circle:
          points = Points[0];
          return GeometryBuilder.Circle().Center(points).Radius(Radius).GetIntersection(arc).ToleranceDefault();
        default:
          IoC.Logger.Error("Edge type not implemented");
          throw new ArgumentOutOfRangeException();
      }
    }

    public IEnumerable<Point2D> GetIntersections(Circle2D circle)
    {
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          return GetLineSegment().GetIntersection(circle).ToleranceDefault();
        case DataTransferObject.Enums.EdgeType.Arc:
          var points = Points[0];
          return GeometryBuilder.Arc().Center(points).Radius(Radius).StartAngle(StartAngle).EndAngle(EndAngle)
            .GetIntersection(circle).ToleranceDefault();
        case DataTransferObject.Enums.EdgeType.Spline:
        case DataTransferObject.Enums.EdgeType.Polyline:
        case DataTransferObject.Enums.EdgeType.Circle:
          points = Points[0];
          return GeometryBuilder.Circle().Center(points).Radius(Radius).GetIntersection(circle).ToleranceDefault();
        default:
          IoC.Logger.Error("Edge type not implemented");
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Dispatches on the other edge's type and turns it into library geometry. The typed overloads
    /// then dispatch on this edge's type. Line against line includes parallel overlaps. A line
    /// against a non-line edge goes through GetIntersection(LineSegment2D), which throws for Spline
    /// and Polyline. Any other type of the other edge throws without logging.
    /// </summary>
    public IEnumerable<Point2D> GetIntersections(IEdge otherEdge)
    {
      switch (otherEdge.EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          if (EdgeType == DataTransferObject.Enums.EdgeType.Line)
            return GetLineSegment().GetIntersection(otherEdge.GetLineSegment()).IncludeParallelIntersections()
              .ToleranceDefault();
          return GetIntersection(otherEdge.GetLineSegment());
        case DataTransferObject.Enums.EdgeType.Arc:
          var arc = GeometryBuilder.Arc().Center(otherEdge.Points[0]).Radius(otherEdge.Radius)
            .StartAngle(otherEdge.StartAngle).EndAngle(otherEdge.EndAngle);
          return GetIntersections(arc);
        case DataTransferObject.Enums.EdgeType.Circle:
          var circle = GeometryBuilder.Circle().Center(otherEdge.Points[0]).Radius(otherEdge.Radius);
          return GetIntersections(circle);
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Cuts this edge at its intersections with the given edges. Cut points equal to this edge's
    /// own ends are dropped. The remaining points are deduplicated with Point2DComparer, so
    /// coinciding hits from several edges count once. Each piece is a DeepCopy of this edge, so
    /// Guids, connection type and both joined flags are inherited by every piece. Types without a
    /// branch return an empty list.
    /// </summary>
    public IEnumerable<IEdge> SplitEdge(IEnumerable<IEdge> edges, bool clockWise)
    {
      var returnEdges = new List<IEdge>();
      var pointsToCut =
        edges.SelectMany(x => GetIntersections(x)).Where(
          x => !x.Equals(GetStartPoint2D()) && !x.Equals(GetEndPoint2D())).ToHashSet(new Point2DComparer());
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          var lineSegment2Ds = LineSegment2D.NewLineSegment().Point1(Points[0]).Point2(Points[1])
            .SplitLine(pointsToCut.ToList()).ToleranceDefault();
          foreach (var lineSegment2D in lineSegment2Ds)
          {
            var tempEdge = DeepCopy();
            tempEdge.EdgeType = DataTransferObject.Enums.EdgeType.Line;
            // Only the two end points change; a piece keeps everything else from the original
            // line.
            tempEdge.Points = new List<Point2D> {lineSegment2D.Point1, lineSegment2D.Point2};
            returnEdges.Add(tempEdge);
          }

          return returnEdges;
        case DataTransferObject.Enums.EdgeType.Arc:
          var tempArc = Arc2D.NewArc().Center(Points[0]).Radius(Radius).StartAngle(StartAngle).EndAngle(EndAngle);
          // Cut points become angles on the arc, and each sub-arc keeps this center and radius but
          // takes the library's start and end angle.
          var angles = pointsToCut.Select(x => tempArc.GetAngleAtPoint(x)).ToList();
          var arcs = tempArc.SplitArc(angles).ToList();
          foreach (var arc in arcs)
          {
            var tempEdge = DeepCopy();
            tempEdge.EdgeType = DataTransferObject.Enums.EdgeType.Arc;
            tempEdge.StartAngle = arc.StartAngle;
            tempEdge.EndAngle = arc.EndAngle;
            returnEdges.Add(tempEdge);
          }

          return returnEdges;
        case DataTransferObject.Enums.EdgeType.Circle:
          var tempCircle = Circle2D.NewCircle().Center(Points[0]).Radius(Radius);
          angles = pointsToCut.Select(x => tempCircle.GetAngleAtPoint(x)).ToList();
          arcs = tempCircle.SplitCircle(angles).ToList();
          foreach (var arc in arcs)
          {
            var tempEdge = DeepCopy();
            tempEdge.EdgeType = DataTransferObject.Enums.EdgeType.Arc;
            // Circle pieces become arcs, and clockWise fixes their direction. A piece spanning 0
            // to π/2 gets start π/2 and end 0 when clockWise is true, otherwise start 0 and end
            // π/2.
            tempEdge.StartAngle = clockWise ? Math.Max(arc.StartAngle, arc.EndAngle) : Math.Min(arc.StartAngle, arc.EndAngle);
            tempEdge.EndAngle = clockWise ? Math.Min(arc.StartAngle, arc.EndAngle) : Math.Max(arc.StartAngle, arc.EndAngle);
            returnEdges.Add(tempEdge);
          }

          return returnEdges;
        default:
          return returnEdges;
      }
    }

    /// <summary>
    /// The null-conditional and ?? false only take effect if GetLineSegment gives null. Spline and
    /// Polyline are tested as a circle around Points[0].
    /// </summary>
    public bool IsIntersecting(LineSegment2D lineSegment2D)
    {
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          return GetLineSegment()?.IsIntersecting(lineSegment2D).ToleranceDefault() ?? false;
        case DataTransferObject.Enums.EdgeType.Arc:
          var points = Points[0];
          return GeometryBuilder.Arc().Center(points).Radius(Radius).StartAngle(StartAngle).EndAngle(EndAngle)
            .IsIntersecting(lineSegment2D).ToleranceDefault();
        case DataTransferObject.Enums.EdgeType.Spline:
        case DataTransferObject.Enums.EdgeType.Polyline:
        case DataTransferObject.Enums.EdgeType.Circle:
          points = Points[0];
          return GeometryBuilder.Circle().Center(points).Radius(Radius).IsIntersecting(lineSegment2D)
            .ToleranceDefault();
        default:
          IoC.Logger.Error("Edge type not implemented");
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Same per-type dispatch as the segment overload, tested against an arc.
    /// </summary>
    public bool IsIntersecting(Arc2D arc)
    {
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          return (GetLineSegment()?.IsIntersecting(arc).ToleranceDefault()) ?? false;
        case DataTransferObject.Enums.EdgeType.Arc:
          var points = Points[0];
          return GeometryBuilder.Arc().Center(points).Radius(Radius).StartAngle(StartAngle).EndAngle(EndAngle)
            .IsIntersecting(arc).ToleranceDefault();
        case DataTransferObject.Enums.EdgeType.Spline:
        case DataTransferObject.Enums.EdgeType.Polyline:
        case DataTransferObject.Enums.EdgeType.Circle:
          points = Points[0];
          return GeometryBuilder.Circle().Center(points).Radius(Radius).IsIntersecting(arc).ToleranceDefault();
        default:
          IoC.Logger.Error("Edge type not implemented");
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Same per-type dispatch as the segment overload, tested against a circle.
    /// </summary>
    public bool IsIntersecting(Circle2D circle)
    {
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          return GetLineSegment()?.IsIntersecting(circle).ToleranceDefault() ?? false;
        case DataTransferObject.Enums.EdgeType.Arc:
          var points = Points[0];
          return GeometryBuilder.Arc().Center(points).Radius(Radius).StartAngle(StartAngle).EndAngle(EndAngle)
            .IsIntersecting(circle).ToleranceDefault();
        case DataTransferObject.Enums.EdgeType.Spline:
        case DataTransferObject.Enums.EdgeType.Polyline:
        case DataTransferObject.Enums.EdgeType.Circle:
          points = Points[0];
          return GeometryBuilder.Circle().Center(points).Radius(Radius).IsIntersecting(circle).ToleranceDefault();
        default:
          IoC.Logger.Error("Edge type not implemented");
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Both edges are turned into library geometry. ConvertToGeometry2D throws for anything but
    /// Line, Arc and Circle, and so does the switch here, so both edges must be one of those three
    /// types.
    /// </summary>
    public bool IsIntersecting(IEdge edge)
    {
      ILineRayIntersectionCount edge2D = edge.ConvertToGeometry2D();
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          return edge2D.IsIntersectingDefault(LineSegment2D.NewLineSegment().Point1(Points[0]).Point2(Points[1]));
        case DataTransferObject.Enums.EdgeType.Arc:
          return edge2D.IsIntersectingDefault(
            Arc2D.NewArc().Center(Points[0]).Radius(Radius).StartAngle(StartAngle).EndAngle(EndAngle));
        case DataTransferObject.Enums.EdgeType.Circle:
          return edge2D.IsIntersectingDefault(Circle2D.NewCircle().Center(Points[0]).Radius(Radius));
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Line: distance from the first to the last point. Arc: Radius × |StartAngle − EndAngle|;
    /// Radius 2 with angles 0 and π/2 gives π. Circle: full circumference.
    /// </summary>
    public double GetLength()
    {
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          return new Point2D(Points.First(), Points.Last()).GetLength();
        case global::Domain.DataTransferObject.Enums.EdgeType.Arc:
          return Radius * Math.Abs(StartAngle - EndAngle);
        case global::Domain.DataTransferObject.Enums.EdgeType.Circle:
          return 2 * Math.PI * Radius;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// Returns a copy, so callers cannot move the stored points by editing the result. An arc's
    /// start is center + Radius·(cos, sin) of StartAngle; center (1,1), Radius 2 and StartAngle 0
    /// give (3,1). A circle's start is its center. Other types throw a plain Exception.
    /// </summary>
    public Point2D GetStartPoint2D()
    {
      switch (EdgeType)
      {
        case global::Domain.DataTransferObject.Enums.EdgeType.Line:
          return Points[0].DeepCopy();
        case global::Domain.DataTransferObject.Enums.EdgeType.Arc:
          return Points[0].DeepCopy().Add(new Point2D(Math.Cos(StartAngle), Math.Sin(StartAngle)).Scale(Radius));
        case global::Domain.DataTransferObject.Enums.EdgeType.Circle:
          return Points[0].DeepCopy();
        default:
          throw new Exception("Not supported");
      }
    }

    /// <summary>
    /// Line reads Points[1], while GetLineSegment reads Points.Last(); the two agree for a
    /// two-point line.
    /// </summary>
    public Point2D GetEndPoint2D()
    {
      switch (EdgeType)
      {
        case global::Domain.DataTransferObject.Enums.EdgeType.Line:
          return Points[1].DeepCopy();
        case global::Domain.DataTransferObject.Enums.EdgeType.Arc:
          return Points[0].DeepCopy().Add(new Point2D(Math.Cos(EndAngle), Math.Sin(EndAngle)).Scale(Radius));
        case global::Domain.DataTransferObject.Enums.EdgeType.Circle:
          return Points[0].DeepCopy();
        default:
          throw new Exception("Not supported");
      }
    }

    /// <summary>
    /// Lifts each stored 2D point into 3D with the given rotation and placement. For arcs and
    /// circles this is only the center.
    /// </summary>
    public IEnumerable<Point3D> TransformLocalToGlobal(Quaternion quaternion, Point3D placement)
    {
      var newPoint3Ds = new List<Point3D>();
      foreach (var point2D in Points) newPoint3Ds.Add(point2D.TransformLocalToGlobal(quaternion, placement));
      return newPoint3Ds;
    }

    /// <summary>
    /// Converts decimal places into an absolute tolerance; the default 4 becomes 1e-4.
    /// </summary>
    public int LineRayIsIntersectingEdge(Point2D point, int decimalTolerance = 4)
    {
      return LineRayIsIntersectingEdge(point, Math.Pow(10, -decimalTolerance));
    }

    /// <summary>
    /// Lines go to the line routine. Every other type, including Spline, Polyline and Unknown, goes
    /// to the arc/circle routine.
    /// </summary>
    public int LineRayIsIntersectingEdge(Point2D point, double tolerance)
    {
      return EdgeType == global::Domain.DataTransferObject.Enums.EdgeType.Line
        ? ExtensionMethods.EdgeExtensions.LineRayIsIntersectingLine(this, point, tolerance)
        : ExtensionMethods.EdgeExtensions.LineRayIsIntersectingArcCircle(this, point, tolerance);
    }

    /// <summary>
    /// Uses a fixed tolerance of 1e-6.
    /// </summary>
    public IEnumerable<Point2D> GetLineSegmentIntersections(LineSegment2D lineSegment2D)
    {
      return GetLineSegmentIntersections(lineSegment2D, Math.Pow(10, -6));
    }

    public IEnumerable<Point2D> GetLineSegmentIntersections(LineSegment2D lineSegment2D,
      double tolerance)
    {
      var lineSegment2Ds = new List<Point2D>();
      // A null segment yields an empty list instead of an exception.
      if (lineSegment2D == null) return lineSegment2Ds;

      switch (EdgeType)
      {
        case global::Domain.DataTransferObject.Enums.EdgeType.Line:
          {
            var lineSegment = GetLineSegment();
            // Parallel segments return nothing here, even when they overlap, unlike
            // GetIntersections(IEdge), which includes parallel intersections.
            if (lineSegment == null || lineSegment.IsParallel(lineSegment2D)) return new List<Point2D>();
            var point = lineSegment.GetIntersection(lineSegment2D).Tolerance(tolerance);
            if (point != null)
              lineSegment2Ds.Add(point);
            return lineSegment2Ds;
          }
        case global::Domain.DataTransferObject.Enums.EdgeType.Arc:
          {
            var p = Points.First();
            return GeometryBuilder
              .Arc().Center(p).Radius(Radius)
              .StartAngle(StartAngle).EndAngle(EndAngle)
              .GetIntersection(lineSegment2D).Tolerance(tolerance);
          }
        case global::Domain.DataTransferObject.Enums.EdgeType.Circle:
          {
            var p = Points.First();
            return GeometryBuilder.Circle().Center(p).Radius(Radius).GetIntersection(lineSegment2D)
              .Tolerance(tolerance);
          }
        // These types produce no intersections rather than throwing; anything outside the enum
        // still throws.
        case global::Domain.DataTransferObject.Enums.EdgeType.Unknown:
        case global::Domain.DataTransferObject.Enums.EdgeType.Spline:
        case global::Domain.DataTransferObject.Enums.EdgeType.Polyline:
          return lineSegment2Ds;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    public bool IsEdgeConnection()
    {
      return EdgeConnectionType != Guid.Empty;
    }

    /// <summary>
    /// Uses the element's own rotation and placement as the local frame.
    /// </summary>
    public LineSegment3D GetLineSegment3D(IElementDefinition<IElementMark> element)
    {
      return GetLineSegment3D(element.Element.Quaternion, element.Element.Placement);
    }

    public LineSegment3D GetLineSegment3D(Quaternion quaternion, Point3D placement)
    {
      var point1 = GetStartPoint2D().TransformLocalToGlobal(quaternion, placement);
      var point2 = GetEndPoint2D().TransformLocalToGlobal(quaternion, placement);
      // Returns null when start and end coincide in 3D. A circle, whose start and end are both its
      // center, always takes this path.
      return point1.Equals(point2) ? null : LineSegment3D.NewLineSegment().Point1(point1).Point2(point2);
    }

    /// <summary>
    /// Builds an orientation whose left axis runs along the edge in 3D. Its up axis is the in-plane
    /// normal of the edge, rotated into 3D by the element quaternion alone; the zero placement
    /// keeps it a direction. For a clockwise contour the counter-clockwise normal is used, and the
    /// reverse otherwise. Start and end must differ in 3D, since GetLineSegment3D otherwise gives
    /// null and reading its points throws.
    /// </summary>
    public Quaternion GetQuaternion(IElementDefinition<IElementMark> element, bool isClockwise)
    {
      var direction = GetLineSegment3D(element);
      var edgeDirection = new Point2D(GetStartPoint2D(),
        GetEndPoint2D()).ConvertToUnitVector();
      var perpendicular = isClockwise
        ? edgeDirection.GetPerpendicularCounterClockwise()
        : edgeDirection.GetPerpendicularClockwise();
      var left3D = new Point3D(direction.Point1, direction.Point2).ConvertToUnitVector();
      var up3D = new Point3D(perpendicular
        .TransformLocalToGlobal(element.Element.Quaternion, new Point3D())
      );
      return Quaternion.NewQuaternion().LeftVector(left3D).UpVector(up3D);
    }

    /// <summary>
    /// The winding comes from the mark's contour that contains this edge, so the normal side
    /// follows that contour.
    /// </summary>
    public Quaternion GetQuaternion(IElementDefinition<ICoverMark> element)
    {
      return GetQuaternion(element, element.Mark.GetContour(this).Clockwise());
    }

    #region Location stuff

    /// <summary>
    /// For a line, the result comes from the GetDirectionPerpendicularClockwise extension. For an
    /// arc, it is the unit vector from the stored center to the arc's midpoint, i.e. the radial
    /// direction at the middle of the arc. Unknown, Spline and Polyline give null, which callers
    /// must handle.
    /// </summary>
    public Point2D GetDirectionPerpendicularCounterClockwiseAtCenter()
    {
      switch (EdgeType)
      {
        case global::Domain.DataTransferObject.Enums.EdgeType.Line:
          return this.GetDirectionPerpendicularClockwise();
        case global::Domain.DataTransferObject.Enums.EdgeType.Arc:
          return new Point2D(Points.First(), GetCenter()).ConvertToUnitVector();
        case global::Domain.DataTransferObject.Enums.EdgeType.Circle:
          return new Point2D(Points.First(), GetCenter()).ConvertToUnitVector();
        case global::Domain.DataTransferObject.Enums.EdgeType.Unknown:
        case global::Domain.DataTransferObject.Enums.EdgeType.Spline:
        case global::Domain.DataTransferObject.Enums.EdgeType.Polyline:
          return null;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// The negation of the counter-clockwise result.
    /// </summary>
    public Point2D GetDirectionPerpendicularClockwiseAtCenter()
    {
      return GetDirectionPerpendicularCounterClockwiseAtCenter().Scale(-1);
    }

    /// <summary>
    /// Reverses the point list in place and swaps the joined flags and the angles. The edge then
    /// runs from the old end to the old start, and each end keeps its joined state. A circle's
    /// single center is unaffected.
    /// </summary>
    public IEdge SwitchDirection()
    {
      Points.Reverse();
      (IsEndPointJoined, IsStartPointJoined) = (IsStartPointJoined, IsEndPointJoined);
      (EndAngle, StartAngle) = (StartAngle, EndAngle);
      return this;
    }

    /// <summary>
    /// Same test as IsPointOnEdgeStartOrEndPoint, with Equals called on the argument.
    /// </summary>
    public bool IsEndPoint(Point2D point)
    {
      return point.Equals(GetStartPoint2D()) || point.Equals(GetEndPoint2D());
    }


    /// <summary>
    /// Wraps this edge and the element it belongs to into a 3D edge.
    /// </summary>
    public Edge3D<T> ToEdge3D<T>(
      IElementDefinition<T> elementDefinition) where T : IElementMark
    {
      return new Edge3D<T>(this, elementDefinition);
    }

    #endregion

    /// <summary>
    /// Returns this instance, not a copy, so changes made through the DTO change this edge.
    /// </summary>
    public EdgeDto ConvertToDto()
    {
      return this;
    }

    /// <summary>
    /// Returns the point halfway along the edge, not a geometric center. For a line this is start +
    /// direction × length/2. For an arc it is the point at the mean of the two angles; center
    /// (0,0), Radius 1 and angles 0 to π give (0,1). A circle returns its center.
    /// </summary>
    public Point2D GetCenter()
    {
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          return GetStartPoint2D().DeepCopy().Add(GetDirection().Scale(GetLength() / 2));
        case DataTransferObject.Enums.EdgeType.Arc:
          var partialAngle = StartAngle + (EndAngle - StartAngle) / 2;
          return Points.First().DeepCopy()
            .Add(new Point2D(Math.Cos(partialAngle), Math.Sin(partialAngle)).Scale(Radius));
        case DataTransferObject.Enums.EdgeType.Spline:
        case DataTransferObject.Enums.EdgeType.Polyline:
          return GetStartPoint2D().DeepCopy().Add(GetDirection().Scale(GetLength() / 2));
        case global::Domain.DataTransferObject.Enums.EdgeType.Circle:
          return GetStartPoint2D();
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    #region ToString implementation

    /// <summary>
    /// Writes C# object-initializer text that rebuilds this edge. Booleans are lower-cased to be
    /// valid C# literals, and Guids are wrapped in new Guid("...").
    /// </summary>
    public override string ToString()
    {
      var stringBuilder = new StringBuilder();
      stringBuilder.AppendLine("new Edge()");
      stringBuilder.AppendLine("{");
      stringBuilder.AppendLine($"\t{nameof(FEMGuid)} = new Guid(\"{FEMGuid}\"),");
      stringBuilder.AppendLine($"\t{nameof(EdgeType)} = {nameof(EdgeType)}.{EdgeType},");
      stringBuilder.AppendLine($"\t{nameof(Radius)} = {Radius},");
      stringBuilder.AppendLine($"\t{nameof(StartAngle)} = {StartAngle},");
      stringBuilder.AppendLine($"\t{nameof(EndAngle)} = {EndAngle},");
      stringBuilder.AppendLine($"\tIsStartPointJoined = {IsStartPointJoined.ToString().ToLower()},");
      stringBuilder.AppendLine($"\tIsEndPointJoined = {IsEndPointJoined.ToString().ToLower()},");
      stringBuilder.AppendLine($"\t{nameof(EdgeConnectionType)} = new Guid(\"{EdgeConnectionType}\"),");
      stringBuilder.AppendLine($"\tMovingLocal = {MovingLocal.ToString().ToLower()},");
      stringBuilder.AppendLine("\tPoints = new List<Point2D>()");
      stringBuilder.AppendLine("\t{");
      var first = true;
      foreach (var point2D in Points)
      {
        // Before each point after the first, the tail of the builder is trimmed with
        // RemoveLastLine twice and a comma line is appended, so consecutive point initializers are
        // separated.
        if (!first)
        {
          stringBuilder.RemoveLastLine().RemoveLastLine().AppendLine(",");
        }

        // Each point's own ToString text is indented line by line with two tabs, so it nests
        // inside the Points initializer.
        using (var sr = new StringReader(point2D.ToString()))
        {
          string line;
          while ((line = sr.ReadLine()) != null)
            stringBuilder.AppendLine("\t\t" + line);
        }
        first = false;
      }

      stringBuilder.AppendLine("\t}");

      stringBuilder.AppendLine("}");

      return stringBuilder.ToString();
    }

    #endregion

    /// <summary>
    /// Builds line-ray geometry from the library object for this edge, so the same type limits as
    /// ConvertToGeometry2D apply.
    /// </summary>
    public ILineRayGeometry LineRayOperations()
    {
      return ConvertToGeometry2D().CreateGeometry();
    }

    #region conversions

    /// <summary>
    /// Maps Line, Arc and Circle onto the matching library types from Points[0] (and Points[1] for
    /// a line), Radius and the angles. Every other type throws. IsIntersecting(IEdge) and
    /// LineRayOperations both depend on this mapping.
    /// </summary>
    public ILineRayIntersectionCount ConvertToGeometry2D()
    {
      switch (EdgeType)
      {
        case DataTransferObject.Enums.EdgeType.Line:
          return LineSegment2D.NewLineSegment().Point1(Points[0]).Point2(Points[1]);
        case DataTransferObject.Enums.EdgeType.Arc:
          return Arc2D.NewArc().Center(Points[0]).Radius(Radius).StartAngle(StartAngle).EndAngle(EndAngle);
        case DataTransferObject.Enums.EdgeType.Circle:
          return Circle2D.NewCircle().Center(Points[0]).Radius(Radius);
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    #endregion
  }
}
