/*
 * Models a shear reaction along an edge segment in the plane as a constant load per unit length.
 * It is built either from a 3D line load rotated back by the inverse of a quaternion or from an
 * edge with a line distribution. The available shear is the least of the edge connections' plastic
 * limits, an upper limit derived from the element's concrete material and, when a normal load is
 * attached, a friction resistance. AddReaction merges further edge connections into the same
 * instance and clears the cached values, while DeepCopy rebuilds a reaction through the private
 * constructor, which recomputes the detached flag and the upper limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.Geometry;
using Common.InversionOfControl.Base;
using Common.Interfaces.Geometry;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.DimensionResult;
using Domain.Models.Dimension.EdgeConnection;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Material;
using Domain.Rotation2D.Loads.Line;
using Domain.Services.EdgeConnectionReactions;
using Domain.Services.Element;
using Domain.Settings;
using Domain.UnitOfWork;

namespace Domain.Rotation2D.Reactions
{
    public class ReactionShearLoad2D : IReaction<ReactionShearLoad2D>, global::Common.FileManagement.ICloneable<ReactionShearLoad2D>
    {
        private readonly IDecimalSettings decimalSettings;

        private readonly IUnitOfWork unitOfWork;

        private readonly IDesignEdgeConnectionManager designEdgeConnectionManager;

        public Guid Guid { get; } = Guid.NewGuid();

        /// <summary>
        /// True once any of the edge connections detaches in local Y tension. AddReaction can set
        /// it but never clears it.
        /// </summary>
        private bool isDetached;

        private double? plasticShearDesignValue;

        private double? shearDesignValue;

        private double? frictionCoefficient;

        /// <summary>
        /// Set from the material at construction and only ever lowered afterwards, by AddReaction.
        /// </summary>
        private double upperPlasticShearLimit;

        private readonly Point2D offsetDirection;

        private readonly IElementDefinition<ICoverMark> element;

        /// <summary>
        /// Written through IsTwoWay and read back by IsActionEqualReaction.
        /// </summary>
        private bool isTwoWay;

        public ReactionShearLoad2D(IUnitOfWork unitOfWork, IDecimalSettings decimalSettings, IDesignEdgeConnectionManager designEdgeConnectionManager,
            Guid loadCombinationGuid, ILineLoad3D lineLoad3D, Quaternion quaternion, ElementEdgeSelector edgeConnection, Point2D offsetDirection, bool isClockWise,
            IElementDefinition<ICoverMark> element)
        {
            this.decimalSettings = decimalSettings;
            this.unitOfWork = unitOfWork;
            this.designEdgeConnectionManager = designEdgeConnectionManager;
            this.offsetDirection = offsetDirection;
            this.element = element;

            isDetached = edgeConnection.GetEdgeConnection().Detach == DetachEnum.YLocalDirectionTension;

            LoadCombinationGuid = loadCombinationGuid;

            // The mean of the start and end values becomes a constant load for the whole segment,
            // and its sign is then flipped once by each of the following conditions. For example,
            // start 4 and end 6 give -5; a direction against the segment makes it 5, a wrong point
            // order makes it -5, and counter-clockwise turns it back to 5.
            var loadValue = -(lineLoad3D.StartValue + lineLoad3D.EndValue) / 2;

            if (lineLoad3D.Direction.DotProduct(lineLoad3D.Get3DLineSegment().GetDirection()) < 0)
            {
                loadValue *= -1;
            }

            Location = new Location2D(lineLoad3D.Start.TransformPoint(quaternion.DeepCopy().Inverse()), lineLoad3D.End.TransformPoint(quaternion.DeepCopy().Inverse()));

            // This is read before FixPointOrder runs further down, so the flip reflects the point
            // order exactly as it was transformed.
            if (Location.IsPointOrderWrong())
            {
                loadValue *= -1;
            }

            if (!isClockWise)
            {
                loadValue *= -1;
            }

            LoadSegment = new LoadSegment2D(decimalSettings, loadValue, loadValue, Location);

            EdgeConnections = new List<ElementEdgeSelector> {edgeConnection};

            Location.FixPointOrder();

            upperPlasticShearLimit = CalculateUpperPlasticShearLimit();
        }

        public ReactionShearLoad2D(IUnitOfWork unitOfWork, IDecimalSettings decimalSettings, IDesignEdgeConnectionManager designEdgeConnectionManager, Guid loadCombinationGuid,
            IEdge edge, ILineDistribution lineDistribution, ElementEdgeSelector edgeConnection, IElementDefinition<ICoverMark> element)
        {
            this.decimalSettings = decimalSettings;
            this.unitOfWork = unitOfWork;
            this.designEdgeConnectionManager = designEdgeConnectionManager;
            this.element = element;

            isDetached = edgeConnection.GetEdgeConnection().Detach == DetachEnum.YLocalDirectionTension;

            LoadCombinationGuid = loadCombinationGuid;

            // Unlike the line-load constructor, the average is not negated here, and only the
            // point order can flip its sign.
            var loadValue = (lineDistribution.y1 + lineDistribution.y2) / 2;

            Location = new Location2D(edge, lineDistribution);

            if (Location.IsPointOrderWrong())
            {
                loadValue *= -1;
            }

            LoadSegment = new LoadSegment2D(decimalSettings, loadValue, loadValue, Location);

            EdgeConnections = new List<ElementEdgeSelector> {edgeConnection};

            Location.FixPointOrder();
            // The offset direction is derived only after the points have been reordered, so it
            // follows the fixed order.
            offsetDirection = Location.OffsetDirection(element);
            upperPlasticShearLimit = CalculateUpperPlasticShearLimit();
        }

        private ReactionShearLoad2D(IUnitOfWork unitOfWork, IDecimalSettings decimalSettings, IDesignEdgeConnectionManager designEdgeConnectionManager,
            Location2D location, LoadSegment2D loadSegment, Guid loadCombinationGuid, List<ElementEdgeSelector> edgeConnections,
            Point2D offsetDirection, IElementDefinition<ICoverMark> element)
        {
            this.unitOfWork = unitOfWork;
            this.decimalSettings = decimalSettings;
            this.designEdgeConnectionManager = designEdgeConnectionManager;
            this.offsetDirection = offsetDirection;
            this.element = element;

            // A merged reaction counts as detached when any one of its connections is.
            isDetached = edgeConnections.Any(x => x.GetEdgeConnection().Detach == DetachEnum.YLocalDirectionTension);

            Location = location;
            LoadSegment = loadSegment;
            LoadCombinationGuid = loadCombinationGuid;
            EdgeConnections = edgeConnections;
            upperPlasticShearLimit = CalculateUpperPlasticShearLimit();
        }

        public Location2D Location { get; set; }

        public LoadSegment2D LoadSegment { get; }

        public Guid LoadCombinationGuid { get; }

        public List<ElementEdgeSelector> EdgeConnections { get; set; }

        public ReactionNormalLoad2D NormalLoad { get; set; }

        public bool IsDetachedTension()
        {
            return isDetached;
        }

        public IElementDefinition<ICoverMark> GetElement()
        {
            return element;
        }

        public double UpperShearLimit()
        {
            return upperPlasticShearLimit;
        }

        public double GetShearForcePerUnitLength()
        {
            return LoadSegment.GetStartValue(); // Same as end value
        }

        public bool HasShearLimit()
        {
            return GetPlasticLimit() < Math.Pow(10, 6);
        }

        public Point2D GetOffsetDirection()
        {
            return offsetDirection;
        }

        public double GetPlasticLimit()
        {
            if (plasticShearDesignValue != null)
            {
                return (double) plasticShearDesignValue;
            }

            // This floor caps the result, so with no connections and a non-concrete element the
            // result is 1000000 rather than double.MaxValue. HasShearLimit relies on that value to
            // report no limit.
            double utilizingLoad = Math.Pow(10, 6);

            var upperLimitsAndEdgeConnectionLimits = GetEdgeConnectionLimits();
            upperLimitsAndEdgeConnectionLimits.Add(upperPlasticShearLimit);

            // For example, connection limits 250 and 400 with an upper limit of 300 give 250.
            return upperLimitsAndEdgeConnectionLimits.Prepend(utilizingLoad).Min();
        }

        public List<double> GetEdgeConnectionLimits()
        {
            return EdgeConnections.Select(elementEdgeSelector => designEdgeConnectionManager.ShearPlasticLimit(elementEdgeSelector.GetElementGuid(), elementEdgeSelector.GetLineIndex()))
                .ToList();
        }

        /// <summary>
        /// Lowers the plastic limit further by the friction resistance only when a normal load has
        /// been attached, and stores the result in shearDesignValue.
        /// </summary>
        public double GetMinimumDesignValue()
        {
            var minimumDesignValues = GetPlasticLimit();

            if (NormalLoad != null)
            {
                minimumDesignValues = Math.Min(minimumDesignValues, GetFrictionDesignValue());
            }

            var minimumDesignValue = Math.Min(minimumDesignValues, upperPlasticShearLimit);

            shearDesignValue = minimumDesignValue;

            return (double) shearDesignValue;
        }

        public double GetFrictionDesignValue()
        {
            // Dividing by the segment length turns the compression resultant into a resistance per
            // unit length. For example, a resultant of 120 with coefficient 0.5 over length 2
            // gives 30. This requires NormalLoad to be set and the length to be non-zero.
            return NormalLoad.GetCompressionResultantNoTension() * GetFrictionCoefficient() / Location.GetLength();
        }

        public double GetFrictionCoefficient()
        {
            if (frictionCoefficient == null)
            {
                // Connections missing from the repository are skipped, and only those that detach
                // in local Y tension contribute a coefficient.
                var edgeConnections = EdgeConnections.Select(elementEdgeSelector => unitOfWork.EdgeConnectionRepository.Get(elementEdgeSelector.GetEdgeConnectionGuid()))
                    .Where(x => x != null).ToList().Where(x => x.Detach == DetachEnum.YLocalDirectionTension);

                // Appending 1.00 makes 1.00 both the default and the cap: coefficients 0.6 and 0.8
                // give 0.6, and no detached connection gives 1.00.
                frictionCoefficient = edgeConnections.Select(x => x.FrictionCoefficient).Concat(new double[] {1.00}).Min();
            }

            return (double) frictionCoefficient;
        }

        public bool AnyLoad()
        {
            return LoadSegment.AnyLoad();
        }

        public Line2D GetLine()
        {
            return Location.GetLine();
        }

        public LineSegment2D GetLineSegment()
        {
            return Location.GetLineSegment();
        }

        public bool AnyLoad(int decimals)
        {
            return LoadSegment.AnyLoad(decimals);
        }

        public double GetAverage()
        {
            return LoadSegment.GetAverage();
        }

        public double GetAverageAbsolute()
        {
            return LoadSegment.GetAverageAbsolute();
        }

        public double GetStartValue()
        {
            return LoadSegment.GetStartValue();
        }

        public double GetEndValue()
        {
            return LoadSegment.GetEndValue();
        }

        public Point2D GetStartPoint()
        {
            return Location.GetStartPoint();
        }

        public Point2D GetEndPoint()
        {
            return Location.GetEndPoint();
        }

        public bool IsForceConstant()
        {
            return LoadSegment.IsForceConstant();
        }

        public bool IsForceConstant(int decimals)
        {
            return LoadSegment.IsForceConstant(decimals);
        }

        public double GetResultant()
        {
            return LoadSegment.GetResultant();
        }

        public double GetResultantAbsolute()
        {
            return LoadSegment.GetResultantAbsolute();
        }

        public double GetLoadAtPoint(Point2D point)
        {
            return GetLoadAtPoint(point, 2);
        }

        public double GetLoadAtPoint(Point2D point, int decimalTolerance)
        {
            return LoadSegment.GetLoadAtPoint(point, decimalTolerance);
        }

        public double GetLoadClosestToPoint(Point2D point)
        {
            // Projects onto the unbounded line first. A projection that falls outside the segment
            // takes the value of the nearer end, and a tie goes to the end value.
            Point2D pointOnLine = GetLine().NearestPointOnLine(point);

            if (this.IsOnSegment(pointOnLine))
            {
                return GetLoadAtPoint(pointOnLine);
            }

            if (new Point2D(GetStartPoint(), pointOnLine).GetLength() < new Point2D(GetEndPoint(), pointOnLine).GetLength())
            {
                return GetStartValue();
            }
            else
            {
                return GetEndValue();
            }
        }

        public double GetResultantBetweenPoints(Point2D point1, Point2D point2, int decimalTolerance)
        {
            if (!this.IsOnSegment(point1, decimalTolerance) || !this.IsOnSegment(point2, decimalTolerance))
            {
                return 0;
            }

            // Uses the trapezoid rule: loads 4 and 6 over a distance of 2 give (4 + 6) / 2 * 2 =
            // 10. A point off the segment yields 0 instead.
            return (GetLoadAtPoint(point1, decimalTolerance) + GetLoadAtPoint(point2, decimalTolerance)) / 2 * new Point2D(point1, point2).GetLength();
        }

        public Point2D GetResultantLocation()
        {
            return LoadSegment.GetResultantLocation();
        }

        public List<ElementEdgeSelector> GetConnections()
        {
            return EdgeConnections;
        }

        public bool HasCapacity()
        {
            // The 0.01 allowance lets a shear of 50.005 pass against a design value of 50.
            return Math.Abs(GetShearForcePerUnitLength()) <= GetMinimumDesignValue() + Math.Pow(10, -2);
        }

        public bool FrictionHasCapacity()
        {
            if (NormalLoad == null)
            {
                return true;
            }

            return Math.Abs(GetShearForcePerUnitLength()) <= GetFrictionDesignValue() + Math.Pow(10, -2);
        }

        public bool PlasticHasCapacity()
        {
            return Math.Abs(GetShearForcePerUnitLength()) <= GetPlasticLimit() + Math.Pow(10, -2);
        }

        public bool IsShearLimitUpperLimit()
        {
            // Compares the upper limit with the mean absolute load per unit length, which is the
            // absolute resultant divided by the length.
            if (upperPlasticShearLimit < GetResultantAbsolute() / this.GetLength())
            {
                return true;
            }

            return Math.Abs(GetMinimumDesignValue() - upperPlasticShearLimit) < Math.Pow(10, -6);
        }

        public bool IsActionEqualReaction()
        {
            return isTwoWay;
        }

        public bool IsJoinAble(ReactionShearLoad2D other)
        {
            if (!IsForceConstant() || !other.IsForceConstant())
            {
                return false;
            }

            // Two reactions can join only when their constant values cancel to within 0.1, for
            // example 5 and -5.05, and their end points match with a tolerance argument of 1.
            if (Math.Abs(GetStartValue() + other.GetStartValue()) > Math.Pow(10, -1))
            {
                return false;
            }

            if (!GetStartPoint().Equals(other.GetStartPoint(), 1) || !GetEndPoint().Equals(other.GetEndPoint(), 1))
            {
                return false;
            }

            return true;
        }

        public bool ReactionsIsEqual(IEnumerable<ElementEdgeSelector> otherReactions)
        {
            var elementEdgeSelectors = otherReactions.ToList();

            // Every given selector must appear among this reaction's connections. Duplicates in
            // the input are each counted in the size check below.
            foreach (var elementEdgeSelector in elementEdgeSelectors)
            {
                if (!EdgeConnections.Any(x => x.Equals(elementEdgeSelector)))
                {
                    return false;
                }
            }

            // Connections whose element is found in the line support repository are left out of
            // the count, so they need no counterpart in the input.
            if (elementEdgeSelectors.Count != EdgeConnections.Count(x => unitOfWork.LineSupportRepository.Get(x.GetElementGuid()) == null))
            {
                return false;
            }

            return true;
        }

        public ReactionShearLoad2D SelectPartOfReaction(Point2D startPoint, Point2D endPoint)
        {
            if (!this.IsOnSegment(startPoint))
            {
                IoC.Logger.Error("Shear reaction start point not on line segment");
                throw new Exception("Shear reaction start point not on line segment");
            }

            if (!this.IsOnSegment(endPoint))
            {
                IoC.Logger.Error("Shear reaction end point not on line segment");
                throw new Exception("Shear reaction end point not on line segment");
            }

            var newLocation = new Location2D(startPoint, endPoint);

            // Only Location is replaced on the copy; the load segment, connections and element are
            // the copied ones.
            var reaction = DeepCopy();
            reaction.Location = newLocation;

            return reaction;
        }

        public ReactionShearLoad2D AddReaction(ElementEdgeSelector otherElement)
        {
            // Fetched before the connection is added, and the upper limit is lowered to this value
            // when it is smaller.
            var upperShearLimit = designEdgeConnectionManager.ShearNoDetach(otherElement.GetElementGuid(), otherElement.GetLineIndex(), LoadCombinationGuid);

            EdgeConnections.Add(otherElement);

            if (!isDetached)
            {
                isDetached = EdgeConnections.Any(x => x.GetEdgeConnection().Detach == DetachEnum.YLocalDirectionTension);
            }

            upperPlasticShearLimit = Math.Min(upperPlasticShearLimit, upperShearLimit);
            // These caches are cleared so that the next limit, design value or friction
            // coefficient is recomputed with the new connection included. The instance is changed
            // in place and returned.
            plasticShearDesignValue = null;
            shearDesignValue = null;
            frictionCoefficient = null;

            return this;
        }

        public void IsTwoWay(bool isTwoWayValue)
        {
            isTwoWay = isTwoWayValue;
        }

        public Point2D GetDirection()
        {
            var reactionAndIntersectionLineSegment = new Point2D(GetStartPoint(), GetEndPoint());

            return reactionAndIntersectionLineSegment.ConvertToUnitVector();
        }

        /// <summary>
        /// NormalLoad and the two-way flag are not part of the comparison. The connection check
        /// uses ReactionsIsEqual, which tests membership of the other reaction's selectors plus a
        /// count that leaves out line-support elements.
        /// </summary>
        public bool Equals(ReactionShearLoad2D other)
        {
            if (other == null)
            {
                return false;
            }

            if (!LoadSegment.Equals(other.LoadSegment))
            {
                return false;
            }

            if (!Location.Equals(other.Location))
            {
                return false;
            }

            if (!ReactionsIsEqual(other.EdgeConnections))
            {
                return false;
            }

            if (!offsetDirection.Equals(other.GetOffsetDirection()))
            {
                return false;
            }

            return true;
        }

        private double CalculateUpperPlasticShearLimit()
        {
            if (element.HasMaterial())
            {
                var mark = element.CastMark<ISlabMark>();

                var material = unitOfWork.MaterialRepository.Get(mark.Material);

                if (material.MaterialType == MaterialType.Concrete)
                {
                    var loadCombinationType = unitOfWork.LoadCombinationRepository.Get(LoadCombinationGuid).LoadCombinationType;

                    var nationalAnnex = unitOfWork.OtherProjectInformationRepository.GetNationalAnnex();

                    // For a concrete slab, the material's upper shear limit is scaled by the mark
                    // thickness times 1000; for example 0.5 with thickness 0.2 gives 100. Any
                    // other case falls through to double.MaxValue.
                    return unitOfWork.ConcreteMaterialRepository.UpperShearLimit(material.MaterialPropertyGuid, nationalAnnex, loadCombinationType) * mark.Thickness * 1000;
                }
            }

            return double.MaxValue;
        }

        /// <summary>
        /// Assumes the element carries a slab mark, and returns 1 for any material that is not
        /// concrete.
        /// </summary>
        public double GetEffectivenessFactor()
        {
            var mark = element.CastMark<ISlabMark>();

            var material = unitOfWork.MaterialRepository.Get(mark.Material);

            if (material.MaterialType == MaterialType.Concrete)
            {
                return unitOfWork.ConcreteMaterialRepository.EffectivenessFactor(material.MaterialPropertyGuid, unitOfWork.OtherProjectInformationRepository.GetNationalAnnex());
            }

            return 1;
        }

        public ReactionShearLoad2D DeepCopy()
        {
            var edgeConnections = EdgeConnections.Select(elementEdgeSelector => elementEdgeSelector.DeepCopy()).ToList();

            // The private constructor rebuilds the upper limit from the material and the detached
            // flag from the copied connections, and it starts with empty caches.
            return new ReactionShearLoad2D(unitOfWork, decimalSettings, designEdgeConnectionManager, Location.DeepCopy(), LoadSegment.DeepCopy(), LoadCombinationGuid, edgeConnections,
                offsetDirection, element.DeepCopy());
        }

        public ReactionShearLoad2D ShallowCopy()
        {
            // The clone shares the same EdgeConnections list, so AddReaction on either instance
            // also changes the other's list.
            return (ReactionShearLoad2D) MemberwiseClone();
        }

        public BoundingBox2D GetBoundingBox2D()
        {
            return Location.GetBoundingBox2D();
        }
    }
}
