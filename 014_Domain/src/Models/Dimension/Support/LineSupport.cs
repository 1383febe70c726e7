/*
 * Models a support along a straight segment from Start to End, with its local axis system stored
 * as a quaternion. The axes drive ForceDirection, the placing of support reaction distributions as
 * LineLoad3D objects along the segment, and Rotate. Because the class derives from LineSupportDto
 * and ConvertToDto returns this, the DTO is the live model object.
 */
using Common.Geometry;
using Common.Geometry.Builder.Quaternion;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Support;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.DimensionResult;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Models.Dimension.Support
{
    public class LineSupport : LineSupportDto, ILineSupport, IDto<LineSupportDto>
    {
        public LineSupport() { }
        /// <summary>
        /// Local x points from start to end. The given normal, normalised, becomes the up vector,
        /// which GetYDirection returns; GetZDirection reads the forward vector the quaternion
        /// derives from these two. Start and End must differ for the x unit vector to exist.
        /// </summary>
        public LineSupport(Point3D start, Point3D end, Point3D normalVector) : base()
        {
            Start = start;
            End = end;
            var xVector = new Point3D(Start, End).ConvertToUnitVector();
            var zVector = normalVector.DeepCopy().ConvertToUnitVector();

            Rotation = Quaternion.NewQuaternion()
                .LeftVector(xVector)
                .UpVector(zVector);
        }

        /// <summary>
        /// The DTO's values are assigned as they are, without the DeepCopy calls DeepCopy below
        /// makes.
        /// </summary>
        public LineSupport(LineSupportDto dto)
        {
            Guid = dto.Guid;
            Name = dto.Name;
            Start = dto.Start;
            End = dto.End;
            Rotation = dto.Rotation;
            EdgeType = dto.EdgeType;
        }

        /// <summary>
        /// A force and a moment about the same local axis share a direction, so ForceY and MomentY
        /// both give GetYDirection(). Any value outside the six cases throws.
        /// </summary>
        public Point3D ForceDirection(ForceType forceType)
        {
            switch (forceType)
            {
                case ForceType.ForceX:
                    return GetXDirection();
                case ForceType.ForceY:
                    return GetYDirection();
                case ForceType.ForceZ:
                    return GetZDirection();
                case ForceType.MomentX:
                    return GetXDirection();
                case ForceType.MomentY:
                    return GetYDirection();
                case ForceType.MomentZ:
                    return GetZDirection();
                default:
                    throw new ArgumentOutOfRangeException(nameof(forceType), forceType, null);
            }
        }

        public LineSupportDto ConvertToDto() => this;

        public List<Point2D> TransformPointsTo2D(Quaternion quaternion)
        {
            return new List<Point2D>
            {
                Start.TransformToPoint2D(quaternion),
                End.TransformToPoint2D(quaternion)
            };
        }

        #region Geometry Extension
        public Point3D GetXDirection() => Rotation.GetLeftVector();
        public Point3D GetYDirection() => Rotation.GetUpVector();
        public Point3D GetZDirection() => Rotation.GetForwardVector();
        /// <summary>
        /// Force loads come first, then moment loads; a null result gives an empty list.
        /// </summary>
        public IEnumerable<ILineLoad3D> GetResultAsLineLoads(IDimensionResult lineSupportResult)
        {
            var list = new List<ILineLoad3D>();
            if (lineSupportResult == null) return list;
            list.AddRange(GetResultAsLineLoads(lineSupportResult.ForceDistribution, LoadType.Force));
            list.AddRange(GetResultAsLineLoads(lineSupportResult.MomentDistribution, LoadType.Moment));
            return list;
        }
        /// <summary>
        /// Each distribution in X, Y and Z becomes one load along the matching local axis, in that
        /// order, and loads whose AnyLoad is false are dropped.
        /// </summary>
        public IEnumerable<ILineLoad3D> GetResultAsLineLoads(IForceDistribution forces, LoadType loadType)
        {
            var list = new List<ILineLoad3D>();
            if (forces == null) return list;
            list.AddRange(forces.X.Select(lineDistribution => 
                LineDistributionToLoad(lineDistribution, loadType, GetXDirection())).Where(x => x.AnyLoad()));
            list.AddRange(forces.Y.Select(lineDistribution => 
                LineDistributionToLoad(lineDistribution, loadType, GetYDirection())).Where(x => x.AnyLoad()));
            list.AddRange(forces.Z.Select(lineDistribution => 
                LineDistributionToLoad(lineDistribution, loadType, GetZDirection())).Where(x => x.AnyLoad()));
            return list;
        }
        /// <summary>
        /// Places a load from distance x1 to distance x2 along the segment from Start, carrying
        /// values y1 and y2. For Start (0,0,0), End (4,0,0), x1 = 1 and x2 = 3, the load runs from
        /// (1,0,0) to (3,0,0). Every call creates a new Guid.
        /// </summary>
        private ILineLoad3D LineDistributionToLoad(ILineDistribution distribution, LoadType loadType, Point3D loadDirection)
        {
            // Copies are taken before Add and before the first Scale, so Start and this unit
            // vector stay unchanged for the end point.
            var scale = new Point3D(Start, End).ConvertToUnitVector();
            return new LineLoad3D
            {
                Guid = Guid.NewGuid(),
                Start = Start.DeepCopy().Add(scale.DeepCopy().Scale(distribution.x1)),
                End = Start.DeepCopy().Add(scale.Scale(distribution.x2)),
                LoadType = loadType,
                StartValue = distribution.y1,
                EndValue = distribution.y2,
                Direction = loadDirection,
            };
        }
        #endregion

        #region Bounding Box Extensions
        public Point3D GetDirection() => new Point3D(Start, End).ConvertToUnitVector();
        public Line3D Get3DLine() => Line3D.NewLine()
            .StartPoint(Start)
            .EndPoint(End);
        public LineSegment3D Get3DLineSegment() => LineSegment3D.NewLineSegment()
            .Point1(Start)
            .Point2(End);
        public BoundingBox3D GetBoundingBox3D() => new BoundingBox3D(Start, End);
        #endregion

        #region Cloneable
        /// <summary>
        /// The copy keeps the Guid but no link to the source. It has its own points and rotation.
        /// </summary>
        public ILineSupport DeepCopy()
        {
            return new LineSupport
            {
                Guid = Guid,
                Name = Name,
                Start = Start.DeepCopy(),
                End = End.DeepCopy(),
                Rotation = Rotation.DeepCopy(),
                EdgeType = EdgeType,
            };
        }
        /// <summary>
        /// MemberwiseClone copies field values only, so reference-typed points and rotation stay
        /// shared with the source. Use DeepCopy before Rotate to leave the source untouched.
        /// </summary>
        public ILineSupport ShallowCopy() => (ILineSupport)MemberwiseClone();
        #endregion

        #region Rotation
        /// <summary>
        /// Changes this support in place and returns it. The left and up vectors are rotated and
        /// the quaternion is rebuilt from them, so the axes turn with the points.
        /// </summary>
        public ILineSupport Rotate(Quaternion quaternion)
        {
            Start.Rotate(quaternion);
            End.Rotate(quaternion);
            //Rotate the direction vectors.
            var localX = Rotation.GetLeftVector().Rotate(quaternion);
            var localZ = Rotation.GetUpVector().Rotate(quaternion);
            //Rotate the new rotation.
            Rotation = Quaternion.NewQuaternion()
                .LeftVector(localX)
                .UpVector(localZ);
            return this;
        }
        #endregion
    }
}
