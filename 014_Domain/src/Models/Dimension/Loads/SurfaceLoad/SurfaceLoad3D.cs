/*
 * Holds one surface load lying on a plane in 3D. Its 2D outline (Geometry) sits in a local frame
 * placed by Placement and Quaternion, and its intensity varies over that outline as the Z of
 * LocalLoadIntensityPlane, acting along Direction. Resultant, centroid, moment and extreme
 * intensities are derived from the outline and the intensity plane through Volume and through
 * sampling edge points. Boolean operations move both outlines into a 2D frame shared by all loads
 * on the same plane (GetGlobalGeometry), combine them there, and subtract the load's 2D placement
 * offset to bring each piece back into its local frame. Rotate, RotateToNewElementLocation and
 * ScaleForce change this instance and return it, while the Boolean operations return deep copies
 * with new Guids.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.Enum;
using Common.FileManagement;
using Common.Geometry;
using Common.Geometry.Builder.Arc;
using Common.Geometry.Builder.Common;
using Common.Geometry.Builder.Line;
using Common.Geometry.Builder.Plane;
using Common.Geometry.EqualityComparer;
using Common.Interfaces;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Common.Interfaces.Math;
using Common.Services;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Loads.SurfaceLoad;
using Domain.Interfaces;
using Domain.Mathematics.Volume;
using Domain.Models.Dimension.GeometryParts;

namespace Domain.Models.Dimension.Loads.SurfaceLoad
{
    public class SurfaceLoad3D : ISurfaceLoad3D, IDto<SurfaceLoadDto>
    {
        public SurfaceLoad3D()
        {
        }

        /// <summary>
        /// Copies every DTO field except the geometry, which is rebuilt through the Geometry
        /// constructor. CoverOriginatedGuid is not read from the DTO.
        /// </summary>
        public SurfaceLoad3D(SurfaceLoadDto dto)
        {
            Guid                    = dto.Guid;
            LoadCaseGuid            = dto.LoadCaseGuid;
            AssignedToElementGuid   = dto.AssignedToElementGuid;
            LoadType                = dto.LoadType;
            Geometry                = new Geometry(dto.Geometry);
            Direction               = dto.Direction;
            Placement               = dto.Placement;
            Quaternion              = dto.Quaternion;
            LocalLoadIntensityPlane = dto.LocalLoadIntensityPlane;
            Comment                 = dto.Comment;
        }

        #region Properties

        public Guid                Guid                    { get; set; }
        public Guid                LoadCaseGuid            { get; set; }
        public Guid                CoverOriginatedGuid     { get; set; }
        public Guid                AssignedToElementGuid   { get; set; }
        public LoadType            LoadType                { get; set; }
        public IGeometry           Geometry                { get; set; }
        public Point3D             Direction               { get; set; }
        public Plane               LocalLoadIntensityPlane { get; set; }
        public Point3D             Placement               { get; set; }
        public Quaternion          Quaternion              { get; set; }
        public string              Comment                 { get; set; }

        #endregion

        #region Logic

        /// <summary>
        /// Builds one text table for all given loads. The columns are chosen once from this
        /// instance's IsForceConstant and not per row, so a receiver with a level intensity gives
        /// every row a single "Load" average, and a sloped receiver gives every row maximum and
        /// minimum columns.
        /// </summary>
        public string GetStringTable(IEnumerable<ISurfaceLoad3D> elements)
        {
            var tableStringBuilder = new TableStringBuilder<ISurfaceLoad3D>();

            tableStringBuilder.AddColumn("Guid",        surfaceLoad => surfaceLoad.Guid.ToString());
            tableStringBuilder.AddColumn("Assigned to", surfaceLoad => surfaceLoad.AssignedToElementGuid.ToString());
            if (IsForceConstant())
                tableStringBuilder.AddColumn("Load", surfaceLoad =>
                                                                  surfaceLoad.GetAverage()
                                                                             .ToString(CultureInfo.InvariantCulture));
            else
            {
                tableStringBuilder.AddColumn("Maximum Load", surfaceLoad =>
                                                                  surfaceLoad.GetMaximum()
                                                                             .ToString(CultureInfo.InvariantCulture));
                tableStringBuilder.AddColumn("Minimum Load", surfaceLoad =>
                                                                  surfaceLoad.GetMinimum()
                                                                             .ToString(CultureInfo.InvariantCulture));
            }

            tableStringBuilder.AddColumn("Direction", 
                                         surfaceLoad => surfaceLoad.Direction.GetStringMessage());

            // The sequence is materialised with ToList before the builder reads it.
            return tableStringBuilder.CreateString(elements.ToList());
        }

        /// <summary>
        /// For force loads this returns r × F, where r is the lever arm built from momentAround and
        /// the global resultant location, and F is GetResultantVector. For a load typed as Moment,
        /// the scalar resultant is returned as the X component with Y and Z set to zero.
        /// </summary>
        public Point3D GetMomentAroundPoint(Point3D momentAround)
        {
            if (LoadType == LoadType.Moment)
                return new Point3D(GetResultant(), 0, 0);

            return new Point3D(momentAround, GetResultantLocation()).CrossProduct(GetResultantVector());
        }

        /// <summary>
        /// Field-by-field comparison. Guids, load type, placement, rotation, intensity plane and
        /// comment must match as their own equality defines it, and Direction only needs to agree
        /// to 6 decimals.
        /// </summary>
        public bool Equals(ISurfaceLoad3D other)
        {
            if (other == null)
                return false;

            if (Guid                    != other.Guid)                    return false;
            if (LoadCaseGuid            != other.LoadCaseGuid)            return false;
            if (AssignedToElementGuid   != other.AssignedToElementGuid)   return false;
            if (LoadType                != other.LoadType)                return false;
            if (Placement               != other.Placement)               return false;
            if (Quaternion              != other.Quaternion)              return false;
            // Relies on Plane's own Equals. Intersection uses this method to detect a load merged
            // with itself.
            if (!LocalLoadIntensityPlane.Equals(other.LocalLoadIntensityPlane)) return false;
            if (!string.Equals(Comment, other.Comment))                         return false;
            if (!Direction.Equals(other.Direction, 6))                          return false;

            return true;
        }

        /// <summary>
        /// Tests whether the load's carrying plane, built from Placement and the forward axis of
        /// Quaternion, equals the given plane.
        /// </summary>
        public bool IsOnPlane(Plane plane)
        {
            return GetPlane().Equals(plane);
        }

        public bool IsOnPlane(Plane plane, int decimalTolerance)
        {
            return GetPlane().Equals(plane, decimalTolerance);
        }

        /// <summary>
        /// Takes the 2D box of the outer outline in local coordinates and maps it to 3D through
        /// Quaternion and Placement. The result comes from the box's transformed extent rather than
        /// from the outline points themselves.
        /// </summary>
        public BoundingBox3D GetBoundingBox3D()
        {
            var globalMaximumPoint = Geometry.OuterGeometry.GetBoundingBox2D().MaximumPoint;
            var globalMinimumPoint = Geometry.OuterGeometry.GetBoundingBox2D().MinimumPoint;

            return new BoundingBox2D(globalMinimumPoint, globalMaximumPoint).TransformLocalToGlobal(
                  Quaternion, Placement);
        }

        public bool IsInAnyLoadCase(IEnumerable<Guid> loadCaseGuids)
        {
            return loadCaseGuids.Contains(LoadCaseGuid);
        }

        /// <summary>
        /// Direction is copied before it is normalised, so the load's own Direction keeps its
        /// length. Example: a Direction of (0,0,-2) and a resultant of 10 give (0,0,-10).
        /// </summary>
        public Point3D GetResultantVector()
        {
            return Direction.DeepCopy().ConvertToUnitVector().Scale(GetResultant());
        }

        /// <summary>
        /// Moves the load with its host element. The Placement is taken out of the old element
        /// frame (subtract the old location, undo the old rotation) and put into the new one (apply
        /// the new rotation, add the new location). Quaternion and Direction get the same change of
        /// rotation.
        /// </summary>
        public ISurfaceLoad3D RotateToNewElementLocation(Point3D    previouslyLocation,
                                                         Quaternion previouslyRotation,
                                                         Point3D    newLocation,
                                                         Quaternion newRotation)
        {
            // The inverse is taken on a copy so that previouslyRotation, which belongs to the
            // caller, is not changed.
            var directionOfRotation = previouslyRotation.DeepCopy().Inverse();
            Quaternion.Multiply(directionOfRotation).Multiply(newRotation);

            // The chain's result is not assigned back to Placement. Direction below is handled the
            // same way, and both are left to the in-place behaviour of Point3D.
            Placement
                .Subtract(previouslyLocation)
                .Rotate(directionOfRotation)
                .Rotate(newRotation)
                .Add(newLocation);

            Direction
                .Rotate(directionOfRotation)
                .Rotate(newRotation);

            return this;
        }

        /// <summary>
        /// Returns a copy whose intensities are scaled by the dot product of the current Direction
        /// and the target direction, and which points along that direction. Neither vector is
        /// normalised here, so lengths other than one enter the factor. With unit vectors (0,0,-1)
        /// and (0,0,1) the factor is -1 and every intensity changes sign.
        /// </summary>
        public ISurfaceLoad3D GetForceInDirection(Point3D direction)
        {
            var newLoad = DeepCopy();
            newLoad.ScaleForce(Direction.DotProduct(direction));
            newLoad.Direction = direction.DeepCopy();
            return newLoad;
        }

        public ISurfaceLoad3D Rotate(Quaternion quaternion)
        {
            // Same turn as RotateToNewElementLocation from the identity rotation at the origin.
            Quaternion.Multiply(quaternion);
            // Placement is rotated about the origin, so the load moves around the origin as well
            // as turning.
            Placement.Rotate(quaternion);
            Direction.Rotate(quaternion);
            return this;
        }

        /// <summary>
        /// Multiplies every intensity over the outline by scale while keeping the outline
        /// unchanged.
        /// </summary>
        public ISurfaceLoad3D ScaleForce(double scale)
        {
            if (IsForceConstant())
            {
                // In the level case IsForceConstant has just shown the normal to be (0,0,1) to 6
                // decimals. The offset added to the plane's point therefore lies along Z and only
                // shifts the constant intensity.
                LocalLoadIntensityPlane.Point.Add(LocalLoadIntensityPlane
                                                 .NormalVector3D.DeepCopy()
                                                 .ConvertToUnitVector()
                                                 .Scale(scale - 1)
                                                 .ScaleByPoint(LocalLoadIntensityPlane.Point));
                return this;
            }

            // In the sloped case three points are used: the plane's point and two points one unit
            // away along the plane's left and up axes. Their intensities are multiplied by scale,
            // and the new plane is fitted through them. Because the plane is linear, this scales
            // the whole field. Example: intensities 2, 3 and 4 with scale 0.5 become 1, 1.5 and 2.
            var point1 = LocalLoadIntensityPlane.Point.DeepCopy();
            var point2 = point1.DeepCopy().Add(LocalLoadIntensityPlane.GetQuaternion().GetLeftVector()
                                                   .ConvertToUnitVector());
            var point3 = point1.DeepCopy().Add(LocalLoadIntensityPlane.GetQuaternion().GetUpVector()
                                                       .ConvertToUnitVector());

            point1.Z = LocalLoadIntensityPlane.GetZ(point1) * scale;
            point2.Z = LocalLoadIntensityPlane.GetZ(point2) * scale;
            point3.Z = LocalLoadIntensityPlane.GetZ(point3) * scale;

            LocalLoadIntensityPlane = Plane.NewPlane().Point1(point1).Point2(point2).Point3(point3);

            return this;
        }

        public bool AnyLoad()
        {
            return AnyLoad(6);
        }

        /// <summary>
        /// The threshold is 10 to the power of minus decimals. With the default of 6, a resultant
        /// whose absolute value is at most 1e-6 counts as no load.
        /// </summary>
        public bool AnyLoad(int decimals)
        {
            return GetResultantAbsolute() > System.Math.Pow(10, -decimals);
        }

        /// <summary>
        /// Mean intensity is the resultant divided by the outline area. An area of zero yields
        /// infinity or NaN under double arithmetic rather than an exception.
        /// </summary>
        public double GetAverage()
        {
            return GetResultant() / Geometry.Area();
        }

        public double GetAverageAbsolute()
        {
            return System.Math.Abs(GetAverage());
        }

        public bool IsForceConstant()
        {
            return IsForceConstant(6);
        }

        /// <summary>
        /// An intensity plane counts as level only if its normal matches (0,0,1) to the given
        /// decimals. A normal of (0,0,-1) does not count.
        /// </summary>
        public bool IsForceConstant(int decimals)
        {
            return LocalLoadIntensityPlane.NormalVector3D.Equals(new Point3D(0, 0, 1), decimals);
        }

        /// <summary>
        /// The resultant is the volume that Volume computes between the outline and the intensity
        /// plane, so the intensity's sign and the outline's area both carry into it.
        /// </summary>
        public double GetResultant()
        {
            return new Volume().GetVolume(Geometry, LocalLoadIntensityPlane);
        }

        public double GetResultantAbsolute()
        {
            return System.Math.Abs(GetResultant());
        }

        public Point3D LocalToGlobal(Point2D point)
        {
            return point.TransformLocalToGlobal(Quaternion, Placement);
        }

        /// <summary>
        /// The volume's centroid is found in local coordinates and then mapped to global space
        /// through Quaternion and Placement.
        /// </summary>
        public Point3D GetResultantLocation()
        {
            return new Volume().GetCenterOfVolume(Geometry, LocalLoadIntensityPlane)
                               .TransformLocalToGlobal(Quaternion, Placement);
        }

        /// <summary>
        /// Which extreme counts as the maximum depends on Direction. When Direction points down
        /// (negative Z), the highest intensity point is used; otherwise the lowest one is used.
        /// Example: intensities from -3 to -1 with Direction (0,0,1) give a maximum of -3.
        /// </summary>
        public double GetMaximum()
        {
            return Direction.Z < 0
                       ? GetMaximumLoadIntensityPoint().Z
                       : GetMinimumLoadIntensityPoint().Z;
        }

        public double GetMinimum()
        {
            return Direction.Z < 0
                       ? GetMinimumLoadIntensityPoint().Z
                       : GetMaximumLoadIntensityPoint().Z;
        }

        /// <summary>
        /// Compares magnitudes only. Example: a minimum of -4 and a maximum of 2 give an absolute
        /// minimum of 2 and an absolute maximum of 4.
        /// </summary>
        public double GetAbsoluteMinimum()
        {
            return System.Math.Min(System.Math.Abs(GetMinimum()), System.Math.Abs(GetMaximum()));
        }

        public double GetAbsoluteMaximum()
        {
            return System.Math.Max(System.Math.Abs(GetMinimum()), System.Math.Abs(GetMaximum()));
        }

        /// <summary>
        /// The carrying plane passes through Placement, with the forward axis of Quaternion as its
        /// normal. Every Boolean operation and plane test below compares loads through this plane.
        /// </summary>
        public Plane GetPlane()
        {
            return Plane.NewPlane().PointOnPlane(Placement).ForwardVectorAsNormalVector(Quaternion);
        }

        public ISurfaceLoad3D DeepCopy()
        {
            return new SurfaceLoad3D
            {
                Guid                    = Guid,
                LoadCaseGuid            = LoadCaseGuid,
                AssignedToElementGuid   = AssignedToElementGuid,
                LoadType                = LoadType,
                Geometry                = Geometry.DeepCopy(),
                Direction               = Direction.DeepCopy(),
                Placement               = Placement.DeepCopy(),
                Quaternion              = Quaternion.DeepCopy(),
                LocalLoadIntensityPlane = LocalLoadIntensityPlane.DeepCopy(),
                Comment                 = Comment
            };
        }

        /// <summary>
        /// MemberwiseClone copies field references, so any reference-type member such as the
        /// geometry is shared with the clone. In-place changes through one load then show in the
        /// other.
        /// </summary>
        public ISurfaceLoad3D ShallowCopy()
        {
            return (ISurfaceLoad3D) MemberwiseClone();
        }

        /// <summary>
        /// Requires Geometry to be the concrete Geometry class. Any other IGeometry implementation
        /// makes the cast throw InvalidCastException. The other members are handed to the DTO as
        /// they are, without copying.
        /// </summary>
        public SurfaceLoadDto ConvertToDto()
        {
            return new SurfaceLoadDto
            {
                Guid                    = Guid,
                LoadCaseGuid            = LoadCaseGuid,
                AssignedToElementGuid   = AssignedToElementGuid,
                LoadType                = LoadType,
                Geometry                = ((Geometry) Geometry).ConvertToDto(),
                Direction               = Direction,
                Placement               = Placement,
                Quaternion              = Quaternion,
                LocalLoadIntensityPlane = LocalLoadIntensityPlane,
                Comment                 = Comment
            };
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns the point of lowest intensity, with X and Y in the load's local frame and the
        /// intensity as Z. If the outline has neither line nor arc or circle edges, the starting
        /// (0, 0, +infinity) is returned.
        /// </summary>
        public Point3D GetMinimumLoadIntensityPoint()
        {
            Point3D minimumPoint;
            // Because a level intensity is the same everywhere, the global resultant location is
            // used only to pick some X, Y for reading the constant value.
            if (IsForceConstant())
            {
                var resultantLocation = GetResultantLocation();
                return new Point3D(resultantLocation.X, resultantLocation.Y,
                                   LocalLoadIntensityPlane.GetZ(resultantLocation.X, resultantLocation.Y));
            }

            var plane = LocalLoadIntensityPlane;
            minimumPoint = new Point3D(0, 0, double.PositiveInfinity);

            if (Geometry.OuterGeometry.Edges.Any(x => x.EdgeType == EdgeType.Line))
            {
                // Edges whose two ends have the same intensity are level lines. When one is as
                // extreme as the vertices, the midpoint of the merged level segment is used in
                // place of a single vertex. The comparison uses exact double equality.
                var horizontalLines = Geometry.OuterGeometry.Edges.Where(x => plane
                                                                             .GetZ(x.GetStartPoint2D())
                                                                             .Equals(plane.GetZ(x.GetEndPoint2D()))).ToList();
                if (horizontalLines.Any())
                    minimumPoint =
                        horizontalLines
                           .Select(x => x.GetLineSegment()
                                         .Merge(horizontalLines.Select(l => l.GetLineSegment())).ToleranceDefault())
                           .Distinct(new LineSegment2DIgnoreDirectionComparer())
                           .Select(x => new Point3D(x.GetCenter()).Add(new Point3D(0, 0, plane.GetZ(x.GetCenter()))))
                           .OrderBy(x => x.Z)
                           .First();
                // Every edge's start point is a candidate vertex, including the start points of
                // arc edges. A vertex replaces the level-segment midpoint only when it is strictly
                // lower.
                var minimumVertex =
                        Geometry.OuterGeometry.Edges
                               .Select(x => new Point3D(x.GetStartPoint2D())
                                .Add(new Point3D(0, 0, plane.GetZ(x.GetStartPoint2D()))))
                               .OrderBy(x => x.Z)
                               .First();
                if (minimumVertex.Z < minimumPoint.Z)
                    minimumPoint = minimumVertex;
            }

            // Inside an arc the intensity can be lower than at either end, so each curved edge
            // also gets its own peak search.
            if (Geometry.OuterGeometry.Edges.Any(x =>
                x.EdgeType == EdgeType.Arc || x.EdgeType == EdgeType.Circle))
            {
                var minPoint = Geometry.OuterGeometry.Edges
                                       .Where(x => x.EdgeType == EdgeType.Arc || x.EdgeType == EdgeType.Circle)
                                       .Select(x => GetPeakPointOnArcOrCircle(x, true))
                                       .OrderBy(x => x.Z)
                                       .First();
                if (minPoint.Z < minimumPoint.Z)
                    minimumPoint = minPoint;
            }

            return minimumPoint;
        }

        /// <summary>
        /// Mirrors GetMinimumLoadIntensityPoint with descending order and a starting Z of negative
        /// infinity. The same rules apply to level-segment midpoints, vertices and curved edges,
        /// and a vertex must be strictly higher to win.
        /// </summary>
        public Point3D GetMaximumLoadIntensityPoint()
        {
            Point3D maximumPoint;
            if (IsForceConstant())
            {
                var resultantLocation = GetResultantLocation();
                return new Point3D(resultantLocation.X, resultantLocation.Y,
                                   LocalLoadIntensityPlane.GetZ(resultantLocation.X, resultantLocation.Y));
            }

            var plane = LocalLoadIntensityPlane;
            maximumPoint = new Point3D(0, 0, double.NegativeInfinity);

            if (Geometry.OuterGeometry.Edges.Any(x => x.EdgeType == EdgeType.Line))
            {
                var horizontalLines = Geometry.OuterGeometry.Edges.Where(x => plane
                                                                             .GetZ(x.GetStartPoint2D())
                                                                             .Equals(plane.GetZ(x.GetEndPoint2D()))).ToList();
                if (horizontalLines.Any())
                    maximumPoint =
                        horizontalLines
                           .Select(x => x.GetLineSegment()
                                         .Merge(horizontalLines.Select(l => l.GetLineSegment())).ToleranceDefault())
                           .Distinct(new LineSegment2DIgnoreDirectionComparer())
                           .Select(x => new Point3D(x.GetCenter()).Add(new Point3D(0, 0, plane.GetZ(x.GetCenter()))))
                           .OrderByDescending(x => x.Z)
                           .First();
                var maximumVertex =
                        Geometry.OuterGeometry.Edges
                               .Select(x => new Point3D(x.GetStartPoint2D())
                                .Add(new Point3D(0, 0, plane.GetZ(x.GetStartPoint2D()))))
                               .OrderByDescending(x => x.Z)
                               .First();
                if (maximumVertex.Z > maximumPoint.Z)
                    maximumPoint = maximumVertex;
            }

            if (Geometry.OuterGeometry.Edges.Any(x =>
                x.EdgeType == EdgeType.Arc || x.EdgeType == EdgeType.Circle))
            {
                var maxPoint = Geometry.OuterGeometry.Edges
                                       .Where(x => x.EdgeType == EdgeType.Arc || x.EdgeType == EdgeType.Circle)
                                       .Select(x => GetPeakPointOnArcOrCircle(x, false))
                                       .OrderByDescending(x => x.Z)
                                       .First();
                if (maxPoint.Z > maximumPoint.Z)
                    maximumPoint = maxPoint;
            }

            return maximumPoint;
        }

        /// <summary>
        /// Gives the maximum intensity projected onto one global axis through the components of
        /// Direction, which is not normalised here. The Z case is negated. Example: Direction
        /// (0,0,-1) and a maximum of 5 give 5 for Z and 0 for X. Any other enum value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public double GetMaximumIntensityInDirection(DirectionEnum direction)
        {
            switch (direction)
            {
                case DirectionEnum.X:
                    return GetMaximum() * Direction.X;
                case DirectionEnum.Y:
                    return GetMaximum() * Direction.Y;
                case DirectionEnum.Z:
                    return -GetMaximum() * Direction.Z;
                default:
                    throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
            }
        }

        /// <summary>
        /// Same projection as the maximum version, applied to GetMinimum.
        /// </summary>
        public double GetMinimumIntensityInDirection(DirectionEnum direction)
        {
            switch (direction)
            {
                case DirectionEnum.X:
                    return GetMinimum() * Direction.X;
                case DirectionEnum.Y:
                    return GetMinimum() * Direction.Y;
                case DirectionEnum.Z:
                    return -GetMinimum() * Direction.Z;
                default:
                    throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
            }
        }

        /// <summary>
        /// Splits two loads on the same plane into their overlap, carrying the summed intensity,
        /// and the parts covered by only one of them. Loads on different planes, or loads that do
        /// not overlap, come back as the two original objects.
        /// </summary>
        public IEnumerable<ISurfaceLoad3D> Merge(ISurfaceLoad3D otherSurfaceLoad)
        {
            var outgoingLoads = new List<ISurfaceLoad3D>();
            var intersections = Intersection(otherSurfaceLoad).ToList();
            if (!intersections.Any() || !GetPlane().Equals(otherSurfaceLoad.GetPlane()))
                return new List<ISurfaceLoad3D> { this, otherSurfaceLoad };

            // When the other load equals this one, Intersection returns this object itself. The
            // Guid loop below then gives this instance a new Guid as well.
            outgoingLoads.AddRange(intersections);
            outgoingLoads.AddRange(ExcludedOr(otherSurfaceLoad));

            foreach (var outgoingLoad in outgoingLoads)
                outgoingLoad.Guid = System.Guid.NewGuid();

            return outgoingLoads;
        }

        /// <summary>
        /// The outlines are joined only when both loads share a carrying plane and an identical
        /// intensity plane; otherwise this object is returned unchanged and keeps its Guid. Both
        /// inputs are deep-copied first, so neither original is changed.
        /// </summary>
        public ISurfaceLoad3D Union(ISurfaceLoad3D otherSurfaceLoad)
        {
            if (!GetPlane().Equals(otherSurfaceLoad.GetPlane()))
                return this;

            if (!LocalLoadIntensityPlane.Equals(otherSurfaceLoad.LocalLoadIntensityPlane))
                return this;

            otherSurfaceLoad = otherSurfaceLoad.DeepCopy();
            var localLoad = DeepCopy();

            // The union is formed in the shared plane frame and returned to this load's local
            // frame by subtracting its 2D placement offset.
            localLoad.Geometry = GetGlobalGeometry().Union(otherSurfaceLoad.GetGlobalGeometry())
                                                    .Subtract(Placement.DeepCopy().TransformToPoint2D(Quaternion));
            localLoad.Guid = System.Guid.NewGuid();
            return localLoad;
        }

        /// <summary>
        /// Joins, in one cascaded union, every load in the list that shares this load's carrying
        /// plane and intensity plane. Loads that do not match are left out. An empty list returns
        /// this object itself rather than a copy with a new Guid.
        /// </summary>
        public ISurfaceLoad3D Union(List<ISurfaceLoad3D> otherSurfaceLoads)
        {
            if (!otherSurfaceLoads.Any())
                return this;

            var plane = GetPlane();
            var distinctLocalLoads = otherSurfaceLoads
                                    .Where(x => x.LocalLoadIntensityPlane.Equals(LocalLoadIntensityPlane) 
                                                && x.GetPlane().Equals(plane))
                                    .Select(x => x.GetGlobalGeometry()).ToList();
                    
            var localLoad = DeepCopy();
            localLoad.Geometry = GetGlobalGeometry().UnionCascaded(distinctLocalLoads)
                                                    .Subtract(Placement.DeepCopy().TransformToPoint2D(Quaternion));
            localLoad.Guid = System.Guid.NewGuid();
            return localLoad;
        }

        /// <summary>
        /// Returns one load per overlap piece, each carrying the sum of both intensity fields.
        /// Different planes, or another load equal to this one, return a list holding this object
        /// itself. No overlap returns an empty list.
        /// </summary>
        public IEnumerable<ISurfaceLoad3D> Intersection(ISurfaceLoad3D otherSurfaceLoad)
        {
            if (!GetPlane().Equals(otherSurfaceLoad.GetPlane()) || otherSurfaceLoad.Equals(this))
                return new List<ISurfaceLoad3D> { this };

            var loadsOut = new List<ISurfaceLoad3D>();
            // Both outlines are compared in the shared plane frame. Intensity planes, however, are
            // expressed in each load's own local frame, so every sample point below is shifted by
            // that load's offset before its intensity is read.
            var outgoingGeometry = GetGlobalGeometry().Intersection(otherSurfaceLoad.GetGlobalGeometry()).ToList();

            if (!outgoingGeometry.Any())
                return new List<ISurfaceLoad3D>();

            // Each load's local frame is the shared plane frame less its placement's offset.
            var offset      = Placement.DeepCopy().TransformToPoint2D(Quaternion);
            var otherOffset = otherSurfaceLoad.Placement.DeepCopy()
                                              .TransformToPoint2D(otherSurfaceLoad.Quaternion);
            foreach (var geometry in outgoingGeometry)
            {
                Plane newIntensityPlane;
                // If either field is level, the sum keeps the sloped field's normal and is only
                // lifted by the constant. If both fields are level, the first branch applies and
                // uses the other load's normal, which is (0,0,1). Example: a constant of 2 added
                // to a plane that reads 3 at its point gives a plane through 5 with the same
                // slope.
                if (IsForceConstant() || otherSurfaceLoad.IsForceConstant())
                {
                    var direction = IsForceConstant()
                                        ? otherSurfaceLoad.LocalLoadIntensityPlane.NormalVector3D
                                        : LocalLoadIntensityPlane.NormalVector3D;

                    // When this load is the level one, the other plane's point is moved from the
                    // other's local frame into this one by the difference of the offsets, and
                    // raised by this load's constant Z.
                    var point = IsForceConstant()
                                    ? otherSurfaceLoad.LocalLoadIntensityPlane.Point.DeepCopy()
                                                      .Add(new Point3D(otherOffset.X - offset.X,
                                                                       otherOffset.Y - offset.Y,
                                                                       LocalLoadIntensityPlane.Point.Z))
                                    : LocalLoadIntensityPlane.Point.DeepCopy()
                                                             .Add(new Point3D(0, 0,
                                                                              otherSurfaceLoad.LocalLoadIntensityPlane
                                                                                              .Point.Z));
                    newIntensityPlane = Plane.NewPlane()
                                             .PointOnPlane(point)
                                             .NormalVector(direction);
                }
                else
                {
                    // With no level field, the sum of two linear fields is itself linear, so its
                    // values at three non-collinear points fix the new plane.
                    Point2D point1;
                    Point2D point2;
                    Point2D point3;
                    // An outline with at least three edges is sampled at the starts of its first,
                    // second and last edges. Otherwise the first arc or circle edge is used, read
                    // as a circle with Points[0] as its centre, and sampled at three points 120
                    // degrees apart. If no such edge exists, First throws
                    // InvalidOperationException.
                    if (geometry.OuterGeometry.Edges.Select(x => x.GetStartPoint2D()).ToList().Count >= 3)
                    {
                        point1 = geometry.OuterGeometry.Edges.First().GetStartPoint2D();
                        point2 = geometry.OuterGeometry.Edges.ToList()[1].GetStartPoint2D();
                        point3 = geometry.OuterGeometry.Edges.Last().GetStartPoint2D();
                    }
                    else
                    {
                        var edge    = geometry.OuterGeometry.Edges.First(x =>
                                                                              x.EdgeType == EdgeType.Arc ||
                                                                              x.EdgeType == EdgeType.Circle);
                        var circle = Arc2D.NewArc()
                                          .Center(edge.Points[0])
                                          .Radius(edge.Radius)
                                          .StartAngle(0)
                                          .EndAngle(2 * System.Math.PI);
                        point1 = circle.GetPointAtAngle(0);
                        point2 = circle.GetPointAtAngle(2 * System.Math.PI / 3);
                        point3 = circle.GetPointAtAngle(4 * System.Math.PI / 3);
                    }

                    // Each sample's intensity is this load's value plus the other load's value at
                    // the same shared-frame point. Example: 1 from this load and 2 from the other
                    // give a Z of 3.
                    var z1 = LocalLoadIntensityPlane.GetZ(point1.X - offset.X, point1.Y - offset.Y) +
                             otherSurfaceLoad.LocalLoadIntensityPlane.GetZ(point1.X - otherOffset.X, point1.Y - otherOffset.Y);
                    var z2 = LocalLoadIntensityPlane.GetZ(point2.X - offset.X, point2.Y - offset.Y) +
                             otherSurfaceLoad.LocalLoadIntensityPlane.GetZ(point2.X - otherOffset.X, point2.Y - otherOffset.Y);
                    var z3 = LocalLoadIntensityPlane.GetZ(point3.X - offset.X, point3.Y - offset.Y) +
                             otherSurfaceLoad.LocalLoadIntensityPlane.GetZ(point3.X - otherOffset.X, point3.Y - otherOffset.Y);
                    // The sample points are stored in this load's local frame, the same frame the
                    // new geometry is moved into below.
                    var pointOnPlane1 = new Point3D(point1.X - offset.X, point1.Y - offset.Y, z1);
                    var pointOnPlane2 = new Point3D(point2.X - offset.X, point2.Y - offset.Y, z2);
                    var pointOnPlane3 = new Point3D(point3.X - offset.X, point3.Y - offset.Y, z3);

                    newIntensityPlane = Plane.NewPlane().Point1(pointOnPlane1)
                                             .Point2(pointOnPlane2)
                                             .Point3(pointOnPlane3);
                }
                // Each piece keeps this load's type, direction, placement and rotation. Only its
                // outline, intensity plane and Guid change.
                var newLoad = DeepCopy();
                newLoad.Geometry = geometry.Subtract(offset);
                newLoad.LocalLoadIntensityPlane = newIntensityPlane;
                newLoad.Guid = System.Guid.NewGuid();
                loadsOut.Add(newLoad);
            }

            return loadsOut;
        }

        /// <summary>
        /// Returns the parts of this load not covered by the other, as copies of this load in its
        /// local frame, each with a new Guid. Full coverage gives an empty list. Loads on different
        /// planes return a list holding this object itself.
        /// </summary>
        public IEnumerable<ISurfaceLoad3D> Subtract(ISurfaceLoad3D otherSurfaceLoad)
        {
            if (!GetPlane().Equals(otherSurfaceLoad.GetPlane()))
                return new List<ISurfaceLoad3D> { this };

            var result       = new List<ISurfaceLoad3D>();
            var loadGeometry = GetGlobalGeometry().Subtract(otherSurfaceLoad.GetGlobalGeometry()).ToList();
            foreach (var localLoadGeometry in loadGeometry)
            {
                var newLoad = DeepCopy();
                newLoad.Geometry = localLoadGeometry.Subtract(Placement.DeepCopy().TransformToPoint2D(Quaternion));
                newLoad.Guid     = System.Guid.NewGuid();
                result.Add(newLoad);
            }

            return result;
        }

        /// <summary>
        /// Returns the parts of each load outside the other. Each part keeps the properties of the
        /// load it came from and is moved back into that load's local frame with its own offset.
        /// Loads on different planes return only this object, not the other.
        /// </summary>
        public IEnumerable<ISurfaceLoad3D> ExcludedOr(ISurfaceLoad3D otherSurfaceLoad)
        {
            if (!GetPlane().Equals(otherSurfaceLoad.GetPlane()))
                return new List<ISurfaceLoad3D> { this };

            var result       = new List<ISurfaceLoad3D>();
            var loadGeometry = GetGlobalGeometry();
            var otherLoad    = otherSurfaceLoad.GetGlobalGeometry();
            foreach (var localLoadGeometry in loadGeometry.Subtract(otherLoad))
            {
                var newLoad = DeepCopy();
                newLoad.Guid = System.Guid.NewGuid();
                newLoad.Geometry = localLoadGeometry.Subtract(Placement.DeepCopy().TransformToPoint2D(Quaternion));
                result.Add(newLoad);
            }

            foreach (var otherLocalLoadGeometry in otherLoad.Subtract(loadGeometry))
            {
                var newLoad = otherSurfaceLoad.DeepCopy();
                newLoad.Guid = System.Guid.NewGuid();
                newLoad.Geometry = otherLocalLoadGeometry.Subtract(
                    otherSurfaceLoad.Placement.DeepCopy().TransformToPoint2D(otherSurfaceLoad.Quaternion));
                result.Add(newLoad);
            }

            return result;
        }

        /// <summary>
        /// Loads with the same Guid count as intersecting without any geometry check. Otherwise
        /// both must share a carrying plane and meet in the shared plane frame.
        /// </summary>
        public bool IsIntersecting(ISurfaceLoad3D otherSurfaceLoad)
        {
            if (Guid == otherSurfaceLoad.Guid)
                return true;

            if (!GetPlane().Equals(otherSurfaceLoad.GetPlane()))
                return false;

            return GetGlobalGeometry().IsIntersecting(otherSurfaceLoad.GetGlobalGeometry());
        }

        /// <summary>
        /// Passes only if the loads first intersect and their outlines then overlap, as the
        /// geometry's IsOverlapping defines it. A shared Guid counts as overlapping without further
        /// checks.
        /// </summary>
        public bool IsOverlapping(ISurfaceLoad3D otherSurfaceLoad)
        {
            if (Guid == otherSurfaceLoad.Guid)
                return true;

            if (!IsIntersecting(otherSurfaceLoad))
                return false;

            return GetGlobalGeometry().IsOverlapping(otherSurfaceLoad.GetGlobalGeometry());
        }

        /// <summary>
        /// Finds the lowest or highest intensity on one arc or circle edge. For a plane with a
        /// positive normal Z, intensity falls fastest along the XY part of the normal, so a line
        /// from Points[0], the arc's centre, is drawn along that direction for the minimum and
        /// against it for the maximum. Its crossing with the arc, together with the edge's two
        /// ends, gives the candidates. If the line misses the arc, the ends alone decide. Callers
        /// reach this only with a sloped plane, so the XY part is not zero to 6 decimals.
        /// </summary>
        private Point3D GetPeakPointOnArcOrCircle(IEdge edge, bool getMinPoint)
        {
            var normalVectorDirection = new Point2D(
                                            LocalLoadIntensityPlane.NormalVector3D.X,
                                            LocalLoadIntensityPlane.NormalVector3D.Y)
                                       .ConvertToUnitVector()
                                       .Scale(getMinPoint ? 1 : -1);

            var startPoint = edge.Points[0];
            var normalLine = Line2D.NewLine()
                                   .StartPoint(startPoint)
                                   .EndPoint(startPoint.DeepCopy().Add(normalVectorDirection.DeepCopy()));
            var intersectionPoint = edge.GetIntersection(normalLine).ToList();

            var startPointToZ = new Point3D(edge.GetStartPoint2D().DeepCopy())
                               .Add(new Point3D(0, 0, LocalLoadIntensityPlane.GetZ(edge.GetStartPoint2D())));
            var endPointToZ = new Point3D(edge.GetEndPoint2D().DeepCopy())
                             .Add(new Point3D(0, 0, LocalLoadIntensityPlane.GetZ(edge.GetEndPoint2D())));
            var points = new List<Point3D> { startPointToZ, endPointToZ };
            points.AddRange(
                intersectionPoint.Select(x =>
                                            new Point3D(x).Add(new Point3D(0, 0, LocalLoadIntensityPlane.GetZ(x)))));

            points = getMinPoint
                         ? points.OrderBy(x => x.Z).ToList()
                         : points.OrderByDescending(x => x.Z).ToList();

            return points.First();
        }

        /// <summary>
        /// Moves a copy of the outline from the load's local frame (Quaternion, Placement) into the
        /// frame of the carrying plane's quaternion at the origin. Loads on one plane thus share 2D
        /// coordinates for Boolean operations. The Boolean methods above return to the local frame
        /// by subtracting Placement.TransformToPoint2D(Quaternion).
        /// </summary>
        public IGeometry GetGlobalGeometry()
        {
            return Geometry.DeepCopy().TransformToOtherLocalSystem(Quaternion,
                                                                   Placement, GetPlane().GetQuaternion(),
                                                                   new Point3D(0, 0, 0));
        }

        #endregion
    }
}
