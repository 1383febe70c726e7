/*
 * Models a support at a single Position, with its local axis system held as a quaternion. It
 * follows the same axis, copy and rotation rules as LineSupport, with one point instead of two.
 */
using Common.Geometry;
using Common.Geometry.Builder.Quaternion;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Support;
using System;

namespace Domain.Models.Dimension.Support
{
    public class PointSupport : PointSupportDto, IPointSupport, IDto<PointSupportDto>
    {
        #region Constructors
        public PointSupport() : base() { }

        /// <summary>
        /// The DTO's values are assigned directly, without DeepCopy.
        /// </summary>
        public PointSupport(PointSupportDto dto)
        {
            Guid = dto.Guid;
            Name = dto.Name;
            Position = dto.Position;
            Rotation = dto.Rotation;
            EdgeType = dto.EdgeType;
        }
        #endregion

        public BoundingBox3D GetBoundingBox3D() => new BoundingBox3D(Position);

        #region Cloneable

        /// <summary>
        /// This method performs a deep copy.
        /// </summary>
        public IPointSupport DeepCopy()
        {
            return new PointSupport
            {
                Name = Name,
                Guid = Guid,
                Rotation = Rotation.DeepCopy(),
                EdgeType = EdgeType,
                Position = Position.DeepCopy(),
            };
        }
        /// <summary>
        /// Shares reference-typed fields with the source, so rotating the shallow copy also moves
        /// the original.
        /// </summary>
        public IPointSupport ShallowCopy() => (IPointSupport)MemberwiseClone();
        #endregion

        #region Rotation

        /// <summary>
        /// Mutates this support and returns it. Only the left and up vectors are rotated; the
        /// forward vector follows from the rebuilt quaternion.
        /// </summary>
        public IPointSupport Rotate(Quaternion quaternion)
        {
            Position.Rotate(quaternion);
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

        public Point3D GetXDirection() => Rotation.GetLeftVector();

        public Point3D GetYDirection() => Rotation.GetUpVector();

        public Point3D GetZDirection() => Rotation.GetForwardVector();

        /// <summary>
        /// Returns the object itself, so later changes to the support also show in the DTO.
        /// </summary>
        public PointSupportDto ConvertToDto() => this;

        /// <summary>
        /// A force and a moment about one local axis map to the same direction; unknown values
        /// throw.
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
    }
}
