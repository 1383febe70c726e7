using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Interfaces.Geometry;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Rotation2D.Loads.Line;
using Domain.Rotation2D.Reactions.Capacity;
using Domain.Services.EdgeConnectionReactions;
using Domain.Settings;

namespace Domain.Rotation2D.Reactions
{
    /// <summary>
    /// Normal reaction along one element edge, or several joined edges, for one load combination:
    /// the force per unit length across the edge, negative for compression and positive for
    /// tension. It is checked against the edge connection's compression and tension limits
    /// (DefaultReaction for the reporting edge, ConnectedReaction for the edges it meets).
    /// Written from its callers (Reaction2DConverter, CombinedLoad, the reaction tables,
    /// ReactionShearLoad2D); the decimal settings and the design manager come from the container,
    /// as its callers hand over neither.
    /// </summary>
    public class ReactionNormalLoad2D : IReaction<ReactionNormalLoad2D>, global::Common.FileManagement.ICloneable<ReactionNormalLoad2D>
    {
        private readonly IDecimalSettings decimalSettings;

        private readonly IDesignEdgeConnectionManager designEdgeConnectionManager;

        private readonly Point2D offsetDirection;

        private ReactionNormalCapacity defaultReaction;

        public Guid Guid { get; } = Guid.NewGuid();

        /// <summary>
        /// From the connection force of one edge: the 3D line load is put on the plane and its
        /// component along yDirection (the edge's local Y, already turned by the contour's winding,
        /// which is why isClockwise changes nothing further) is the normal value.
        /// </summary>
        public ReactionNormalLoad2D(Guid loadCombinationGuid, ILineLoad3D lineLoad3D, Quaternion quaternion, bool isClockwise,
            ElementEdgeSelector edgeConnection, Point2D yDirection)
        {
            decimalSettings = IoC.Get<IDecimalSettings>();
            designEdgeConnectionManager = IoC.Get<IDesignEdgeConnectionManager>();
            LoadCombinationGuid = loadCombinationGuid;
            offsetDirection = yDirection;

            var factor = lineLoad3D.Direction.TransformToPoint2D(quaternion).DotProduct(yDirection.DeepCopy().ConvertToUnitVector());
            Location = new Location2D(lineLoad3D.Start.TransformToPoint2D(quaternion), lineLoad3D.End.TransformToPoint2D(quaternion));
            // A normal value does not depend on the segment's direction, so turning the points
            // only swaps the two values.
            LoadSegment = Location.IsPointOrderWrong()
                              ? new LoadSegment2D(decimalSettings, lineLoad3D.EndValue * factor, lineLoad3D.StartValue * factor, Location)
                              : new LoadSegment2D(decimalSettings, lineLoad3D.StartValue * factor, lineLoad3D.EndValue * factor, Location);
            Location.FixPointOrder();
            EdgeConnections = new List<ElementEdgeSelector> {edgeConnection};
        }

        /// <summary>
        /// A reaction with no normal force on the location, for edges that carry only shear.
        /// </summary>
        public ReactionNormalLoad2D(Guid loadCombinationGuid, Location2D location, List<ElementEdgeSelector> edgeConnections)
            : this(IoC.Get<IDecimalSettings>(), IoC.Get<IDesignEdgeConnectionManager>(), loadCombinationGuid, location.DeepCopy(),
                   edgeConnections.Select(x => x.DeepCopy()).ToList(), location.GetDirection().GetPerpendicularCounterClockwise(), 0, 0)
        {
        }

        private ReactionNormalLoad2D(IDecimalSettings decimalSettings, IDesignEdgeConnectionManager designEdgeConnectionManager, Guid loadCombinationGuid,
            Location2D location, List<ElementEdgeSelector> edgeConnections, Point2D offsetDirection, double startValue, double endValue)
        {
            this.decimalSettings = decimalSettings;
            this.designEdgeConnectionManager = designEdgeConnectionManager;
            this.offsetDirection = offsetDirection;
            LoadCombinationGuid = loadCombinationGuid;
            Location = location;
            LoadSegment = new LoadSegment2D(decimalSettings, startValue, endValue, location);
            EdgeConnections = edgeConnections;
        }

        public Location2D Location { get; }

        public LoadSegment2D LoadSegment { get; }

        public Guid LoadCombinationGuid { get; }

        public List<ElementEdgeSelector> EdgeConnections { get; set; }

        /// <summary>
        /// The reporting edge's check against this reaction's largest compression and tension.
        /// </summary>
        public ReactionNormalCapacity DefaultReaction => defaultReaction ??=
            new ReactionNormalCapacity(designEdgeConnectionManager, EdgeConnections[0], LoadCombinationGuid, GetMaximumCompression(), GetMaximumTension());

        /// <summary>
        /// The check of the edge it meets, against the loads found there; null until
        /// SetConnectedLoads is called.
        /// </summary>
        public ReactionNormalCapacity ConnectedReaction { get; private set; }

        public bool IsStartValueCompression => GetStartValue() < 0;

        public bool IsEndValueCompression => GetEndValue() < 0;

        /// <summary>
        /// The connected edge's largest compression (minimum, at most 0) and tension (maximum, at
        /// least 0).
        /// </summary>
        public void SetConnectedLoads(double minimum, double maximum)
        {
            ConnectedReaction = new ReactionNormalCapacity(designEdgeConnectionManager, EdgeConnections[1], LoadCombinationGuid, minimum, maximum);
        }

        public double GetMaximumCompression() => Math.Max(0, -Math.Min(GetStartValue(), GetEndValue()));

        public double GetMaximumTension() => Math.Max(0, Math.Max(GetStartValue(), GetEndValue()));

        /// <summary>
        /// The compressed part's resultant, as a positive force; tension along the edge adds
        /// nothing. Where the value changes sign, only the compressed stretch counts.
        /// </summary>
        public double GetCompressionResultantNoTension()
        {
            double start = Math.Max(0, -GetStartValue());
            double end = Math.Max(0, -GetEndValue());
            double length = Location.GetLength();
            if (GetStartValue() * GetEndValue() < 0)
            {
                // The zero lies at the fraction |start| / (|start| + |end|) of the length, and
                // the compressed triangle lies on the side of the negative value.
                double fraction = Math.Abs(GetStartValue()) / (Math.Abs(GetStartValue()) + Math.Abs(GetEndValue()));
                return start > 0 ? start * fraction * length / 2 : end * (1 - fraction) * length / 2;
            }

            return (start + end) / 2 * length;
        }

        public bool HasCapacity()
        {
            return DefaultReaction.HasCapacity() && (ConnectedReaction?.HasCapacity() ?? true);
        }

        public bool IsActionEqualReaction()
        {
            return 1 < EdgeConnections.Count;
        }

        public List<ElementEdgeSelector> GetConnections()
        {
            return EdgeConnections;
        }

        public Point2D GetOffsetDirection()
        {
            return offsetDirection;
        }

        /// <summary>
        /// Two reactions join when they lie on the same segment (to one decimal) and carry the
        /// same normal values (within 0.1).
        /// </summary>
        public bool IsJoinAble(ReactionNormalLoad2D other)
        {
            if (!GetStartPoint().Equals(other.GetStartPoint(), 1) || !GetEndPoint().Equals(other.GetEndPoint(), 1))
            {
                return false;
            }

            return Math.Abs(GetStartValue() - other.GetStartValue()) <= Math.Pow(10, -1) &&
                   Math.Abs(GetEndValue() - other.GetEndValue()) <= Math.Pow(10, -1);
        }

        public bool ReactionsIsEqual(IEnumerable<ElementEdgeSelector> otherReactions)
        {
            var elementEdgeSelectors = otherReactions.ToList();
            return elementEdgeSelectors.Count == EdgeConnections.Count &&
                   elementEdgeSelectors.All(elementEdgeSelector => EdgeConnections.Any(x => x.Equals(elementEdgeSelector)));
        }

        public ReactionNormalLoad2D SelectPartOfReaction(Point2D startPoint, Point2D endPoint)
        {
            if (!this.IsOnSegment(startPoint) || !this.IsOnSegment(endPoint))
            {
                IoC.Logger.Error("Normal reaction point not on line segment");
                throw new Exception("Normal reaction point not on line segment");
            }

            var location = new Location2D(startPoint, endPoint);
            var startValue = GetLoadAtPoint(location.GetStartPoint());
            var endValue = GetLoadAtPoint(location.GetEndPoint());
            if (location.IsPointOrderWrong())
            {
                (startValue, endValue) = (endValue, startValue);
                location.FixPointOrder();
            }

            return new ReactionNormalLoad2D(decimalSettings, designEdgeConnectionManager, LoadCombinationGuid, location,
                EdgeConnections.Select(x => x.DeepCopy()).ToList(), offsetDirection, startValue, endValue);
        }

        public ReactionNormalLoad2D AddReaction(ElementEdgeSelector otherElement)
        {
            EdgeConnections.Add(otherElement);
            return this;
        }

        public bool AnyLoad() => LoadSegment.AnyLoad();

        public bool AnyLoad(int decimals) => LoadSegment.AnyLoad(decimals);

        public double GetAverage() => LoadSegment.GetAverage();

        public double GetAverageAbsolute() => LoadSegment.GetAverageAbsolute();

        public double GetStartValue() => LoadSegment.GetStartValue();

        public double GetEndValue() => LoadSegment.GetEndValue();

        public Point2D GetStartPoint() => Location.GetStartPoint();

        public Point2D GetEndPoint() => Location.GetEndPoint();

        public bool IsForceConstant() => LoadSegment.IsForceConstant();

        public bool IsForceConstant(int decimals) => LoadSegment.IsForceConstant(decimals);

        public double GetResultant() => LoadSegment.GetResultant();

        public double GetResultantAbsolute() => LoadSegment.GetResultantAbsolute();

        public double GetLoadAtPoint(Point2D point) => GetLoadAtPoint(point, 2);

        public double GetLoadAtPoint(Point2D point, int decimalTolerance) => LoadSegment.GetLoadAtPoint(point, decimalTolerance);

        public Point2D GetResultantLocation() => LoadSegment.GetResultantLocation();

        public Point2D GetDirection() => new Point2D(GetStartPoint(), GetEndPoint()).ConvertToUnitVector();

        public BoundingBox2D GetBoundingBox2D() => Location.GetBoundingBox2D();

        public Line2D GetLine() => Location.GetLine();

        public LineSegment2D GetLineSegment() => Location.GetLineSegment();

        public bool Equals(ReactionNormalLoad2D other)
        {
            return other != null && Location.Equals(other.Location) && LoadSegment.Equals(other.LoadSegment) && ReactionsIsEqual(other.EdgeConnections);
        }

        public ReactionNormalLoad2D DeepCopy()
        {
            return new ReactionNormalLoad2D(decimalSettings, designEdgeConnectionManager, LoadCombinationGuid, Location.DeepCopy(),
                EdgeConnections.Select(x => x.DeepCopy()).ToList(), offsetDirection, GetStartValue(), GetEndValue());
        }

        public ReactionNormalLoad2D ShallowCopy()
        {
            return (ReactionNormalLoad2D) MemberwiseClone();
        }
    }
}
