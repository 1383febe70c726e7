/*
 * Describes a named connection at a list of 3D points with a rotation. It refers to its connection
 * type and to elements by Guid, and it can be cloned and compared for equality.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using Common.InversionOfControl;
using Common.FileManagement;
using Common.Interfaces.Geometry.Dimensions3D;

namespace Domain.Models.Dimension.PointConnections
{
    public interface IPointConnection : IModel, IBox3DExtension,
        ICloneable<IPointConnection>, IEquatable<IPointConnection>
    {
        string Name { get; set; }
        List<Point3D> Points { get; set; }
        Quaternion Quaternion { get; set; }
        Guid PointConnectionType { get; set; }
        List<Guid> ElementReferences { get; set; }
    }
}
