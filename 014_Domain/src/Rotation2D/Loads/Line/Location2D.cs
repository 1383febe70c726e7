using System;
using Common.Geometry;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;

namespace Domain.Rotation2D.Loads.Line
{
    /// <summary>
    /// Where a 2D line load or reaction lies: a segment from a start to an end point on the plane.
    /// The fixed point order runs with growing X, or with growing Y on a line of constant X, so two
    /// loads on the same segment compare equal whichever way they were built.
    /// Written from its callers (NormalLineLoad2D, ReactionShearLoad2D, ILocation).
    /// </summary>
    public class Location2D : ILocation<Location2D, Point2D>
    {
        private const int Decimals = 6;

        private Point2D startPoint;

        private Point2D endPoint;

        public Location2D(Point2D startPoint, Point2D endPoint)
        {
            // Only X and Y are kept, so a 3D point handed in lies on the plane.
            this.startPoint = new Point2D(startPoint.X, startPoint.Y);
            this.endPoint = new Point2D(endPoint.X, endPoint.Y);
        }

        /// <summary>
        /// The part of the edge the distribution covers: x1 and x2 are distances from the edge's
        /// start point along the edge.
        /// </summary>
        public Location2D(IEdge edge, ILineDistribution lineDistribution)
        {
            var start = edge.GetStartPoint2D();
            var direction = new Point2D(start, edge.GetEndPoint2D()).ConvertToUnitVector();
            startPoint = start.DeepCopy().Add(direction.DeepCopy().Scale(lineDistribution.x1));
            endPoint = start.DeepCopy().Add(direction.DeepCopy().Scale(lineDistribution.x2));
        }

        public Point2D GetStartPoint() => startPoint;

        public Point2D GetEndPoint() => endPoint;

        public void SetStartPoint(Point2D point) => startPoint = point;

        public void SetEndPoint(Point2D point) => endPoint = point;

        public Location2D Add(Point2D point)
        {
            startPoint.Add(point);
            endPoint.Add(point);
            return this;
        }

        public Location2D Subtract(Point2D point)
        {
            startPoint.Subtract(point);
            endPoint.Subtract(point);
            return this;
        }

        public bool IsXPointConstant() => Math.Abs(startPoint.X - endPoint.X) < Math.Pow(10, -Decimals);

        public bool IsYPointConstant() => Math.Abs(startPoint.Y - endPoint.Y) < Math.Pow(10, -Decimals);

        public bool IsPointOrderWrong()
        {
            return IsXPointConstant() ? endPoint.Y < startPoint.Y : endPoint.X < startPoint.X;
        }

        public void FixPointOrder()
        {
            if (IsPointOrderWrong())
            {
                (startPoint, endPoint) = (endPoint, startPoint);
            }
        }

        public double GetLength() => new Point2D(startPoint, endPoint).GetLength();

        public Point2D GetDirection() => new Point2D(startPoint, endPoint).ConvertToUnitVector();

        public Point2D GetCenter() => startPoint.GetCenterPoint(endPoint);

        public Line2D GetLine() => Line2D.NewLine().StartPoint(startPoint.DeepCopy()).EndPoint(endPoint.DeepCopy());

        public LineSegment2D GetLineSegment() => LineSegment2D.NewLineSegment().Point1(startPoint.DeepCopy()).Point2(endPoint.DeepCopy());

        public BoundingBox2D GetBoundingBox2D() => new BoundingBox2D(startPoint.DeepCopy().MinimumSize(endPoint), startPoint.DeepCopy().MaximumSize(endPoint));

        /// <summary>
        /// The unit normal of the segment on the side of the element's geometry, for drawing the
        /// reaction beside its edge.
        /// </summary>
        public Point2D OffsetDirection(IElementDefinition<ICoverMark> element)
        {
            var normal = GetDirection().GetPerpendicularCounterClockwise();
            var pointBeside = GetCenter().Add(normal.DeepCopy().Scale(Math.Pow(10, -2)));
            return element.Mark.Geometry.IsPointInside(pointBeside) ? normal : normal.Scale(-1);
        }

        public bool Equals(Location2D other)
        {
            return Equals(other, Decimals);
        }

        public bool Equals(Location2D other, int decimals)
        {
            return other != null && startPoint.Equals(other.GetStartPoint(), decimals) && endPoint.Equals(other.GetEndPoint(), decimals);
        }

        public Location2D DeepCopy() => new Location2D(startPoint.DeepCopy(), endPoint.DeepCopy());

        public Location2D ShallowCopy() => (Location2D) MemberwiseClone();
    }
}
