/*
 * Turns a bar's analysis results into loads and checks for the shell elements it is anchored in,
 * with the bar given by Truss and its two ends tied to elements through StartConnectedElementGuid
 * and EndConnectedElementGuid, where Guid.Empty marks an unconnected end. Geometry methods move
 * the bar's edge between the bar's local frame, global space and a shell's local plane. Force
 * methods read the bar result for a load combination from the unit of work and split it into an
 * axial vector and a shear line load at each end, with the end element receiving the negated value
 * of the start. Weight is passed on as point loads or as line loads spread along the part of the
 * bar inside a wall. Design values are delegated to IAnchorageDesignValues, which receives this
 * instance, so Truss and both end guids must be set before those calls.
 */
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.LineLoad;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.Models.Dimension;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.FEMResult;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Loads;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Slabs;
using Domain.Models.Dimension.Support;
using Domain.Services.Bar.Anchorage;
using Domain.Services.Element;
using Domain.UnitOfWork;
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.Services.Bars.Anchorage
{
    /// <summary>
    /// Holds no results of its own; every force query reads the repositories again, so values
    /// follow whatever the unit of work holds at call time.
    /// </summary>
    public class Anchorage : IAnchorage
    {
        /// <summary>
        /// Repository access for bar results, load cases and point supports.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Resolves connected element guids to FEM shell and slab elements.
        /// </summary>
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        /// <summary>
        /// Receives this instance for every design value request.
        /// </summary>
        private readonly IAnchorageDesignValues anchorageDesignValues;

        /// <summary>
        ///     Get or set the truss.
        /// </summary>
        public IElementDefinition<IBarMark> Truss { get; set; }

        /// <summary>
        ///     Get or set the guid to the element the bar starts in.
        /// </summary>
        public Guid StartConnectedElementGuid { get; set; }

        /// <summary>
        ///     Get or set the guid to the element the bar ends in.
        /// </summary>
        public Guid EndConnectedElementGuid { get; set; }

        /// <summary>
        ///     Create a bar anchorage.
        /// </summary>
        public Anchorage(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService,
            IAnchorageDesignValues anchorageDesignValues)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.anchorageDesignValues = anchorageDesignValues;
        }

        /// <summary>
        ///     Returns the position of the rebar/anchorage intersecting the shell on the shells local coordinate system.
        ///     <paramref name="shell" />
        /// </summary>
        public Point2D FindRebarAnchorageIntersectionPointBetweenShellOnShellsLocalCoordinateSystem(
            IElementDefinition<ICoverMark> shell)
        {
            // The bar endpoints are projected into the shell's 2D plane so they can be tested
            // against the shell outline.
            var barLineSegment = BarsLineSegmentOnShellsLocalCoordinateSystem(shell.Element);
            Point2D outside = null;
            if (!shell.Mark.Geometry.IsPointInside(barLineSegment.Point1))
            {
                outside = barLineSegment.Point1;
            }

            if (!shell.Mark.Geometry.IsPointInside(barLineSegment.Point2))
            {
                outside = barLineSegment.Point2;
            }

            // When both endpoints lie inside the shell outline the bar does not leave the shell,
            // so there is no crossing to report and null is returned.
            if (outside == null)
            {
                return null;
            }

            // Null is also returned when the outline reports no intersections with the bar
            // segment.
            Point2D intersection = null;
            var minDistance = double.MaxValue;
            foreach (var lineSegmentIntersection in shell.Mark.Geometry.GetLineSegmentIntersections(barLineSegment))
            {
                if (intersection == null)
                {
                    intersection = lineSegmentIntersection;
                }

                var distance = lineSegmentIntersection.DistanceToPoint(intersection);
                if (distance >= minDistance)
                {
                    continue;
                }

                minDistance = distance;
                intersection = lineSegmentIntersection;
            }

            return intersection;
        }

        /// <summary>
        ///     Returns the direction of the anchorage in the given end.
        /// </summary>
        public Point3D Direction(bool startPoint)
        {
            // The bar edge is taken to global space with the bar's quaternion and placement; only
            // the first two transformed points are used.
            var locationInGlobal =
                Truss.Mark.Edge.TransformLocalToGlobal(Truss.Element.Quaternion, Truss.Element.Placement).ToList();

            // The two points are passed in swapped order for the end, and the result is normalised
            // to unit length.
            return (startPoint
                    ? new Point3D(locationInGlobal[0], locationInGlobal[1])
                    : new Point3D(locationInGlobal[1], locationInGlobal[0]))
                .ConvertToUnitVector();
        }

        /// <summary>
        ///     Get the anchorage lineSegment3D.
        /// </summary>
        public LineSegment3D GetLineSegment3D()
        {
            // Both edge endpoints are mapped from the bar's local frame to global space, giving
            // the segment the other geometry checks compare against.
            var edge = Truss.Mark.Edge.GetLineSegment();
            return LineSegment3D.NewLineSegment()
                .Point1(edge.Point1.TransformLocalToGlobal(Truss.Element.Quaternion, Truss.Element.Placement))
                .Point2(edge.Point2.TransformLocalToGlobal(Truss.Element.Quaternion, Truss.Element.Placement));
        }


        /// <summary>
        ///     Returns the force given loadCombination.
        /// </summary>
        public Forces3D GetForceToElementAroundOrigo(Guid elementGuid, Guid loadCombinationGuid)
        {
            var origo = new Point3D();

            // Without a result for this combination the normal force lookup below would throw on
            // First, so a zero force set is returned instead.
            if (unitOfWork.BarResultRepository.GetAllResultOnElement(Truss.Element.Guid)
                .All(x => x.LoadCombinationGuid != loadCombinationGuid))
            {
                return new Forces3D();
            }

            var normalForce = GetNormalForceTransferToElement(elementGuid, loadCombinationGuid);
            var shear = GetShearTransferToElement(elementGuid, loadCombinationGuid);

            // The normal force is deep copied before Add because Add changes the point it is
            // called on, and the original normal vector is still needed for the cross product. The
            // moment is the shear moment about the origin plus the negated perpendicular vector
            // from the origin to the bar line crossed with the normal force.
            var resultantForce = new Forces3D(normalForce.DeepCopy().Add(shear.GetResultantVector()),
                shear.GetMomentAroundPoint(origo).Add(GetLineSegment3D().Get3DLine().PerpendicularVectorFromPointToLine(origo)
                    .Scale(-1)
                    .CrossProduct(normalForce)));
            return resultantForce;
        }

        /// <summary>
        ///     Return true if the bar is connected to the shell.
        /// </summary>
        public bool IsConnectedToShell(Guid elementGuid)
        {
            // Passing Guid.Empty returns true whenever either end is unconnected, since
            // unconnected ends hold Guid.Empty.
            if (StartConnectedElementGuid == elementGuid)
            {
                return true;
            }

            if (EndConnectedElementGuid == elementGuid)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Return true if the anchorage is connected to the point.
        /// </summary>
        public bool IsConnectedToPoint(Point3D point)
        {
            var lineSegment = GetLineSegment3D();
            // Compares against the global endpoints with Equals, so a point only slightly off an
            // endpoint gives false.
            if (point.Equals(lineSegment.Point1))
            {
                return true;
            }

            if (point.Equals(lineSegment.Point2))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Return true if the anchorage is connected to the element both ends.
        /// </summary>
        public bool IsConnectedInBothEnds(IEnumerable<Guid> elementGuid)
        {
            // ToDictionary throws if the input repeats a guid. An unconnected end matches only
            // when Guid.Empty is in the input.
            var dictionary = elementGuid.ToDictionary(x => x, x => x);
            if (!dictionary.ContainsKey(StartConnectedElementGuid))
            {
                return false;
            }

            if (!dictionary.ContainsKey(EndConnectedElementGuid))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Returns the anchorage design force compression.
        /// </summary>
        public double GetDesignCompressionForce(Guid loadCombinationGuid)
        {
            return anchorageDesignValues.GetDesignCompressionForce(this, loadCombinationGuid);
        }

        /// <summary>
        ///     Returns the anchorage design force tension.
        /// </summary>
        public double GetDesignTensionForce(Guid loadCombinationGuid)
        {
            return anchorageDesignValues.GetDesignTensionForce(this, loadCombinationGuid);
        }

        /// <summary>
        ///     Returns the anchorage design force shear.
        /// </summary>
        public double GetDesignShearForce(Guid loadCombinationGuid)
        {
            return anchorageDesignValues.GetDesignShear(this, loadCombinationGuid);
        }

        /// <summary>
        ///     Returns the friction coefficient, used in determining the relative displacement and force.
        /// </summary>
        public double GetFrictionCoefficient()
        {
            return anchorageDesignValues.GetFrictionCoefficient(this);
        }

        public Point3D GetNormalForceStart(Guid loadCombinationGuid)
        {
            // Force the start element receives; the axial sign is as computed in
            // GetNormalForceTransferToElement.
            return GetNormalForceTransferToElement(StartConnectedElementGuid, loadCombinationGuid);
        }

        public Point3D GetNormalForceEnd(Guid loadCombinationGuid)
        {
            // Same as the start case, but returns the negated vector from that method.
            return GetNormalForceTransferToElement(EndConnectedElementGuid, loadCombinationGuid);
        }


        /// <summary>
        ///     Normal force at the elements end of the normal force.
        /// </summary>
        public Point3D GetNormalForceTransferToElement(Guid elementGuid, Guid loadCombinationGuid)
        {
            // An unconnected end carries no force, so a zero vector is returned without reading
            // results.
            if (elementGuid == Guid.Empty)
            {
                return new Point3D();
            }

            // First throws when the bar has no result for this combination;
            // GetForceToElementAroundOrigo checks for that before calling.
            var result =
                unitOfWork.BarResultRepository.GetAllResultOnElement(Truss.Element.Guid)
                    .First(x => x.LoadCombinationGuid == loadCombinationGuid);

            // Only the first ForceX value is used as the axial force.
            var normalForce = result.GetForceValues(ForceType.ForceX).First();
            // The start element receives the bar's left vector scaled by the axial force and the
            // end element the opposite, so both ends balance. Example: an axial value of 5 gives
            // left·5 at the start and left·(-5) at the end. If both guids are equal, the start
            // branch wins.
            if (StartConnectedElementGuid == elementGuid)
            {
                return Truss.Element.Quaternion.GetLeftVector().Scale(normalForce);
            }

            if (EndConnectedElementGuid == elementGuid)
            {
                return Truss.Element.Quaternion.GetLeftVector().Scale(-normalForce);
            }

            // An element that is neither end receives nothing.
            return new Point3D();
        }

        /// <summary>
        ///     Returns the shear force at the anchorage.
        /// </summary>
        public ILineLoad3D GetShearStart(Guid loadCombinationGuid)
        {
            return GetShear(loadCombinationGuid, StartConnectedElementGuid);
        }

        /// <summary>
        ///     Returns position of the shell intersection point with the anchorage.
        /// </summary>
        public Point3D GetShellIntersectionPoint()
        {
            // Prefers the start element and falls back to the end element when the start is
            // unconnected.
            return StartConnectedElementGuid != Guid.Empty
                ? GetIntersectionPoint(StartConnectedElementGuid)
                : GetIntersectionPoint(EndConnectedElementGuid);
        }

        /// <summary>
        /// Finds where the bar crosses the outline of the given shell, working in that shell's
        /// local frame and returning the point in global space.
        /// </summary>
        private Point3D GetIntersectionPoint(Guid elementGuid)
        {
            var shell = elementJoinedMarkService.GetFEMShellElement(elementGuid);
            var barLocalLineSegment = shell.TransformGlobalToLocal(Truss.GetBarLineSegment3D());
            // For the start element the ray is built with Point2LineRay and for the end element
            // with Point1LineRay; the chosen intersection is the one GetClosestPointToStart
            // reports as nearest that ray's start.
            var barLocalRayLine = elementGuid == StartConnectedElementGuid
                ? barLocalLineSegment.Point2LineRay()
                : barLocalLineSegment.Point1LineRay();
            var intersections = shell.Mark.Geometry.GetLineSegmentIntersections(barLocalLineSegment);

            var closestPoint = barLocalRayLine.GetClosestPointToStart(intersections);
            return shell.TransformLocalToGlobal(closestPoint);
        }

        /// <summary>
        ///     Returns the shear force at the anchorage end.
        /// </summary>
        public ILineLoad3D GetShearEnd(Guid loadCombinationGuid)
        {
            return GetShear(loadCombinationGuid, EndConnectedElementGuid);
        }

        /// <summary>
        ///     Get true if the anchorage contains any force.
        /// </summary>
        public bool AnyForce(Guid loadCombinationGuid)
        {
            // The shear check comes first; the normal lookup after it throws when there is no
            // result for the combination, unless both ends are unconnected. Both checks use 0.1 as
            // the threshold for a nonzero force.
            if (GetShear(loadCombinationGuid).GetLength() > 0.1)
            {
                return true;
            }

            // When the start is unconnected the end is used; with both ends unconnected the end
            // lookup returns a zero vector.
            var normal = StartConnectedElementGuid != Guid.Empty
                ? GetNormalForceStart(loadCombinationGuid)
                : GetNormalForceEnd(loadCombinationGuid);
            if (normal.GetLength() > 0.1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Returns the shear force at the elements end of the anchorage.
        /// </summary>
        public ILineLoad3D GetShearTransferToElement(Guid elementGuid, Guid loadCombinationGuid)
        {
            if (StartConnectedElementGuid == elementGuid)
            {
                return GetShearStart(loadCombinationGuid);
            }

            if (EndConnectedElementGuid == elementGuid)
            {
                return GetShearEnd(loadCombinationGuid);
            }

            // An element that is neither end gets the zero-valued placeholder line load from
            // GetShear.
            return GetShear(loadCombinationGuid, Guid.Empty);
        }

        /// <summary>
        ///     Return the weight of the half part of the bar.
        /// </summary>
        public IEnumerable<IPointLoad> GetWeightToConnectedElements()
        {
            // Each connected end gets half the bar weight for every self-weight load case,
            // pointing down along -Z at that end's point. Example: a weight of 10 with two
            // self-weight cases and only the start connected gives two point loads of 5, and the
            // other half is not passed on.
            var pointLoads = new List<IPointLoad>();
            var load = Truss.GetWeight() / 2;
            var point = Truss.GetBarLineSegment3D();

            if (StartConnectedElementGuid != Guid.Empty)
            {
                foreach (var loadCase in unitOfWork.LoadCaseRepository.GetAll().Where(x => x.SelfWeight))
                {
                    pointLoads.Add(new PointLoad
                    {
                        AssignedToElementGuid = StartConnectedElementGuid,
                        Direction = new Point3D(0, 0, -1),
                        Value = load,
                        LoadCaseGuid = loadCase.Guid,
                        LoadType = LoadType.Force,
                        Placement = point.Point1
                    });
                }
            }

            if (EndConnectedElementGuid != Guid.Empty)
            {
                foreach (var loadCase in unitOfWork.LoadCaseRepository.GetAll().Where(x => x.SelfWeight))
                {
                    pointLoads.Add(new PointLoad
                    {
                        AssignedToElementGuid = EndConnectedElementGuid,
                        Direction = new Point3D(0, 0, -1),
                        Value = load,
                        LoadCaseGuid = loadCase.Guid,
                        LoadType = LoadType.Force,
                        Placement = point.Point2
                    });
                }
            }

            return pointLoads;
        }

        /// <summary>
        /// Spreads half the bar weight, times the partial factor, as a uniform downward line load
        /// along the part of the bar between the wall crossing and the bar's centre point.
        /// </summary>
        [CanBeNull]
        public ILineLoad3D DeadLoad(IElementDefinition<ICoverMark> wall, double selfWeightPartialFactor,
            Guid loadCombinationGuid)
        {
            // Without a crossing of the wall outline there is no length to load, so null is
            // returned.
            var intersection = FindRebarAnchorageIntersectionPointBetweenShellOnShellsLocalCoordinateSystem(wall);
            if (intersection == null)
            {
                return null;
            }

            var intersectionGlobal = wall.Element.Get3DLocation(intersection);
            // The bar placement is used as the centre point when it lies on the wall; otherwise
            // the second edge point, taken to global space, is used.
            var centerPoint = wall.IsPointOnElement(Truss.Element.Placement)
                ? Truss.Element.Placement
                : Truss.Element.Get3DLocation(Truss.Mark.Edge.Points[1]);

            var length = LineSegment3D.NewLineSegment().Point1(intersectionGlobal).Point2(centerPoint).GetLength();
            // Dividing half the weight by the loaded length makes the line load total half the
            // weight times the factor. Example: weight 8, length 2, factor 1.35 gives 8/2/2·1.35 =
            // 2.7 per unit length, and 2.7·2 = 5.4 = 4·1.35.
            var load = Truss.GetWeight() / 2 / length * selfWeightPartialFactor;

            var lineLoad = new LineLoad3D
            {
                Guid = Guid.NewGuid(),
                AssignedToElementGuid = Truss.Element.Guid,
                Direction = new Point3D(0, 0, -1),
                Start = centerPoint,
                End = intersectionGlobal,
                LoadType = LoadType.Force,
                StartValue = load,
                EndValue = load,
                Comment = Truss.Element.Name + " dead load",
                LoadCaseGuid = loadCombinationGuid
            };
            return lineLoad;
        }

        /// <summary>
        /// Builds the unfactored dead loads for each slab among the two end elements, one per
        /// self-weight load case.
        /// </summary>
        public IEnumerable<ILineLoad3D> DeadLoads()
        {
            var ret = new List<ILineLoad3D>();
            foreach (var wall in elementJoinedMarkService.GetSlabElements(new List<Guid>
            {
                StartConnectedElementGuid, EndConnectedElementGuid
            }))
            {
                foreach (var loadCase in unitOfWork.LoadCaseRepository.GetAll().Where(x => x.SelfWeight))
                {
                    // A factor of 1 is passed, and the load case guid fills the parameter named
                    // for a load combination.
                    var deadLoad = DeadLoad(wall, 1, loadCase.Guid);
                    if (deadLoad != null)
                    {
                        ret.Add(deadLoad);
                        // The load is created on the bar and then reassigned to the wall; the list
                        // holds the same object, so the change shows in the returned list.
                        deadLoad.AssignedToElementGuid = wall.Element.Guid;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        ///     Returns the shear force at the specified element end of the anchorage.
        /// </summary>
        private ILineLoad3D GetShear(Guid loadCombinationGuid, Guid elementGuid)
        {
            var shear = GetShear(loadCombinationGuid);
            // A zero-valued placeholder along +X is returned when the shear is below 0.01, when no
            // element is given, or when both ends share one guid (including both unconnected), so
            // callers always get a line load and never null.
            if (shear.GetLength() < 0.01 || elementGuid == Guid.Empty || StartConnectedElementGuid == EndConnectedElementGuid)
            {
                const double length = 0.2;
                var lineLoadEmpty = new LineLoad3D
                {
                    Guid = Guid.NewGuid(),
                    Direction = new Point3D(1, 0, 0),
                    Start = new Point3D(),
                    End = new Point3D(length, 0, 0),
                    StartValue = 0,
                    EndValue = 0,
                    LoadCaseGuid = loadCombinationGuid,
                    LoadType = LoadType.Force
                };
                return lineLoadEmpty;
            }

            // Starting width, in model units, of the segment the shear is spread over.
            var length2 = 0.4;
            // This crossing is taken on the panel given by elementGuid.
            var intersection = GetIntersectionPoint(elementGuid);
            var shell = elementJoinedMarkService.GetFEMShellElement(elementGuid);
            // The cross product of the shell's forward vector and the bar's left vector gives the
            // direction across which the shear is spread at the crossing.
            var shellDirection = shell.Element.Quaternion.GetForwardVector()
                .CrossProduct(Truss.Element.Quaternion.GetLeftVector());
            // A segment of the starting width is centred on the crossing along that direction.
            var start1 = intersection.DeepCopy().Add(shellDirection.DeepCopy().Scale(-length2 / 2));
            var end1 = intersection.DeepCopy().Add(shellDirection.DeepCopy().Scale(length2 / 2));
            var lineSegment3D = LineSegment3D.NewLineSegment().Point1(start1)
                .Point2(end1);

            // Each point where this segment meets the shell shrinks the width to twice that
            // point's distance from the crossing, so the segment stays centred and ends at the
            // nearest such point. Example: a point 0.15 away gives a width of 0.3.
            foreach (var collision in shell.GetIntersectingPoints(lineSegment3D,
                Math.Pow(10, -6)))
            {
                length2 = Math.Min(length2, intersection.DistanceToPoint(collision) * 2);
            }
            // The segment is rebuilt with the reduced width before the load is placed on it.
            start1 = intersection.DeepCopy().Add(shellDirection.DeepCopy().Scale(-length2 / 2));
            end1 = intersection.DeepCopy().Add(shellDirection.DeepCopy().Scale(length2 / 2));
            lineSegment3D = LineSegment3D.NewLineSegment().Point1(start1)
                .Point2(end1);

            // The end element gets the negated shear, matching the opposite signs used for the
            // normal force. Scale changes the vector itself, which here is a fresh value from
            // GetShear.
            if (elementGuid == EndConnectedElementGuid)
            {
                shear.Scale(-1);
            }

            // The shear component along the segment divided by the width gives a uniform intensity
            // whose total over the segment equals that component. Example: a component of 3 over a
            // width of 0.3 gives 10 per unit length.
            var lengthLineLoad = shear.DotProduct(lineSegment3D.GetDirection()) / length2;

            var lineLoad = new LineLoad3D
            {
                Guid = Guid.NewGuid(),
                AssignedToElementGuid = Truss.Element.Guid,
                Comment = "Shear " + Truss.Element.Name,
                Direction = lineSegment3D.GetDirection(),
                Start = lineSegment3D.Point1,
                End = lineSegment3D.Point2,
                StartValue = lengthLineLoad,
                EndValue = lengthLineLoad,
                LoadCaseGuid = loadCombinationGuid,
                LoadType = LoadType.Force
            };
            return lineLoad;
        }

        public double GetPartialCoefficient(Guid loadCombinationGuid)
        {
            return anchorageDesignValues.GetPartialCoefficient(this, loadCombinationGuid);
        }

        public double GetCharacteristicYieldStrength()
        {
            return anchorageDesignValues.GetCharacteristicYieldStrength(this);
        }

        public double GetYieldStrength(Guid loadCombinationGuid)
        {
            return anchorageDesignValues.GetYieldStrength(this, loadCombinationGuid);
        }

        /// <summary>
        ///     Returns if the element is two way.
        /// </summary>
        public bool IsTwoWay()
        {
            if (StartConnectedElementGuid == Guid.Empty)
            {
                return false;
            }

            if (EndConnectedElementGuid == Guid.Empty)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Returns the bars lineSegment on the shells local coordinate system.
        /// </summary>
        private LineSegment2D BarsLineSegmentOnShellsLocalCoordinateSystem(IElement shell)
        {
            // Returns null when the transformed edge has fewer than two points.
            var barLocationInGlobal =
                Truss.Mark.Edge.TransformLocalToGlobal(Truss.Element.Quaternion, Truss.Element.Placement).ToList();
            if (barLocationInGlobal.Count < 2)
            {
                return null;
            }

            // Each global point is projected into the shell plane with the shell's quaternion and
            // then shifted by the shell's 2D placement, giving coordinates relative to the shell.
            var start = barLocationInGlobal[0].TransformToPoint2D(shell.Quaternion)
                .Subtract(shell.GetPlacement2D());
            var end = barLocationInGlobal[1].TransformToPoint2D(shell.Quaternion)
                .Subtract(shell.GetPlacement2D());
            return LineSegment2D.NewLineSegment().Point1(start).Point2(end);
        }

        /// <summary>
        ///     Returns an exact copy of this anchorage.
        /// </summary>
        public IAnchorage DeepCopy()
        {
            // Shares the injected services but deep copies Truss, so changing the copy's geometry
            // leaves this instance unchanged.
            return new Anchorage(unitOfWork, elementJoinedMarkService, anchorageDesignValues)
            {
                StartConnectedElementGuid = StartConnectedElementGuid,
                EndConnectedElementGuid = EndConnectedElementGuid,
                Truss = Truss.DeepCopy()
            };
        }
        /// <summary>
        /// MemberwiseClone shares the same Truss object, so changes made through either copy's
        /// Truss show in both.
        /// </summary>
        public IAnchorage ShallowCopy()
        {
            return (IAnchorage)MemberwiseClone();
        }

        /// <summary>
        ///     Returns a 3D boundingBox of this anchorage.
        /// </summary>
        public BoundingBox3D GetBoundingBox3D()
        {
            return GetLineSegment3D().GetBoundingBox3D();
        }

        /// <summary>
        /// Checks that the bar is anchored cleanly for plastic optimisation: every unconnected end
        /// must rest on a point support, the two ends must be different elements, and the shells
        /// must meet the bar line the expected number of times.
        /// </summary>
        public bool IsAnchorageValidPlasticOptimization()
        {
            //If it is connected to a support it is also inside the wall.
            var line = Truss.GetBarLineSegment3D();
            if (StartConnectedElementGuid == Guid.Empty && !IsConnectedToSupport(line.Point1))
            {
                return false;
            }

            if (EndConnectedElementGuid == Guid.Empty && !IsConnectedToSupport(line.Point2))
            {
                return false;
            }

            // Equal guids cover a bar anchored twice in one element and a bar with both ends
            // unconnected.
            if (StartConnectedElementGuid == EndConnectedElementGuid)
            {
                return false;
            }

            // Tolerance passed to the shell intersection checks below.
            var tolerance = Math.Pow(10, -6);
            if (StartConnectedElementGuid == Guid.Empty)
            {
                // With one end on a support, exactly one FEM shell in the model may meet the bar
                // line; the bounding box test first drops shells that cannot meet it before the
                // costlier point check.
                return elementJoinedMarkService.GetFEMShellElements().Where(x =>
                        x.GetBoundingBox3D().IsIntersecting(line))
                        .Where(x => x.GetIntersectingPoints(line, tolerance).Any())
                    .Count() == 1;
            }

            if (EndConnectedElementGuid == Guid.Empty)
            {
                return elementJoinedMarkService.GetFEMShellElements().Where(x =>
                        x.GetBoundingBox3D().IsIntersecting(line))
                        .Where(x => x.GetIntersectingPoints(line, tolerance).Any())
                        .Count() == 1;
            }

            var anchorageStart = elementJoinedMarkService.GetFEMShellElement(StartConnectedElementGuid);
            var anchorageEnd = elementJoinedMarkService.GetFEMShellElement(EndConnectedElementGuid);


            // With both ends connected, each end shell must meet the bar line at exactly one
            // point.
            if (anchorageStart.GetIntersectingPoints(line, tolerance).ToList().Count != 1)
            {
                return false;
            }

            var collisionAtEnd = anchorageEnd.GetIntersectingPoints(line, tolerance).ToList();
            if (collisionAtEnd.Count != 1)
            {
                return false;
            }

            if (collisionAtEnd[0].Equals(collisionAtEnd[0], tolerance))
            {
                return true;
            }

            return false;
        }

        private bool IsConnectedToSupport(Point3D point)
        {
            // A support counts only when the repository returns one at exactly this location.
            return unitOfWork.PointSupportRepository.GetAtLocation(point).Any();
        }

        /// <summary>
        /// Returns the bar's shear as a global vector, or a zero vector when there is no result for
        /// the combination.
        /// </summary>
        private Point3D GetShear(Guid loadCombinationGuid)
        {
            var result =
                unitOfWork.BarResultRepository.GetAllResultOnElement(Truss.Element.Guid)
                    .FirstOrDefault(
                        x => x.LoadCombinationGuid == loadCombinationGuid);
            if (result == null)
            {
                return new Point3D();
            }

            var up = Truss.Element.Quaternion.GetUpVector();
            var forward = Truss.Element.Quaternion.GetForwardVector();
            var point = new Point3D();

            // Every ForceY value is added along the bar's up vector and every ForceZ value along
            // its forward vector; the unit vectors are deep copied because Scale changes the
            // vector it is called on. Example: ForceY values 2 and -1 add up·1.
            foreach (var yValue in result.GetForceValues(ForceType.ForceY))
            {
                point.Add(up.DeepCopy().Scale(yValue));
            }

            foreach (var zValue in result.GetForceValues(ForceType.ForceZ))
            {
                point.Add(forward.DeepCopy().Scale(zValue));
            }

            return point;
        }
    }
}
