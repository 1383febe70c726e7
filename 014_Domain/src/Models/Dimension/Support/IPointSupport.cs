/*
 * The point form of a support: a position, a Quaternion rotation and an edge-type Guid. It exposes
 * local axis directions and a direction for a given ForceType, and it is cloneable and rotatable
 * as IPointSupport.
 */
using System;
using Common;
using Common.FileManagement;
using Common.Geometry;
using Common.Interfaces.Geometry;
using Common.Interfaces.Geometry.Dimensions3D;
using Domain.DataTransferObject.Enums;

namespace Domain.Models.Dimension.Support
{
    public interface IPointSupport : IModel, IBox3DExtension, ICloneable<IPointSupport>, IObjectRotation<IPointSupport>
    {
        string Name { get; set; }

        Point3D Position { get; set; }

        Quaternion Rotation { get; set; }

        Guid EdgeType { get; set; }

        Point3D GetXDirection();

        Point3D GetYDirection();

        Point3D GetZDirection();

        Point3D ForceDirection(ForceType forceType);
    }
}
